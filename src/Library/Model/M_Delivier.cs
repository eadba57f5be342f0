/*
 * GetDelivierByid fills id and the fee from the Delivier row.
 */
using System;

namespace EvreTix.Model
{
    public class M_Delivier
    {
        public int id { get; set; }
        public double delitype { get; set; }
    }
}
