/*
 * A movement-title type: a string Id with its label.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class TypeTitreMouvement
    {
        [DataMember, Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
