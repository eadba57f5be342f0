/*
 * A product line in a cart, written by B_CartPro.Add. Insert writes all ten properties, CartID
 * included, because none of them is named id.
 */
using System;

namespace EvreTix.Model
{
    public class M_CartPro
    {
        public int CartID { get; set; }
        public int ProID { get; set; }
        public string Proname { get; set; }
        public int Pronum { get; set; }
        public double Shijia { get; set; }
        public string Danwei { get; set; }
        public double AllMoney { get; set; }
        public string Username { get; set; }
        public string Bindpro { get; set; }
        public DateTime Addtime { get; set; }
    }
}
