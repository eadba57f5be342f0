/*
 * GetCartByid fills only Cartid and Username; the Cart table's other columns are dropped.
 */
using System;

namespace EvreTix.Model
{
    public class M_Cart
    {
        public string Cartid { get; set; }
        public string Username { get; set; }
    }
}
