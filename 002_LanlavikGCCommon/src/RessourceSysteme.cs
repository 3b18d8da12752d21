/*
 * Two data contracts: a resource pairing a string key with a label, and a per-field description.
 * The description holds a field name, a data size and flags for system data, editable, required,
 * enterable and unique; CodeLibelleContexte uses it for each column of a configurable code/label
 * table.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class RessourceSysteme : ICodeResource
    {
        [Data.Key]
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Libelle { get; set; }
    }

    [DataContract]
    public class DescriptionChampCodeLibelle
    {
        [DataMember]
        public Boolean EstDonneeSysteme { get; set; }
        [DataMember]
        public Boolean EstModifiable { get; set; }
        [DataMember]
        public Boolean EstObligatoire { get; set; }
        [DataMember]
        public Boolean EstSaisissable { get; set; }
        [DataMember]
        public Boolean EstUnique { get; set; }
        [DataMember]
        public string NomChamp { get; set; }
        [DataMember]
        public int TailleDonnee { get; set; }
    }

}
