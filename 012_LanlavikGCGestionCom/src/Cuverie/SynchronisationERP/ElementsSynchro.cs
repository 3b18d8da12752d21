// Missing from the first commit, written from its callers (part 006 SynchronisationERPService/DAL): what the synchronisation
// loads (the elements to synchronise and the notifications), and the synchronised movements other than bottlings, blends
// and documents.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    [DataContract]
    public partial class ElementsSynchro
    {
        [DataMember] public List<SynchroCuveElement> ListeSynchroCuveElements { get; set; } = new List<SynchroCuveElement>();
        [DataMember] public List<NotificationSynchro> ListeNotificationsSynchro { get; set; } = new List<NotificationSynchro>();
    }

    /// <summary>A stock line the cellar is only told about.</summary>
    [DataContract]
    public partial class NotificationSynchro
    {
        [DataMember] public Guid MvtStockDetailId { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid FamilleId { get; set; }
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public string MvtStockSensId { get; set; }
        /// <summary>The resource id of the movement nature.</summary>
        [DataMember] public string InfosMouvement { get; set; }
        [DataMember] public string InfosDocument { get; set; }
        [DataMember] public string TypeDocument { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }

    /// <summary>Members the synchronised stock movements share.</summary>
    [DataContract]
    public abstract partial class MouvementSynchroBase
    {
        [DataMember] public Guid MvtStockDetailId { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid FamPdtId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
    }

    [DataContract]
    public partial class DegustationSynchro : MouvementSynchroBase
    {
        [DataMember] public Guid DegustId { get; set; }
        [DataMember] public DateTime DateDegustation { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }

    [DataContract]
    public partial class InventaireSynchro : MouvementSynchroBase
    {
        [DataMember] public Guid InventaireId { get; set; }
        [DataMember] public DateTime DateInventaire { get; set; }
        [DataMember] public decimal Ecart { get; set; }
    }

    [DataContract]
    public partial class PerteSynchro : MouvementSynchroBase
    {
        [DataMember] public Guid PerteId { get; set; }
        [DataMember] public DateTime DatePerte { get; set; }
        /// <summary>The stock loss kind (column GCGestCom.Perte.TypePerteId).</summary>
        [DataMember] public StockCst.TypePerteEnum TypePerte { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }

    [DataContract]
    public partial class TravailAFaconSynchro : MouvementSynchroBase
    {
        [DataMember] public Guid TravailId { get; set; }
        [DataMember] public DateTime DateTravailAFacon { get; set; }
        [DataMember] public TypeTravailAFaconEnum TypeTravailAFacon { get; set; }
        [DataMember] public Guid? TiersId { get; set; }
        [DataMember] public decimal Volume { get; set; }
        /// <summary>True when the packaging product is housed (stored in the cellar as bottle lots).</summary>
        [DataMember] public bool Loge { get; set; }
        [DataMember] public Guid? CondiProduitId { get; set; }
        [DataMember] public Guid LotId { get; set; }
        [DataMember] public string Prestation { get; set; }
    }
}
