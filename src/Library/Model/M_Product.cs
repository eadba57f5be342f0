/*
 * Holds a product as GetproductByid reads it, with its price, unit and stock.
 */
using System;

namespace EvreTix.Model
{
    public class M_Product
    {
        public int ID { get; set; }
        public string Proname { get; set; }
        public string ProUnit { get; set; }
        public double Shijia { get; set; }
        public int Stock { get; set; }
        public int Allowed { get; set; }
        public int JisuanFs { get; set; }
        public string Thumbnails { get; set; }
        public int GuessType { get; set; }
        /// <summary>
        /// This starts as "" so that a missing column or a NULL value, which GetModel skips, leaves
        /// it empty rather than null.
        /// </summary>
        public string GuessXML { get; set; } = "";
    }
}
