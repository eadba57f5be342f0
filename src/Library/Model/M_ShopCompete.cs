/*
 * This model has no members; the bid queries return DataTables instead.
 */
using System;

namespace EvreTix.Model
{
    public class M_ShopCompete
    {
    }
}
