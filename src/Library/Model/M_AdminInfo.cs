/*
 * AdminId stays 0 when no administrator matches, and CheckMulitLogin reads that as signed out.
 */
using System;

namespace EvreTix.Model
{
    public class M_AdminInfo
    {
        public int AdminId { get; set; }
    }
}
