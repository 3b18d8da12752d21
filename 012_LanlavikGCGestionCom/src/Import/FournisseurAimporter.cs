/*
 * Import record extending ClientFournisseurAImporter with the strings AutreIdentifiant, CifNif and
 * NumeroInterprofession, and the int TypeIdentification, which is zero when unset.
 */
using System;


using Lanlavik.CFGIP.General.Tiers;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class FournisseurAImporter : ClientFournisseurAImporter
    {
        [DataMember]
        public string AutreIdentifiant { get; set; }

        [DataMember]
        public string CifNif { get; set; }

        [DataMember]
        public string NumeroInterprofession { get; set; }

        [DataMember]
        public int TypeIdentification { get; set; }

    }
}
