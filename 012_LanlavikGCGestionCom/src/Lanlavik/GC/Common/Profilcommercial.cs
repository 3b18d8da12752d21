/*
 * A serializable data-contract record holding a code, a label, a free-text colour and a Guid
 * identifier; all four properties are data members, and only the identifier carries the [Key]
 * attribute.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class ProfilCommercial : ICodeLibelle
    {

        [DataMember]
        public string Code
        {
            get;
            set;
        }

        [DataMember]
        public string Couleur
        {
            get;
            set;
        }

        [Key]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public string Libelle
        {
            get;
            set;
        }

    }
}
