namespace EvreTix.Model
{
    /// <summary>
    /// A province, city and county of User/Command/SystemData.xml, as the region drop-downs bind
    /// them.
    /// </summary>
    public class province
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    public class Pcity
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    public class County
    {
        public string name { get; set; }
        public string code { get; set; }
    }
}
