/*
 * Declares the job-work view over a TravailAFacon entity. Static descriptors bind each value, the
 * detail list and the send detail to entity members by name, and typed properties read and write
 * through them. Computed properties marked DependOn derive access rights, visibility and labels
 * from movement type, prestation, depot and lines. Most labels switch between client and provider
 * wording when the prestation is PrestationTiers. Several of these properties resolve the tax
 * warehouse through module services on every read, so each evaluation makes service calls.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon
{
    #region TravailAFaconViewGeneratedCodeDom

    public partial class TravailAFaconView : EntityViewBase<TravailAFacon>
    {
        /// <summary>
        /// Indique si le travail à façon en cours a déjà été chargé.
        /// </summary>
        public static readonly ViewValueProperty<TravailAFacon, TravailAFaconView, bool> TravailAFaconChargeProperty = new ViewValueProperty<TravailAFacon, TravailAFaconView, bool>("TravailAFaconCharge");

        /// <summary>
        /// The instance descriptor whose Initialized, SetDefaultValues and Validating events the
        /// constructor subscribes to; being static, it is shared by all views.
        /// </summary>
        public static readonly EntityInstanceProperty<TravailAFacon, TravailAFaconView> TravailAFaconViewInstance = new EntityInstanceProperty<TravailAFacon, TravailAFaconView>();

        /// <summary>
        /// The string argument is the entity member name. DependOn attributes below refer to these
        /// same names.
        /// </summary>
        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> IdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("Id");

        /// <summary>
        /// TypeMvt has both Changing and Changed handlers, which reset the detail list and the send
        /// detail around a type change.
        /// </summary>
        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, StockCst.TravailAFaconTypeMvtEnum> TypeMvtProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, StockCst.TravailAFaconTypeMvtEnum>("TypeMvt");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> CommentaireProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("Commentaire");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> MvtStockNatureIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("MvtStockNatureId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("MvtComptaMatId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, int?> NrPieceProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, int?>("NrPiece");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> MvtStockIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("MvtStockId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, DateTime?> DtProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, DateTime?>("Dt");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, DateTime?> DtSystemeProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, DateTime?>("DtSysteme");

        /// <summary>
        /// Changing the depot clears lines and opens an edit on the send detail (see
        /// DepotIdProperty_Changing).
        /// </summary>
        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> DepotIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("DepotId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> SocieteIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("SocieteId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> EmplacementIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("EmplacementId");

        /// <summary>
        /// A non-empty provider id is checked as a client or supplier before it is accepted.
        /// </summary>
        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, Guid> PrestataireIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, Guid>("PrestataireId");

        /// <summary>
        /// Prestation has a Changed handler that clears a provider of the wrong kind and any CRD
        /// sending.
        /// </summary>
        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> PrestationProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("Prestation");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> TypeTitreMvtIdProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("TypeTitreMvtId");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> NrTitreMvtProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("NrTitreMvt");

        /// <summary>
        /// ObservationsRightType reads Details when receiving and EnvoiDetail otherwise; the change
        /// handlers clear Details when the type or depot changes.
        /// </summary>
        public static readonly EntityListProperty<TravailAFacon, TravailAFaconView, TravailAFaconDetail, TravailAFaconDetailView> DetailsProperty = new EntityListProperty<TravailAFacon, TravailAFaconView, TravailAFaconDetail, TravailAFaconDetailView>("Details");

        public static readonly EntityReferenceProperty<TravailAFacon, TravailAFaconView, TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView> EnvoiDetailProperty = new EntityReferenceProperty<TravailAFacon, TravailAFaconView, TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView>("EnvoiDetail");

        public static readonly EntityValueProperty<TravailAFacon, TravailAFaconView, string> ObservationsDRMDematProperty = new EntityValueProperty<TravailAFacon, TravailAFaconView, string>("ObservationsDRMDemat");

        /// <summary>
        /// Initialisation des descripteurs de propriétés
        /// </summary>
        static TravailAFaconView()
        {
            // Set once for the shared descriptor, so the 21-character limit holds in every view.
            NrTitreMvtProperty.MaxLength = 21;
        }

        /// <summary>
        /// Each typed property goes through its descriptor, so assigning it in code also raises the
        /// Changing and Changed handlers. For example, setting PrestataireId runs
        /// PrestataireIdProperty_Changing.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public StockCst.TravailAFaconTypeMvtEnum TypeMvt
        {
            get { return GetValue(TypeMvtProperty); }
            set { SetValue(TypeMvtProperty, value); }
        }

        public string Commentaire
        {
            get { return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        public string MvtStockNatureId
        {
            get { return GetValue(MvtStockNatureIdProperty); }
            set { SetValue(MvtStockNatureIdProperty, value); }
        }

        public Guid MvtComptaMatId
        {
            get { return GetValue(MvtComptaMatIdProperty); }
            set { SetValue(MvtComptaMatIdProperty, value); }
        }

        public int? NrPiece
        {
            get { return GetValue(NrPieceProperty); }
            set { SetValue(NrPieceProperty, value); }
        }

        public Guid MvtStockId
        {
            get { return GetValue(MvtStockIdProperty); }
            set { SetValue(MvtStockIdProperty, value); }
        }

        public DateTime? Dt
        {
            get { return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        public DateTime? DtSysteme
        {
            get { return GetValue(DtSystemeProperty); }
            set { SetValue(DtSystemeProperty, value); }
        }

        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        public Guid EmplacementId
        {
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        public Guid PrestataireId
        {
            get { return GetValue(PrestataireIdProperty); }
            set { SetValue(PrestataireIdProperty, value); }
        }

        public string Prestation
        {
            get { return GetValue(PrestationProperty); }
            set { SetValue(PrestationProperty, value); }
        }

        public string TypeTitreMvtId
        {
            get { return GetValue(TypeTitreMvtIdProperty); }
            set { SetValue(TypeTitreMvtIdProperty, value); }
        }

        public string NrTitreMvt
        {
            get { return GetValue(NrTitreMvtProperty); }
            set { SetValue(NrTitreMvtProperty, value); }
        }

        /// <summary>
        /// No setter: callers change the list's content, never the list itself.
        /// </summary>
        public ListView<TravailAFaconDetailView> Details
        {
            get { return GetValue(DetailsProperty); }
        }

        /// <summary>
        /// Read-only reference: the handlers edit this send detail in place with BeginEdit and
        /// CancelEdit.
        /// </summary>
        public TravailAFaconEnvoiDetailView EnvoiDetail
        {
            get { return GetValue(EnvoiDetailProperty); }
        }

        public string ObservationsDRMDemat
        {
            get { return GetValue(ObservationsDRMDematProperty); }
            set { SetValue(ObservationsDRMDematProperty, value); }
        }

        /// <summary>
        /// Indique si le travail à façon en cours de saisie est en envoie chez un presta
        /// </summary>
        public bool EstEnEnvoiChezPrestataire { get; set; }

        /// <summary>
        /// Retourne l'entrepôt fiscal utilisé du travail à façon.
        /// </summary>
        public EntrFisc EntrepotFiscalUtilise
        {
            // Returns null when company or depot is empty, or when the depot-company has no tax
            // warehouse id. Service errors are thrown via ThrowBusinessResult, not merely
            // reported. Each read repeats both lookups, and DetentionDroitRightType reads it up to
            // three times.
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SocieteId) && !GuidHelper.IsNullOrEmpty(this.DepotId))
                {
                    DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out BusinessResult br);
                    ThrowBusinessResult(br);
                    if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                    {
                        EntrFisc entrFisc = this.Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out BusinessResult brEntrFisc);
                        ThrowBusinessResult(brEntrFisc);
                        return entrFisc;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Indique si le travail à façon en cours a déjà été chargé.
        /// </summary>
        public bool TravailAFaconCharge
        {
            // Set to false on initialization; EnvoiRetourRightType makes the send/return choice
            // read-only when this is true.
            get { return GetValue(TravailAFaconChargeProperty); }
            set { SetValue(TravailAFaconChargeProperty, value); }
        }

        #region DependOns

        /// <summary>
        /// Indique si la prestation est en fait un tiers
        /// </summary>
        [DependOn("Prestation")]
        private bool EstPrestationPourUnTiers
        {
            get
            {
                // Ordinal, case-insensitive comparison; a null prestation gives false, that is,
                // the supplier wording and rules.
                return string.Equals(Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Indique si la société et la but du travail à façon sont accessible
        /// </summary>
        [DependOn("TypeMvt")]
        [DependOn("Details.Count")]
        public bool EstAccessibleSocieteDepot
        {
            get
            {
                // Example: receiving with two lines gives false, so company and depot are locked
                // while lines exist. Receiving with none, or sending, gives true.
                if (TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Receptionner)
                {
                    if (Details.Count == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Indique si la société et la but du travail à façon sont accessible via les droits
        /// </summary>
        [DependOn("EstAccessibleSocieteDepot")]
        public RightType EstAccessibleSocieteDepotRightType
        {
            get
            {
                // Converts the boolean above into a right type for binding.
                return GCRightTypeHelper.IsEnabledToRightType(EstAccessibleSocieteDepot);
            }
        }

        /// <summary>
        /// Indique si la colonne CRD tiers est accessible en fonction de la société et du but du travail à façon
        /// </summary>
        [DependOn("DepotId")]
        [DependOn("SocieteId")]
        public RightType EstCRDTiersColonneRightType
        {
            get
            {
                // The third-party CRD column is shown only when the resolved tax warehouse has a
                // secondary declarant status; with no warehouse it is hidden.
                return RightTypeHelper.VisibilityToRightType(
                    EntrepotFiscalUtilise != null &&
                    EntrepotFiscalUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Secondaire);
            }
        }

        /// <summary>
        /// Indique si la colonne des degré d'alcool fort est accessible
        /// </summary>
        [DependOn("EnvoiDetail.ProduitDetail.Id")]
        [DependOn("DepotId")]
        [DependOn("SocieteId")]
        public RightType DegreAlcoolFortRightType
        {
            get
            {
                // Without a tax warehouse or its settings id, no warehouse settings are loaded
                // and only the product test below applies.
                EntrFisc entrFisc = EntrepotFiscalUtilise;
                // The settings lookup runs before the tests below, even when the product test
                // alone decides the result.
                BusinessResult<ParamEntrFisc> br = (entrFisc != null && entrFisc.ParamEntrFiscId.HasValue)
                    ? this.Module.InstanceFor<ParamEntrFiscUIService>().DonnerElement(entrFisc.ParamEntrFiscId.Value)
                    : null;

                // Normal when the sent VinAlc is concerned by pure alcohol and its packaging is
                // set and not Loge, or when the warehouse settings load and have EstDematDRM.
                // Because of short-circuiting, a settings error is reported only when the product
                // test fails.
                if ((EnvoiDetail.VinAlcUtilise != null &&
                     EnvoiDetail.VinAlcUtilise.TypeVinAlcId.HasValue
                     && (VinAlcRules.EstConcerneParAlcoolPur(EnvoiDetail.VinAlcUtilise.TypeVinAlcId.Value, EnvoiDetail.VinAlcUtilise.QualiteAlcId, EnvoiDetail.VinAlcUtilise.DematLibelleFiscal)
                     && EnvoiDetail.CondiUtilise != null && !EnvoiDetail.CondiUtilise.Loge)) ||
                    (br != null && CheckBusinessResult(br) && br.Value != null && br.Value.EstDematDRM))
                {
                    return RightType.Normal;
                }
                else if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ParametreCompta).Visible)
                {
                    // Otherwise the field is shown read-only to users who can see accounting
                    // settings, and hidden for others.
                    return RightType.ReadOnly;
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Indique la valeur du libellé du numéro de pièce
        /// </summary>
        [DependOn("NrPiece")]
        public string NrPieceLibelle
        {
            get
            {

                // The lifted comparison is false for null, so null, 0 or a negative number give no
                // label. NrPiece 12 gives "12", formatted with the invariant culture.
                if (NrPiece > 0)
                {
                    return NrPiece.Value.ToString(CultureInfo.InvariantCulture);
                }
                return null;
            }
        }

        /// <summary>
        /// Indique la disponibilité du case à coché envoi
        /// </summary>
        [DependOn("TypeMvt")]
        public RightType EnvoiRightType
        {
            get
            {
                // The send checkbox is available only on a send.
                if (TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoyer)
                {
                    return RightTypeHelper.VisibilityToRightType(true);
                }
                return RightTypeHelper.VisibilityToRightType(false);
            }
        }

        /// <summary>
        /// Indique la disponibilité du case à coché retour
        /// </summary>
        [DependOn("TypeMvt")]
        public RightType RetourRightType
        {
            get
            {
                // The return checkbox is available only on a reception.
                return RightTypeHelper.VisibilityToRightType(TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Receptionner);
            }
        }

        /// <summary>
        /// Visible only on a send; other types collapse it, which removes it from layout.
        /// </summary>
        [DependOn("TypeMvt")]
        public Visibility EnvoiVisible
        {
            get
            {
                if (TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoyer)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Indique la disponibilité du case à coché retour
        /// </summary>
        [DependOn("TravailAFaconCharge")]
        public RightType EnvoiRetourRightType
        {
            get
            {
                // Once a job-work record is loaded, its send/return direction is shown read-only.
                return RightTypeHelper.ReadOnlyToRightType(TravailAFaconCharge);
            }
        }

        /// <summary>
        /// Indique la disponibilité du bouton de contenant
        /// </summary>
        public static RightType ContenantRightType
        {
            get
            {
                // Static: the container button depends only on whether the dossier has the ERP
                // module active, not on the entry.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                {
                    return RightType.Normal;
                }
                return RightType.None;
            }
        }

        /// <summary>
        /// Donne le nom du prestataire en fonction de la prestation en cours
        /// </summary>
        [DependOn("Prestation")]
        public String LibellePrestataire
        {
            get
            {
                // Under PrestationTiers the provider field is labelled as a client.
                if (EstPrestationPourUnTiers)
                {
                    return ApplicationResources.Instance.GetString(ObtenirResource("Client"));
                }
                return ApplicationResources.Instance.GetString(ObtenirResource("Prestataire"));
            }
        }

        /// <summary>
        /// Donne le libellé de l'envoi en fonction de la prestation en cours
        /// </summary>
        [DependOn("Prestation")]
        public String LibelleEnvoi
        {
            get
            {
                if (EstPrestationPourUnTiers)
                {
                    // Under PrestationTiers the send is labelled as a reception from the third
                    // party.
                    return ApplicationResources.Instance.GetString(ObtenirResource("ReceptionDeChezUnTiers"));
                }
                return ApplicationResources.Instance.GetString(ObtenirResource("Envoi"));
            }
        }

        /// <summary>
        /// Donne le libellé du retour en fonction de la prestation en cours
        /// </summary>
        [DependOn("Prestation")]
        public String LibelleRetour
        {
            get
            {
                if (EstPrestationPourUnTiers)
                {
                    // Under PrestationTiers the return is labelled as a return to the third party.
                    return ApplicationResources.Instance.GetString(ObtenirResource("RetourChezLeTiers"));
                }
                return ApplicationResources.Instance.GetString(ObtenirResource("Retour"));
            }
        }

        /// <summary>
        /// Donne le libellé de l'envoi / retour en fonction de la prestation en cours
        /// </summary>
        [DependOn("Prestation")]
        public String LibelleEnvoiRetour
        {
            get
            {
                if (EstPrestationPourUnTiers)
                {
                    // Under PrestationTiers the combined choice uses the reception/return wording.
                    return ApplicationResources.Instance.GetString(ObtenirResource("ReceptionRetour"));
                }
                return ApplicationResources.Instance.GetString(ObtenirResource("EnvoiRetour"));
            }
        }

        /// <summary>
        /// Construit la clé complète d'une ressource de la saisie du travail à façon
        /// </summary>
        /// <param name="resourceId">Identifiant court de la ressource</param>
        /// <returns>La clé complète de la ressource</returns>
        private static string ObtenirResource(string resourceId)
        {
            // Example: "Client" becomes "GestionCom.Stock.SaisieTravailAFaconForm.Client".
            return "GestionCom.Stock.SaisieTravailAFaconForm." + resourceId;
        }

        /// <summary>
        /// Indique si la détention de droit est accessible
        /// </summary>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        [DependOn("Details.CurrentItem.ProduitDetail.CondiId")]
        public RightType DetentionDroitRightType
        {
            get
            {
                // Hidden without a tax warehouse, or when its declarant status is neither
                // principal nor secondary.
                if (EntrepotFiscalUtilise != null)
                {
                    if (EntrepotFiscalUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Principal ||
                        EntrepotFiscalUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Secondaire)
                    {
                        // Editable only when a line is selected, its packaging is Loge, and its
                        // VinAlc is not limited to duty-paid goods. Otherwise it is read-only,
                        // including when no line is selected.
                        if (Details.CurrentItem != null &&
                            Details.CurrentItem.CondiUtilise != null &&
                            Details.CurrentItem.CondiUtilise.Loge &&
                            Details.CurrentItem.VinAlcUtilise != null &&
                            !Details.CurrentItem.VinAlcUtilise.UniquementAcquittes)
                        {
                            return RightType.Normal;
                        }
                        else
                        {
                            return RightType.ReadOnly;
                        }
                    }
                }
                return RightType.None;
            }
        }

        /// <summary>
        /// Indique si les observations sont accessible via les droits
        /// </summary>
        [DependOn("Prestation")]
        [DependOn("Details[AnyItems].EstVinDeReserve")]
        [DependOn("EnvoiDetail.EstVinDeReserve")]
        public RightType ObservationsRightType
        {
            get
            {
                // On a reception, any line that is reserve wine held under Suspendu duty status is
                // enough. On a send, only the send detail is tested.
                bool estProduitSuspendu = false;
                if (TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Receptionner)
                {
                    foreach (TravailAFaconDetailView travailAFaconDetail in Details)
                    {
                        if (travailAFaconDetail.EstVinDeReserve &&
                            string.Equals(
                                travailAFaconDetail.ProduitDetail.DetentionDroitId,
                                ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                        {
                            estProduitSuspendu = true;
                            break;
                        }
                    }
                }
                else
                {
                    estProduitSuspendu = EnvoiDetail.EstVinDeReserve &&
                                         string.Equals(EnvoiDetail.ProduitDetail.DetentionDroitId,
                                           ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase);
                }
                // Shown only when the rules make the DRM observations mandatory for this
                // prestation and suspended state.
                return RightTypeHelper.VisibilityToRightType(
                    TravailAFaconRules.EstObservationDRMDematObligatoire(Prestation, estProduitSuspendu));
            }
        }

        /// <summary>
        /// Indique si les cuvées sont accessible via les droits
        /// </summary>
        public static RightType CuveeRightType
        {
            get
            {
                // Static: visible to users who can see the wine settings.
                return RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.ParametreVin).Visible);
            }
        }

        /// <summary>
        /// Indique si le degré d'alcool fort est accessible via les droits
        /// </summary> 
        public static RightType AlcoolFortRightType
        {
            get
            {
                // Static and never editable: read-only for users who can see accounting settings,
                // hidden otherwise.
                if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ParametreCompta).Visible)
                {
                    return RightType.ReadOnly;
                }
                return RightType.None;
            }
        }

        /// <summary>
        /// Indique si le degré d'alcool fort est visible via les droits
        /// </summary> 
        public static Visibility AlcoolFortVisibility
        {
            get
            {
                // Same condition as AlcoolFortRightType, expressed as a Visibility.
                if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ParametreCompta).Visible)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Indique si l'état fiscal est accessible via les droits
        /// </summary>
        public RightType EtatFiscRightType
        {
            get
            {
                // Follows the stock setting StockPhyBtParFisca, fetched anew on each read through
                // ParametreStock.
                return RightTypeHelper.VisibilityToRightType(BoolToVisibility(ParametreStock.StockPhyBtParFisca));
            }
        }

        /// <summary>
        /// Indique si le millisime est accessible via les droits
        /// </summary>
        public static RightType MillesimeRightType
        {
            get
            {
                // Static: visible to users who can see the general duty-function accounting
                // settings.
                return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ParametreComptaFonctionGeneraleDroit).Visible);
            }
        }

        /// <summary>
        /// Indique si le fournisseur est accessible
        /// </summary>
        [DependOn("Prestation")]
        public RightType TiersFournisseurRightType
        {
            get
            {
                // The supplier field is shown for every prestation except PrestationTiers.
                return RightTypeHelper.VisibilityToRightType(!EstPrestationPourUnTiers);
            }
        }

        /// <summary>
        /// Indique si le client est accessible
        /// </summary>
        [DependOn("TiersFournisseurRightType")]
        public RightType TiersClientRightType
        {
            get
            {
                // The client field is shown exactly when the supplier field's right type is None,
                // so the two fields switch together with the prestation.
                return RightTypeHelper.VisibilityToRightType(TiersFournisseurRightType == RightType.None);
            }
        }

        /// <summary>
        /// Indique si les CRD sont accessibles via les droits
        /// </summary>
        [DependOn("Prestation")]
        [DependOn("EnvoiDetail.EstEnvoiCRD")]
        public RightType EnvoiCRDRightType
        {
            get
            {
                // #75385 : ne pas autoriser la saisie de CRD si le tiers n'est pas fournisseur
                if (EstPrestationPourUnTiers) return RightType.None;

                // Otherwise, the CRD entry is editable while the send detail is flagged as a CRD
                // send, and read-only when it is not.
                return EnvoiDetail.EstEnvoiCRD ? RightType.Normal : RightType.ReadOnly;
            }
        }
        #endregion

        #region Property user code
        /// <summary>
        /// Retourne les paramètre stock
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult br;
                // The stock settings are fetched on every read; an error is reported and the
                // returned value is passed on regardless.
                ParamStock paramStock = StockProvider.ParamStockUIService.DonnerElement(out br);
                CheckBusinessResult(br);
                return paramStock;
            }
        }

        /// <summary>
        /// StockDataProvider contenu dans le module
        /// </summary>
        private StockDataProvider StockProvider
        {
            // Resolved from the module on each access, not cached in the view.
            get { return this.Module.InstanceFor<StockDataProvider>(); }
        }
        #endregion

    }

    #endregion
}
