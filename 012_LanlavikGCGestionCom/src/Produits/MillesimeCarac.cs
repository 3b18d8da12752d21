/*
 * Pairs a characteristic code, marked as Key, with its label and a Millesime object that is
 * serialized inline as a nested member of this contract.
 */
using System;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Reception;
using Lanlavik.GC.GestionCom.Order;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class MillesimeCarac
    {
        [DataMember, Key]
        public string CodeCaracteristique { get; set; }

        [DataMember]
        public Millesime Millesime { get; set; }

        [DataMember]
        public string LibelleCaracteristique { get; set; }
    }
}
