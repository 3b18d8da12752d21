/*
 * Carries a structure's identifier and its identifier type, serialized under the lowercase-first
 * keys given in each DataMember Name.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProContenuStructure
    {
        [DataMember(Name = "identifiantStructure")]
        public string IdentifiantStructure { get; set; }


        [DataMember(Name = "typeIdentifiantStructure")]
        public string TypeIdentifiantStructure { get; set; }
    }
}
