/*
 * One entry of a structure search result, read from the list inside
 * ChorusProReponseRechercherStructure.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProElementListeStructures
    {
        /// <summary>
        /// Numeric id kept beside the string identifier pair; a reply without this key leaves it at
        /// 0.
        /// </summary>
        [DataMember(Name = "idStructureCPP")]
        public int IdStructureCPP { get; set; }


        [DataMember(Name = "typeIdentifiantStructure")]
        public string TypeIdentifiantStructure { get; set; }


        [DataMember(Name = "identifiantStructure")]
        public string IdentifiantStructure { get; set; }


        [DataMember(Name = "designationStructure")]
        public string DesignationStructure { get; set; }


        [DataMember(Name = "statut")]
        public string Statut { get; set; }
    }
}
