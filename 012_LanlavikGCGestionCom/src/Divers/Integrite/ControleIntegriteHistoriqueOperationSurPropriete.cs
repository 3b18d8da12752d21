/*
 * Data contract for one recorded change to a single property, holding its name in Propriete and
 * its value as text in Valeur, along with who made the change, when, and on which site.
 */
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract]
    public class ControleIntegriteHistoriqueOperationSurPropriete : ControleIntegrite
	{
        [DataMember(Name = "CodeUtilisateur")]
        public string CodeUtilisateur { get; set; }

        [DataMember(Name = "DtOperation")]
        public DateTime DtOperation { get; set; }

        [DataMember(Name = "EntrepriseFacturanteId")]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember(Name = "HistoriqueEtatId")]
        public Guid HistoriqueEtatId { get; set; }

        [DataMember(Name = "OperationId")]
        public Guid OperationId { get; set; }

        [DataMember(Name = "Propriete")]
        public string Propriete { get; set; }

        [DataMember(Name = "SiteId")]
        public Guid SiteId { get; set; }

        [DataMember(Name = "TypeOperation")]
        public string TypeOperation { get; set; }

        /// <summary>
        /// Valeur is a string whatever the property's real type, so readers must convert it back
        /// themselves.
        /// </summary>
        [DataMember(Name = "Valeur")]
        public string Valeur { get; set; }
		
	}
}
