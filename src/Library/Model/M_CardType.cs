/*
 * The card type's name and discount, as SelectType reads them.
 */
using System;

namespace EvreTix.Model
{
    public class M_CardType
    {
        public string typename { get; set; }
        public double iscount { get; set; }
    }
}
