/*
 * Filter carrying two booleans, UnitesRepresentativesStock and UnitesCuveStock, for choosing stock
 * units.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class UniteStockFiltre
    {
        [DataMember]
        public bool UnitesRepresentativesStock { get; set; }
        [DataMember]
        public bool UnitesCuveStock { get; set; }
    }
}
