using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour une société.
    /// </summary>
    [DataContract]
    public class ParamDocItalieSociete
    {
        /// <summary>
        /// Récupère ou définit le client associé.
        /// </summary>
        [DataMember]
        public Nullable<Guid> ClientId { get; set; }
        /// <summary>
        /// Récupère ou définit si la société est concernée par les opérations exports documents (indicateur).
        /// </summary>
        [DataMember]
        public bool EstConcerneExportDoc { get; set; }
        /// <summary>
        /// Récupère ou définit si on est enregistré en chambre de commerce (indicateur).
        /// </summary>
        [DataMember]
        public bool EstInscritRegistreSociete { get; set; }
        /// <summary>
        /// Récupère ou définit si on est non resident en Italie (indicateur).
        /// </summary>
        [DataMember]
        public bool EstNonResidenteItalie { get; set; }        
        /// <summary>
        /// Identifiant de la société
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Récupère ou définit la n° d'enregistrement registre.
        /// </summary>
        [DataMember]
        public string NrEnregistrementRegistre { get; set; }
        /// <summary>
        /// Récupère ou définit le n° de section par défaut.
        /// </summary>
        [DataMember]
        public string NrSectionDefaut { get; set; }
        /// <summary>
        /// Récupère ou définit le nb de membres qui manage la compagnie.
        /// </summary>
        [DataMember]
        public Nullable<ITANombreMembreDirecteurEnum> NombreMembreDirecteur { get; set; }
        /// <summary>
        /// Récupère ou définit le province où le registre est situé.
        /// </summary>
        [DataMember]
        public string ProvinceOfficeRegistre { get; set; }
        /// <summary>
        /// Récupère ou définit le régime fiscal.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeRegimeFiscalEnum> RegimeFiscal { get; set; }
        /// <summary>
        /// Identifiant de la société principale
        /// </summary>
        [DataMember]
        public Nullable<Guid> SocieteId { get; set; }
        /// <summary>
        /// Récupère ou définit la type de liquidation.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeLiquidationEnum> TypeLiquidation { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur pour utiliser un représentant fiscal (true) ou non (false).
        /// </summary>
        [DataMember]
        public bool UtiliseRepresentantFiscal { get; set; }
    }
}
