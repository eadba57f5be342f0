/*
 * Reads the province, city and county lists from an XML file whose root holds Province elements,
 * each holding City elements that hold County elements. Each method loads the whole file again,
 * and the XElement string casts give null for a missing name or code attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// Reads the provinces, cities and counties of SystemData.xml. A city's code is its
    /// province's code and its own, joined by ':'.
    /// </summary>
    public class City
    {
        public List<province> readProvince(string path)
        {
            return XElement.Load(path).Elements("Province").Select(p => new province { name = (string)p.Attribute("name"), code = (string)p.Attribute("code") }).ToList();
        }

        public List<Pcity> ReadCity(string path, string provinceCode)
        {
            // For example, province code "11" and city code "01" give the joined code "11:01".
            return Cities(path, provinceCode).Select(c => new Pcity { name = (string)c.Attribute("name"), code = provinceCode + ":" + (string)c.Attribute("code") }).ToList();
        }

        public List<County> ReadCountyByCity(string path, string provinceCode, string cityCode)
        {
            // cityCode is matched against the city's own code attribute, not the joined code from
            // ReadCity, so a caller holding "11:01" must pass "01".
            return Cities(path, provinceCode).Where(c => (string)c.Attribute("code") == cityCode).Elements("County").Select(c => new County { name = (string)c.Attribute("name"), code = (string)c.Attribute("code") }).ToList();
        }

        private IEnumerable<XElement> Cities(string path, string provinceCode)
        {
            // A province code that matches no Province gives an empty sequence, so ReadCity and
            // ReadCountyByCity return empty lists.
            return XElement.Load(path).Elements("Province").Where(p => (string)p.Attribute("code") == provinceCode).Elements("City");
        }
    }
}
