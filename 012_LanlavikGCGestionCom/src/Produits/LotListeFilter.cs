/*
 * Criteria object of optional identifiers, flags and dates for a lot search, serialized as a whole
 * with DataContractSerializer. The nullable Guid and DateTime members can stay null to carry no
 * value. The bool flags default to false when the caller leaves them unset. The class holds no
 * logic; each criterion's effect depends on the code that reads the filter.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class LotListeFilter
    {
        [DataMember]
        public Guid? ProduitId { get; set; }

        [DataMember]
        public Guid? DepotId { get; set; }

        [DataMember]
        public String UniteStockId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }

        [DataMember]
        public Guid? CondiId { get; set; }

        [DataMember]
        public String EtatFiscalId { get; set; }

        [DataMember]
        public String DetentionDroitId { get; set; }

        [DataMember]
        public Guid? EmplacementId { get; set; }

        [DataMember]
        public Guid? SocieteId { get; set; }

        /// <summary>
        /// Non-nullable, unlike the other dates here, so an unassigned value serializes as
        /// DateTime.MinValue rather than as nil.
        /// </summary>
        [DataMember]
        public DateTime DateCreation { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }

        [DataMember]
        public bool IgnorerDistingueStockCuvee { get; set; }

        [DataMember]
        public bool AfficherTous { get; set; }

        [DataMember]
        public bool AfficherLotsSansStockPourInventaire { get; set; }

        [DataMember]
        public bool AfficherStockNegatif { get; set; }

        [DataMember]
        public bool SurchargerParametrage { get; set; }

        /// <summary>
        /// Non-nullable counterpart of TypeCommercialisation below; if left unassigned it holds the
        /// enum's default member rather than null.
        /// </summary>
        [DataMember]
        public StockCst.TypeCommercialisation TypeCommercialisationPourCreation { get; set; }

        [DataMember]
        public StockCst.TypeCommercialisation? TypeCommercialisation { get; set; }

        [DataMember]
        public DateTime? DtTirage { get; set; }

        [DataMember]
        public bool EstSansSelectionStockSocieDepotAutorise { get; set; }

        [DataMember]
        public bool FiltrerSelonTypeCommercialisation { get; set; }

        [DataMember]
        public bool ExclureTypeCommercialisationStandard { get; set; }

        [DataMember]
        public bool AutoriserModificationTypeCommercialisation { get; set; }

        [DataMember]
        public DateTime? DateInventaire { get; set; }
    }
}
