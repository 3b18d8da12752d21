using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Informations des documents à compresser
    /// </summary>
    public class InfosDocumentsACompresser
    {
        /// <summary>
        /// Id de l'entreprise facturante
        /// </summary>
        [DataMember()]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Id du site
        /// </summary>
        [DataMember()]
        public Guid SiteId { get; set; }
    }
}
