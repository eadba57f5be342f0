/*
 * The profile that GetUserBaseByuserid fills from UserBase; any property with no matching column
 * stays null.
 */
using System;

namespace EvreTix.Model
{
    public class M_Uinfo
    {
        public string TrueName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string HomePhone { get; set; }
        public string Mobile { get; set; }
        public string ZipCode { get; set; }
    }
}
