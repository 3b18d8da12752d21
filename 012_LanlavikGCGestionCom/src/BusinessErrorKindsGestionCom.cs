/*
 * Builds the numeric business error codes of the GESTIONCOM application as a partial subclass of
 * BusinessErrorKinds. A chain of private static bases is computed by calling GetNewBaseId with
 * ApplicationsBusinessErrorKinds.GCBase, a start value and MaxErreurParPlage. The first start
 * value is GestionComErreurBase, and each later start value is the previous base plus
 * MaxErreurParPlage plus one. C# runs static field initializers in textual order, so each base
 * reads a predecessor that is already computed. Public nested static classes then derive
 * individual codes with GetNewId, using one base and a small offset.
 */
using System;



using Lanlavik.Data;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Code d'erreur métiers de l'application GESTIONCOM.
    /// Chaque erreur appartient à une classe spécifique.
    /// </summary> 
    public partial class BusinessErrorKindsGestionCom
        : BusinessErrorKinds
    {
        #region Code d'erreur de l'application
        /// <summary>
        /// Feeds only the first GetNewBaseId call. Later calls see it only through the bases
        /// derived from that call's result, so changing it moves the input of the whole chain from
        /// its first link.
        /// </summary>
        private const int GestionComErreurBase = 4000;
        /// <summary>
        /// Used twice per link: as the per-class count passed to GetNewBaseId, and inside the next
        /// link's start value. There, predecessor + 50 + 1 puts the next start one past the
        /// predecessor's base + 50. The nested classes in this file use offsets 1 to 3 and 1 to 2,
        /// well below it.
        /// </summary>
        private const int MaxErreurParPlage = 50;
        #endregion

        #region Code d'erreur commun
        /// <summary>
        /// First link of the chain and the only one whose start is a constant rather than a
        /// computed predecessor. The second link passes this result + 51. Were this 4000, that
        /// start would be 4051.
        /// </summary>
        private static readonly int ErreursCommunesBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, GestionComErreurBase, MaxErreurParPlage);
        #endregion

        #region Classe des erreurs dégustation et familles
        /// <summary>
        /// Reads ErreursCommunesBase, which is already set because static initializers run in
        /// declaration order. Declared above it, this line would read the default 0 and pass 51 as
        /// its start.
        /// </summary>
        private static readonly int DegustFamBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ErreursCommunesBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de dépôt
        /// <summary>
        /// Same step one link further on. If DegustFamBase held 4051, the start passed here would
        /// be 4051 + 50 + 1 = 4102.
        /// </summary>
        private static readonly int DepotBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DegustFamBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de emplacement
        /// <summary>
        /// The chain has no branches. Each base names exactly one predecessor and depends on all
        /// earlier links only through it.
        /// </summary>
        private static readonly int EmplacementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DepotBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de tiers
        private static readonly int TiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (EmplacementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de produit
        /// <summary>
        /// Inserting a new class between two links changes the start value passed for every link
        /// after the insertion point. The codes of all later classes, including the public ones
        /// derived in this file, can then move.
        /// </summary>
        private static readonly int ProduitBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de lot
        private static readonly int LotBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ProduitBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de conditionnement
        /// <summary>
        /// Swapping two links is as disruptive as an insertion, because each start is rebuilt from
        /// whichever field now precedes it.
        /// </summary>
        private static readonly int ConditionnementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (LotBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de récolte
        private static readonly int RecolteBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ConditionnementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de cuvée
        /// <summary>
        /// Tenth link. Its value exists only after the nine calls above it have run, all during the
        /// type's static initialization.
        /// </summary>
        private static readonly int CuveeBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RecolteBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de nomenclature
        private static readonly int NomenclatureBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CuveeBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de capsule
        /// <summary>
        /// Every link passes the same first argument, ApplicationsBusinessErrorKinds.GCBase. Only
        /// the start value differs from one call to the next.
        /// </summary>
        private static readonly int CapsuleBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (NomenclatureBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de MvtCuvee
        private static readonly int MvtCuveeBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CapsuleBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'habillage
        /// <summary>
        /// An exception thrown by GetNewBaseId in any link would surface as a
        /// TypeInitializationException on first use of this class, since all these calls run inside
        /// its static initialization.
        /// </summary>
        private static readonly int HabillageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MvtCuveeBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de mise en bouteille
        private static readonly int MiseBtBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (HabillageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Nomenclature de consommation
        /// <summary>
        /// The bases are private readonly fields, set once during type initialization. Nested
        /// classes such as ClotureMensuelleTPV and Exercice can read them because nested types see
        /// the enclosing type's private members.
        /// </summary>
        private static readonly int NomencConsoBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MiseBtBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Paramètres de stock
        private static readonly int ParamStockBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (NomencConsoBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de chaptalisation
        private static readonly int ChaptalisationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamStockBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de stock
        /// <summary>
        /// Position in the chain, not subject, decides the start value. StockBase comes after
        /// ParamStockBase and ChaptalisationBase, so it starts from ChaptalisationBase.
        /// </summary>
        private static readonly int StockBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ChaptalisationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'achat de sucre
        private static readonly int AchatSucreBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (StockBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de déconditionnement de bouteilles
        private static readonly int DecondiBtBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (AchatSucreBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de reconditionnement
        /// <summary>
        /// Link 22. Its start can only be known by following twenty-one predecessor calls back to
        /// GestionComErreurBase.
        /// </summary>
        private static readonly int ReconditionnementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DecondiBtBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Pertes
        private static readonly int PerteBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ReconditionnementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Fabrications
        private static readonly int FabricationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (PerteBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de destruction de capsules
        /// <summary>
        /// Adding a code to a nested class never touches this chain. Only adding, removing or
        /// moving a base field changes start values.
        /// </summary>
        private static readonly int CapsDestruBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (FabricationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'achats autres articles
        private static readonly int AchatAutreArticleBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CapsDestruBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de vins bloqués
        private static readonly int VinBloqueBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (AchatAutreArticleBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de sortie à bouteilles à façon
        /// <summary>
        /// Removing a link breaks the build, because its successor names it directly in its start
        /// expression. The successor must be rechained explicitly.
        /// </summary>
        private static readonly int TravailAFaconBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (VinBloqueBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de caractéristiques millésime
        private static readonly int MillesimeCaracBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TravailAFaconBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de déclassement / repli
        private static readonly int DeclassementRepliBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MillesimeCaracBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs des mouvements de stock
        /// <summary>
        /// MvtDiversBase and MvtDiversAncetreDetail further down share a prefix but are separate
        /// links, each with its own start value.
        /// </summary>
        private static readonly int MvtDiversBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DeclassementRepliBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de consultation du param du stock
        private static readonly int ConsultStockParamBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MvtDiversBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de titre de mouvement
        private static readonly int TitreMouvementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ConsultStockParamBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'Inventaire
        /// <summary>
        /// Not connected to AssistantInventaireDemarrageBase further down. That field chains from
        /// CodeOnLineWebServiceBase and gets its own start value.
        /// </summary>
        private static readonly int InventaireBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TitreMouvementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'Initialisation
        private static readonly int InitialisationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (InventaireBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de registre de cave
        private static readonly int RegistreCaveBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (InitialisationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de calcul du PMPA
        private static readonly int CalculPmpaBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RegistreCaveBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de familles d'articles
        private static readonly int FamArtBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CalculPmpaBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'impression avancée du stock
        private static readonly int ImpressionAvanceeStockBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (FamArtBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de documents
        /// <summary>
        /// Link 40. ImportanceAvanceeStock is not involved: it relies on ImpressionAvanceeStockBase
        /// being initialized first, which holds because that field is declared directly above.
        /// </summary>
        private static readonly int DocumentBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImpressionAvanceeStockBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de mouvements de stock détaillé
        private static readonly int MvtStockDetailBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DocumentBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de clients
        private static readonly int ClientBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MvtStockDetailBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ouverture / clôture de caisse
        /// <summary>
        /// ClientBase and ClientFournisseurBase are distinct links. Their start values come from
        /// MvtStockDetailBase and VendeurBase respectively.
        /// </summary>
        private static readonly int OuvertureClotureCaisseBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ClientBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de mouvement en espèces
        private static readonly int MvtEspeceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (OuvertureClotureCaisseBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs remise en pied en caisse
        private static readonly int RemisePiedBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MvtEspeceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs gratuite en caisse
        /// <summary>
        /// Link 46. Nothing in the chain resets the start to a new constant after
        /// GestionComErreurBase, so the same arithmetic carries on unchanged.
        /// </summary>
        private static readonly int GratuiteBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RemisePiedBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'identification
        private static readonly int IdentificationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (GratuiteBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de règlement
        private static readonly int ReglementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (IdentificationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramètrage de la caisse
        /// <summary>
        /// Distinct from ParamGenComptaBase further down, despite the similar name. Each is reached
        /// through a different predecessor.
        /// </summary>
        private static readonly int ParamGenCaisseBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ReglementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Tickets
        private static readonly int TicketBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamGenCaisseBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Catalogue du TPV
        private static readonly int CatalogueTPVBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TicketBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramètrage de  mode de règlement
        private static readonly int ModeReglementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CatalogueTPVBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de impression Z de caisse
        private static readonly int ImpressionZCaisseBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ModeReglementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de impression des tickets factures
        private static readonly int ImpressionTicketsFacturesBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImpressionZCaisseBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramétrage de la connexion à Concerto
        /// <summary>
        /// ConcertoBase, declared next, derives its start from this field's result + 51. Moving
        /// either of the two separates them in the chain.
        /// </summary>
        private static readonly int ParamConcertoBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImpressionTicketsFacturesBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs des web services Concerto
        private static readonly int ConcertoBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamConcertoBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'impression du stock
        private static readonly int ImpressionStockBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ConcertoBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de justificatif du stock
        /// <summary>
        /// The long name does not change the pattern. Only the identifier that ArticleBase reads in
        /// its start expression must match it exactly.
        /// </summary>
        private static readonly int JustificatifStockGcComptaMatBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImpressionStockBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'articles
        private static readonly int ArticleBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (JustificatifStockGcComptaMatBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramétrage expédition
        private static readonly int ParamExpeditionBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ArticleBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de palettisation
        /// <summary>
        /// Link 61, near the middle of the 121 links. Every field above it must keep its place for
        /// this start value to stay as it is.
        /// </summary>
        private static readonly int PalettisationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamExpeditionBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'optimisation des frais de port
        private static readonly int OptimisationfraisPortBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (PalettisationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'expéditions
        private static readonly int ExpeditionBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (OptimisationfraisPortBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de transporteur
        private static readonly int TransporteurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ExpeditionBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de colisage
        private static readonly int ColisageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TransporteurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ReglementSEPA
        private static readonly int ReglementSEPABase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ColisageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramétrage EDI
        /// <summary>
        /// Computed during type initialization together with all other links, whether or not any
        /// code reads it later.
        /// </summary>
        private static readonly int ParamEDIBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ReglementSEPABase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de l'importation article
        private static readonly int ImportArticleBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamEDIBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de changement tiers livré d'une facture
        private static readonly int ChangementTiersLivreBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImportArticleBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de MvtDivers création de la répartition des remises sur quantité
        private static readonly int RepartitionRemiseQuantBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ChangementTiersLivreBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de MultiInfoStock info CodeBarre
        private static readonly int CodeBarreInfoMultBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RepartitionRemiseQuantBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de MvtDivers Origine détail
        /// <summary>
        /// Despite lacking the Base suffix, this field is a full link of the chain. The next field
        /// starts from it.
        /// </summary>
        private static readonly int MvtDiversAncetreDetail = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CodeBarreInfoMultBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Mvt Divers création de la répartition des Mises en bouteille
        /// <summary>
        /// Starts from MvtDiversAncetreDetail + 51. Renaming that field means changing this
        /// expression too.
        /// </summary>
        private static readonly int RepartitionMisesBtBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MvtDiversAncetreDetail + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'ordre de fabrication
        private static readonly int OrdreFabricationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RepartitionMisesBtBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de familles de tiers
        private static readonly int FamilleTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (OrdreFabricationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de titre de tiers
        /// <summary>
        /// Unrelated to TitreMouvementBase. This one chains from FamilleTiersBase.
        /// </summary>
        private static readonly int TitreTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (FamilleTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de codification du tiers
        private static readonly int CodificationTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TitreTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'collaborateur
        private static readonly int CollaborateurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CodificationTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'zones libres du tiers
        /// <summary>
        /// Link 79. Its start depends on CollaborateurBase and, through it, on every one of the 78
        /// links above.
        /// </summary>
        private static readonly int ZonesLibresTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CollaborateurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de GRC
        private static readonly int GRCBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ZonesLibresTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Vendeur
        private static readonly int VendeurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (GRCBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ClientFournisseur
        private static readonly int ClientFournisseurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (VendeurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de listes des paramètres comptables clients / fournisseurs
        private static readonly int ListeParamComptableBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ClientFournisseurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de RepresentantFiscal
        private static readonly int RepresentantFiscalBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ListeParamComptableBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Entreprise facturante
        private static readonly int EntrepriseFacturanteBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RepresentantFiscalBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Banques
        private static readonly int BanquesBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (EntrepriseFacturanteBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Représentant
        private static readonly int RepresentantsBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (BanquesBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de GestionRolesTiers
        /// <summary>
        /// C# compiles a forward reference to a later static field and yields 0 for it. A link
        /// moved above its predecessor would therefore not be caught at build time, only by shifted
        /// codes.
        /// </summary>
        private static readonly int GestionRolesTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RepresentantsBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de coupage
        private static readonly int CoupageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (GestionRolesTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramètres généraux
        private static readonly int ParamGenComptaBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CoupageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de réintégration
        private static readonly int ReintegrationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamGenComptaBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de campagne de communication
        private static readonly int CampgneCommunicationBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ReintegrationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de TravauxClientFournisseur
        private static readonly int TravauxClientFournisseurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CampgneCommunicationBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'import des tiers
        /// <summary>
        /// Distinct from ImportArticleBase higher up. This one chains from
        /// TravauxClientFournisseurBase.
        /// </summary>
        private static readonly int ImportTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TravauxClientFournisseurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs d'exercice
        /// <summary>
        /// Link 95. Exercice below reads it with offsets 1 and 2, so any change to a link above
        /// this field can change those two public codes.
        /// </summary>
        private static readonly int ExerciceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImportTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de clôture mensuelle du TPV
        /// <summary>
        /// Link 96. ClotureMensuelleTPV reads it with offsets 1, 2 and 3. It chains from
        /// ExerciceBase, so both nested classes in this file depend on the same upstream links.
        /// </summary>
        private static readonly int ClotureMensuelleTPVBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ExerciceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de duplication de paramétrage
        /// <summary>
        /// Starts at ClotureMensuelleTPVBase + 51. ClotureMensuelleTPV uses offsets 1 to 3 with
        /// that base, far fewer than the 50 passed as MaxErreurParPlage when it was requested.
        /// </summary>
        private static readonly int DuplicationParametrageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ClotureMensuelleTPVBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramétrage article
        private static readonly int ParametrageArticleBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DuplicationParametrageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs du connecteur
        private static readonly int ConnecteurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParametrageArticleBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de LienBalance
        /// <summary>
        /// Links added after ClotureMensuelleTPVBase do not affect ExerciceBase or
        /// ClotureMensuelleTPVBase, because the chain only reads backwards.
        /// </summary>
        private static readonly int LienBalanceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ConnecteurBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de mise à jour des communes des adresses de tiers
        private static readonly int MajCommunesAdressesTiersBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (LienBalanceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de catalogue produit Œno
        private static readonly int ProduitOenoBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MajCommunesAdressesTiersBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de dégorgement
        /// <summary>
        /// Link 103. Its start comes from ProduitOenoBase.
        /// </summary>
        private static readonly int DegorgementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ProduitOenoBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de SynchroSD
        private static readonly int SynchroSDBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (DegorgementBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de AchatCinqPourcent
        private static readonly int AchatCinqPourcentBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (SynchroSDBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Mutage
        private static readonly int MutageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (AchatCinqPourcentBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Registre cave vente
        private static readonly int RegistreCaveVenteBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (MutageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs du transfert stock commercialisable
        private static readonly int TransfertStockCommercialisableBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RegistreCaveVenteBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de paramétrage des documents italiens
        /// <summary>
        /// Still in the same chain and under the same GCBase argument as every earlier link.
        /// </summary>
        private static readonly int ParamDocItalieBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (TransfertStockCommercialisableBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de codeonline
        private static readonly int CodeOnLineBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamDocItalieBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de clôture silencieuse de l'exercice
        private static readonly int ClotureSilencieuseExerciceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CodeOnLineBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de codeonline en online
        /// <summary>
        /// CodeOnLineBase and this field are separated by ClotureSilencieuseExerciceBase. Each gets
        /// its own start value.
        /// </summary>
        private static readonly int CodeOnLineWebServiceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ClotureSilencieuseExerciceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de AssistantInventaireDemarrage
        private static readonly int AssistantInventaireDemarrageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CodeOnLineWebServiceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de RepartitionProduit
        private static readonly int RepartitionProduitBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (AssistantInventaireDemarrageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ArchivageExercice
        /// <summary>
        /// Separate from ExerciceBase and ClotureSilencieuseExerciceBase. It chains only from
        /// RepartitionProduitBase.
        /// </summary>
        private static readonly int ArchivageExerciceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (RepartitionProduitBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ParamGRCTPV
        private static readonly int ParamGRCTPVBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ArchivageExerciceBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de Purge
        private static readonly int PurgeBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ParamGRCTPVBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ImpressionDeclarationFinTirage
        /// <summary>
        /// Link 119. Its start comes from PurgeBase, and CompressionPDFBase in turn chains from it.
        /// </summary>
        private static readonly int ImpressionDeclarationFinTirageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (PurgeBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de CompressionPDF
        private static readonly int CompressionPDFBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ImpressionDeclarationFinTirageBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ChorusPro
        /// <summary>
        /// Distinct from ChorusProWebServiceBase, which is declared next and starts from this
        /// field's result + 51.
        /// </summary>
        private static readonly int ChorusProBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (CompressionPDFBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de ChorusPro webservice
        /// <summary>
        /// Last link, number 121. A class appended after it would take ChorusProWebServiceBase +
        /// MaxErreurParPlage + 1 as its start and leave every earlier start value unchanged.
        /// </summary>
        private static readonly int ChorusProWebServiceBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, (ChorusProBase + MaxErreurParPlage + 1), MaxErreurParPlage);
        #endregion
        #region Classe des erreurs de l'application

        /// <summary>
        /// Codes erreurs relatifs à la clôture mensuelle du TPV.
        /// </summary>
        public static class ClotureMensuelleTPV
        {
            /// <summary>
            /// Une caisse est ouverte.
            /// </summary>
            public static readonly int CaisseOuverte = GetNewId(ClotureMensuelleTPVBase, 1);

            /// <summary>
            /// Clôture mensuelle impossible.
            /// </summary>
            public static readonly int ClotureMensuelleImpossible = GetNewId(ClotureMensuelleTPVBase, 2);

            /// <summary>
            /// Consolidation des sous-familles impossible.
            /// </summary>
            public static readonly int ConsolidationImpossible = GetNewId(ClotureMensuelleTPVBase, 3);
        }

        /// <summary>
        /// Codes erreurs relatifs à l'exercice
        /// </summary>
        public static class Exercice
        {
            /// <summary>
            /// Exercice à terme
            /// </summary>
            public static readonly int ExerciceATerme = GetNewId(ExerciceBase, 1);
            /// <summary>
            /// Exercice bientôt terme
            /// </summary>
            public static readonly int ExerciceBientotATerme = GetNewId(ExerciceBase, 2);
        }
        #endregion
    }
}
