using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe représentant un identifiant de contrat de prestation de services ou d'adresse postale
    /// (générique pour LookupByPlusieursId)
    /// </summary>
    [DataContract]
    public class IdentifiantLookup
    {

        /// <summary>
        /// Identifiant dont on a besoin du code et libellé
        /// ATTENTION : on utilise un Guid "de référence" faute de mieux (pour lookup, chercherParId)
        /// </summary>
        [DataMember]
        public Guid Identifiant { get; set; }
    }
}
