/*
 * Declares integer identifiers for business error kinds, sorted into nested static classes, one
 * per area: stock justification, articles, expeditions, palletising, packing, carriers, SEPA
 * payments, EDI settings, discounts, barcodes, production orders, third-party families, titles,
 * codification, collaborators and free zones. Every field is a static readonly int set once by
 * GetNewId, inherited from BusinessErrorKinds, from its group's base value and a small ordinal
 * that counts up from 1. Callers read a field, for example Palettisation.NrPaletSupZero, to get
 * the id, and no field is written after its initializer. Each nested class runs its own
 * initializers in textual order no later than the first read of one of its fields, so the groups
 * are set up independently of one another.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom
{
    public partial class BusinessErrorKindsGestionCom : BusinessErrorKinds
    {
        /// <summary>
        /// This group's ids come from JustificatifStockGcComptaMatBase, a name that differs from
        /// the class name, with ordinals 1 to 11 and no gaps, so a new entry added at the end takes
        /// ordinal 12. GetNewId is called unqualified here and in Article, and as
        /// BusinessErrorKinds.GetNewId in every later group. Both forms reach the same inherited
        /// static method, because name lookup from a nested class includes the members its
        /// enclosing class inherits.
        /// </summary>
        public static class JustificationStockGcComptaMat
        {
            /// <summary>
            /// Each value is the result of GetNewId(base, ordinal), and within a group the ordinal
            /// is the only argument that changes from field to field, so two fields given the same
            /// ordinal would pass identical arguments. The fields are static readonly rather than
            /// const, so they cannot be used as switch case labels; compare them with == or inside
            /// a when clause instead.
            /// </summary>
            public static readonly int AuMoinsUneCaseDetentionDroit = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 1);
            public static readonly int AuMoinsUneCaseEtatFiscal = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 2);
            public static readonly int AuMoinsUneCaseTitreMvt = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 3);
            public static readonly int AuMoinsUneCaseES = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 4);
            /// <summary>
            /// DateMvt (5), DatesIncoherentes (6) and DateStock (7) are separate ordinals, so each
            /// date check reports its own id and not a shared one.
            /// </summary>
            public static readonly int DateMvt = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 5);
            public static readonly int DatesIncoherentes = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 6);
            public static readonly int DateStock = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 7);
            public static readonly int ProduitConcerne = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 8);
            public static readonly int DateMvtMoisNonCloturee = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 9);
            public static readonly int IncoherenceProduitUniteVolume = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 10);
            /// <summary>
            /// IncoherenceModeSortieCapsuleFmt holds the last ordinal, 11. Changing a line's
            /// ordinal changes the arguments that name passes to GetNewId, and with them any value
            /// derived from the id.
            /// </summary>
            public static readonly int IncoherenceModeSortieCapsuleFmt = GetNewId(BusinessErrorKindsGestionCom.JustificatifStockGcComptaMatBase, 11);
        }

        /// <summary>
        /// A two-entry group built on ArticleBase.
        /// </summary>
        public static class Article
        {
            /// <summary>
            /// CodeUtilise is ordinal 1 and ArticleUtilise ordinal 2. As in the group above,
            /// GetNewId is reached without qualification through inheritance.
            /// </summary>
            public static readonly int CodeUtilise = GetNewId(BusinessErrorKindsGestionCom.ArticleBase, 1);
            public static readonly int ArticleUtilise = GetNewId(BusinessErrorKindsGestionCom.ArticleBase, 2);
        }

        /// <summary>
        /// From here on, every group writes BusinessErrorKinds.GetNewId explicitly, while the base
        /// argument still comes from BusinessErrorKindsGestionCom. Here it is ParamExpeditionBase,
        /// with ordinals 1 and 2.
        /// </summary>
        public static class ParamExpeditions
        {
            /// <summary>
            /// If GetNewId throws while these initializers run, the runtime raises a
            /// TypeInitializationException on access, and every later access to this nested class
            /// fails the same way. Other groups are unaffected, because each nested class
            /// initializes separately.
            /// </summary>
            public static readonly int CoupleTransporteurConditionnementMultiple = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamExpeditionBase, 1);
            public static readonly int CoefficientSupZero = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamExpeditionBase, 2);
        }
        /// <summary>
        /// Six ids on PalettisationBase, ordinals 1 to 6. The next free ordinal in this group is 7.
        /// </summary>
        public static class Palettisation
        {
            public static readonly int ColisRestantsInsuffisants = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 1);
            public static readonly int AucunColisPalettise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 2);
            public static readonly int NbColisParPalDepasse = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 3);
            /// <summary>
            /// ChevauchementNrPalet (4) and NrPaletSupZero (6) are not adjacent, although both
            /// concern palette numbers. New entries still go at the end, with the next ordinal,
            /// rather than next to a related name.
            /// </summary>
            public static readonly int ChevauchementNrPalet = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 4);
            public static readonly int UtiliserPalSDPourClientEDI = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 5);
            public static readonly int NrPaletSupZero = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.PalettisationBase, 6);
        }

        /// <summary>
        /// The base here is spelled OptimisationfraisPortBase, with a lower-case f, unlike the
        /// class name, and a reference to the base must match that spelling. DocumentsEnErreur and
        /// ModeFacturationTiersDifferent also exist as separate fields in ChangementTiersLivre and
        /// RepartitionRemiseQuantitative, so a reference needs the class name to pick the intended
        /// id.
        /// </summary>
        public static class OptimisationFraisPort
        {
            /// <summary>
            /// TVANonTrouve (1) and SituationTVANonTrouve (4) are distinct ordinals, so the two
            /// lookups that fail can be told apart by their ids.
            /// </summary>
            public static readonly int TVANonTrouve = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 1);
            public static readonly int TransporteurNonTrouve = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 2);
            public static readonly int ArticlePortNonTrouve = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 3);
            public static readonly int SituationTVANonTrouve = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 4);
            public static readonly int ModeFacturationTiersDifferent = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 5);
            /// <summary>
            /// DocumentsEnErreur takes ordinal 6 here but ordinal 1 in ChangementTiersLivre, and
            /// the two are fed from different bases.
            /// </summary>
            public static readonly int DocumentsEnErreur = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OptimisationfraisPortBase, 6);
        }

        /// <summary>
        /// Twelve ids on ExpeditionBase, ordinals 1 to 12. The next free ordinal in this group is
        /// 13.
        /// </summary>
        public static class Expedition
        {
            /// <summary>
            /// HeureExpeditionObligatoire (1) and HeureExpeditionIncorrect (5) keep the
            /// missing-time and wrong-time cases as separate ids.
            /// </summary>
            public static readonly int HeureExpeditionObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 1);
            public static readonly int AucunDocumentSelectionne = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 2);
            public static readonly int FenetreExpeditionOuverte = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 3);
            public static readonly int DocumentAvecOuSansExpedition = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 4);
            public static readonly int HeureExpeditionIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 5);
            public static readonly int ExpeditionSansDocument = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 6);
            public static readonly int ParamsColisageDifferents = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 7);
            public static readonly int AucunTypeDocumentCoche = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 8);
            public static readonly int EditionEtiquette = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 9);
            /// <summary>
            /// ChevauchementNrColis is also declared in Colisage, at ordinal 4. The two are
            /// distinct fields fed from ExpeditionBase and ColisageBase respectively, so the class
            /// prefix on a reference decides which value it reads.
            /// </summary>
            public static readonly int ChevauchementNrColis = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 10);
            public static readonly int NumeroSSCCObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 11);
            public static readonly int ErreurImpressionExpedition = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ExpeditionBase, 12);
        }

        /// <summary>
        /// Colisage holds ordinals 1 to 10 on ColisageBase. The ordinals follow declaration order,
        /// not related meanings: QtTotSupQtParCol is 1 while QtTotInfQtParCol is 6. A new entry
        /// therefore takes 11 and is not slotted next to a related name.
        /// </summary>
        public static class Colisage
        {
            public static readonly int QtTotSupQtParCol = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 1);
            /// <summary>
            /// ProduitObligatoire also appears in OrdreFabrication at ordinal 6. This one is
            /// ordinal 2 on ColisageBase.
            /// </summary>
            public static readonly int ProduitObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 2);
            public static readonly int StockArticleCadeau = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 3);
            public static readonly int ChevauchementNrColis = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 4);
            public static readonly int PasQueArticleCadeau = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 5);
            public static readonly int QtTotInfQtParCol = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 6);
            /// <summary>
            /// AvertissementColisNonPlein is declared exactly like its neighbours: the declaration
            /// carries only an int, so nothing here marks it as a warning rather than an error.
            /// </summary>
            public static readonly int AvertissementColisNonPlein = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 7);
            public static readonly int CondiLigneDiffCondiEmbal = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 8);
            public static readonly int NombreColisAZero = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 9);
            public static readonly int NbColisIncompatibleQteRestantes = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ColisageBase, 10);
        }

        /// <summary>
        /// Two ids on TransporteurBase, ordinals 1 and 2.
        /// </summary>
        public static class Transporteur
        {
            public static readonly int TauxIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TransporteurBase, 1);
            public static readonly int PossedeDocument = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TransporteurBase, 2);
        }

        /// <summary>
        /// Seven ids on ReglementSEPABase, ordinals 1 to 7. Every field repeats the PrelevementSEPA
        /// prefix, so a full reference reads ReglementSEPA.PrelevementSEPA followed by the case
        /// name.
        /// </summary>
        public static class ReglementSEPA
        {
            public static readonly int PrelevementSEPAFichierXSDAbsent = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 1);
            public static readonly int PrelevementSEPAOrdreSequence = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 2);
            public static readonly int PrelevementSEPABICInvalide = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 3);
            public static readonly int PrelevementSEPAIBANInvalide = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 4);
            /// <summary>
            /// PrelevementSEPAChaineVide (5) and PrelevementSEPAChaineTropGrande (6) split the
            /// empty-text and too-long-text cases into separate ids.
            /// </summary>
            public static readonly int PrelevementSEPAChaineVide = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 5);
            public static readonly int PrelevementSEPAChaineTropGrande = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 6);
            public static readonly int PrelevementSEPAAucunEtatSeq = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ReglementSEPABase, 7);
        }

        /// <summary>
        /// ParamEDI ids run from 1 to 5 on ParamEDIBase. Each field repeats the ParamEDI prefix, so
        /// a reference reads ParamEDI.ParamEDIIncomplet.
        /// </summary>
        public static class ParamEDI
        {
            public static readonly int ParamEDIIncomplet = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamEDIBase, 1);
            /// <summary>
            /// ParamEDILongueurIncorrect (2), ParamEDICIPLongueurIncorrect (4) and
            /// ParamEDICNUFLongueurIncorrect (5) are separate length ids, so each length check
            /// raises its own value.
            /// </summary>
            public static readonly int ParamEDILongueurIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamEDIBase, 2);
            public static readonly int ParamEDISSCCExistant = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamEDIBase, 3);
            public static readonly int ParamEDICIPLongueurIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamEDIBase, 4);
            public static readonly int ParamEDICNUFLongueurIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ParamEDIBase, 5);
        }

        /// <summary>
        /// A single-entry group, ordinal 1 on ChangementTiersLivreBase. The class still gives the
        /// name its own scope, separate from OptimisationFraisPort.DocumentsEnErreur.
        /// </summary>
        public static class ChangementTiersLivre
        {
            public static readonly int DocumentsEnErreur = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ChangementTiersLivreBase, 1);
        }

        /// <summary>
        /// One id, ordinal 1 on ImportArticleBase. Like AvertissementColisNonPlein, its declaration
        /// is only an int and carries no severity.
        /// </summary>
        public static class ImportArticle
        {
            public static readonly int AvertissementFicVide = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ImportArticleBase, 1);
        }

        /// <summary>
        /// Fourteen ids on RepartitionRemiseQuantBase, ordinals 1 to 14. The next free ordinal in
        /// this group is 15.
        /// </summary>
        public static class RepartitionRemiseQuantitative
        {
            /// <summary>
            /// This ModeFacturationTiersDifferent is ordinal 1 on RepartitionRemiseQuantBase, and
            /// it is distinct from the field of the same name in OptimisationFraisPort.
            /// </summary>
            public static readonly int ModeFacturationTiersDifferent = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 1);
            public static readonly int PresenceDocumentComptablilise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 2);
            public static readonly int TousDocEnRemiseQuantitative = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 3);
            public static readonly int AucuneCategorieTarifaireRemise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 4);
            public static readonly int AucuneCategorieTarifaireRemiseSelectionnee = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 5);
            public static readonly int MontantRemisableDoitEtreDifferentZero = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 6);
            public static readonly int AucunDocumentFactureAuTiersLivre = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 7);
            public static readonly int AucunDocumentCandidat = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 8);
            public static readonly int ArticleRistourneNonTrouve = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 9);
            /// <summary>
            /// Ordinals 10 to 12 hold three amount checks whose names differ only in what the
            /// amount is compared with. Each has its own ordinal, so the three cases get distinct
            /// argument pairs.
            /// </summary>
            public static readonly int MontantRemiseSuperieurSommeTiersLivre = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 10);
            public static readonly int MontantRemiseSuperieurSommeDocuments = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 11);
            public static readonly int MontantRemiseSuperieurMontantDocument = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 12);
            /// <summary>
            /// MontantRemiseNegatif is ordinal 13, and PresenceDocumentTD closes the group at 14.
            /// </summary>
            public static readonly int MontantRemiseNegatif = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 13);
            public static readonly int PresenceDocumentTD = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionRemiseQuantBase, 14);
        }

        /// <summary>
        /// CodeBarreInfoMult uses ordinals 1 to 14 on CodeBarreInfoMultBase, so the next addition
        /// takes 15.
        /// </summary>
        public static class CodeBarreInfoMult
        {
            public static readonly int PoidsIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 1);
            public static readonly int PrixIncorrect = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 2);
            public static readonly int ZoneChevauchement = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 3);
            public static readonly int PrefixeTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 4);
            public static readonly int ZoneHorsCodeBarre = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 5);
            public static readonly int ZoneChevauchePrefixe = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 6);
            /// <summary>
            /// BorneDeSupBorneA (7) and DeuxBornesADefinir (8) are the two bound-related ids of
            /// this group, declared next to each other.
            /// </summary>
            public static readonly int BorneDeSupBorneA = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 7);
            public static readonly int DeuxBornesADefinir = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 8);
            public static readonly int MonnaieObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 9);
            public static readonly int ObligationAuMoinsUn = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 10);
            public static readonly int PoidsQteTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 11);
            public static readonly int MontantTTCTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 12);
            public static readonly int AucunFormatEnUtilisation = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 13);
            /// <summary>
            /// ChevauchementCodeBarre holds the group's last ordinal, 14. ZoneChevauchement (3) and
            /// ZoneChevauchePrefixe (6) are other overlap ids in the same group.
            /// </summary>
            public static readonly int ChevauchementCodeBarre = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodeBarreInfoMultBase, 14);
        }

        /// <summary>
        /// This group's base argument is MvtDiversAncetreDetail, which has no Base suffix, unlike
        /// the other base names. The class is called ErreursMvtDiversAncetreDetail, so the class
        /// name and the base member name do not collide.
        /// </summary>
        public static class ErreursMvtDiversAncetreDetail
        {
            /// <summary>
            /// Ordinal 1 is the save case and ordinal 2 the delete case, both on the same base.
            /// </summary>
            public static readonly int SauvergardeMVtDiversAncetreDetailEchec = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.MvtDiversAncetreDetail, 1);
            public static readonly int SuppressionMVtDiversAncetreDetailEchec = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.MvtDiversAncetreDetail, 2);
        }
        /// <summary>
        /// Repartition takes its ids from RepartitionMisesBtBase, ordinals 1 to 7. Despite the
        /// shared prefix, it is a separate group from RepartitionRemiseQuantitative, fed from a
        /// different base.
        /// </summary>
        public static class Repartition
        {
            /// <summary>
            /// Ordinals 1 to 3 cover outgoing-volume checks and ordinals 4 to 7 container and
            /// incoming-volume checks. The next entry takes 8.
            /// </summary>
            public static readonly int VolumeSortiSuperieurVolumeInitial = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 1);
            public static readonly int VolumeSortiDifferentZero = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 2);
            public static readonly int VolumeSortiDifferentVolumeMise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 3);
            public static readonly int VolumeContenantInferieurVolumeMise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 4);
            public static readonly int CapaciteInferieurVolumeEntree = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 5);
            public static readonly int VolumeEntreeSuperieurCapacite = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 6);
            public static readonly int VolumeEntreeDifferentVolume = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.RepartitionMisesBtBase, 7);
        }
        /// <summary>
        /// OrdreFabrication spans ordinals 1 to 14 on OrdreFabricationBase, and the next entry
        /// takes 15.
        /// </summary>
        public static class OrdreFabrication
        {
            public static readonly int SuppressionOrdreAssocieMiseBtInterdit = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 1);
            public static readonly int SuppressionOrdreAssocieHabillageInterdit = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 2);
            /// <summary>
            /// Ordinals 3 to 9 and 11 name required fields one by one, so each missing field raises
            /// its own id.
            /// </summary>
            public static readonly int NrOrdreObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 3);
            public static readonly int DepotObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 4);
            public static readonly int SocieteObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 5);
            public static readonly int ProduitObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 6);
            public static readonly int ConditionnementObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 7);
            public static readonly int QuantiteAFabriquerObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 8);
            public static readonly int EmplacementObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 9);
            /// <summary>
            /// NrOrdreDejaUtilisee (10) sits between the required-field ids, because ordinals
            /// follow declaration order.
            /// </summary>
            public static readonly int NrOrdreDejaUtilisee = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 10);
            public static readonly int MillesimeObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 11);
            public static readonly int MillesimeFabriqueEtFournitureDifferent = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 12);
            public static readonly int CreationMiseHabillageTermine = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 13);
            public static readonly int CreationMiseSurChampagne = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.OrdreFabricationBase, 14);
        }
        /// <summary>
        /// FamilleTiers is the longest group, ordinals 1 to 21 on FamilleTiersBase, so the next
        /// entry takes 22.
        /// </summary>
        public static class FamilleTiers
        {
            /// <summary>
            /// Ordinals 1 and 2 cover deleting a family that is in use, for clients and for
            /// suppliers. Ordinals 3 and 4 cover the same two sides when the family is the default.
            /// </summary>
            public static readonly int SuppressionFamilleAssocieClientInterdit = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 1);
            public static readonly int SuppressionFamilleAssocieFournisseurInterdit = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 2);
            public static readonly int SuppressionFamilleAssocieClientParDefaut = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 3);
            public static readonly int SuppressionFamilleAssocieFournisseurParDefaut = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 4);
            public static readonly int CodeFamilleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 5);
            public static readonly int TypeFamilleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 6);
            public static readonly int LibelleFamilleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 7);
            public static readonly int SituationTVAFamilleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 8);
            public static readonly int FacturationObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 9);
            public static readonly int RadicalCompteClientObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 10);
            public static readonly int RadicalCompteFournisseurObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 11);
            public static readonly int CodeFamilleExiste = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 12);
            public static readonly int CodeFamilleExisteDansTiers = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 13);
            /// <summary>
            /// RistourneDePied (14) and RistourneDeLigne (15) are separate ids in this group.
            /// </summary>
            public static readonly int RistourneDePied = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 14);
            public static readonly int RistourneDeLigne = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 15);
            public static readonly int RadicalHorsIntervalle = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 16);
            /// <summary>
            /// RegroupementBL, RegroupementCM and RegroupementRS take consecutive ordinals 17, 18
            /// and 19.
            /// </summary>
            public static readonly int RegroupementBL = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 17);
            public static readonly int RegroupementCM = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 18);
            public static readonly int RegroupementRS = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 19);
            public static readonly int CompteCentralisateurDifferentRadical = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 20);
            /// <summary>
            /// RadicalCompteDoitComporterTroisCaracteres is the last ordinal, 21.
            /// RadicalHorsIntervalle (16) and CompteCentralisateurDifferentRadical (20) are further
            /// checks in the same group, each with its own id.
            /// </summary>
            public static readonly int RadicalCompteDoitComporterTroisCaracteres = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.FamilleTiersBase, 21);
        }
        /// <summary>
        /// Seven ids on TitreTiersBase; the base name is singular, while the class name is plural.
        /// CodeTropLong, LibelleTropLong, LibelleDejaUtilise and LibelleObligatoire recur in
        /// CodificationTiers and ZonesLibresTiers, with different ordinals and bases.
        /// </summary>
        public static class TitresTiers
        {
            public static readonly int CodeObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 1);
            public static readonly int LibelleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 2);
            public static readonly int CodeDejaUtilise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 3);
            public static readonly int LibelleDejaUtilise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 4);
            public static readonly int CodeTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 5);
            public static readonly int LibelleTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 6);
            /// <summary>
            /// TitreUtiliseParUnTiers closes the group at ordinal 7, so the next entry takes 8.
            /// </summary>
            public static readonly int TitreUtiliseParUnTiers = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.TitreTiersBase, 7);
        }
        /// <summary>
        /// CodificationTiers numbers its four ids in a different order from TitresTiers:
        /// LibelleObligatoire is 3 here but 2 there. Equal names do not mean equal ordinals across
        /// groups.
        /// </summary>
        public static class CodificationTiers
        {
            public static readonly int CodeTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodificationTiersBase, 1);
            public static readonly int LibelleDejaUtilise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodificationTiersBase, 2);
            public static readonly int LibelleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodificationTiersBase, 3);
            public static readonly int LibelleTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CodificationTiersBase, 4);
        }

        /// <summary>
        /// Thirteen ids on CollaborateurBase, ordinals 1 to 13. The next free ordinal in this group
        /// is 14.
        /// </summary>
        public static class Collaborateur
        {
            public static readonly int ConnecteDossier = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 1);
            public static readonly int PossedeTravail = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 2);
            public static readonly int PossedeRDV = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 3);
            public static readonly int AuMoinsUnUtilisateurAvecGestionDroits = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 4);
            public static readonly int GCObligatoirePourCollaborateurConnecte = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 5);
            public static readonly int AuMoinsUneApplicationCochee = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 6);
            /// <summary>
            /// AtteintNombreMaxUtilisateurs is ordinal 7. Ordinals 8 to 13 that follow each cover a
            /// separate administrator or user-state case.
            /// </summary>
            public static readonly int AtteintNombreMaxUtilisateurs = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 7);
            public static readonly int AdministrateurDomaineNonInutilisableOuInvisible = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 8);
            public static readonly int AdministrateurDomaineNonSupprimible = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 9);
            public static readonly int CollaborateurEstAdministrateurDroits = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 10);
            public static readonly int CollaborateurAdminDoitEtreUtilisateur = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 11);
            /// <summary>
            /// AuMoinsUnUtilisateurCO (12) and ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO
            /// (13) are consecutive ordinals.
            /// </summary>
            public static readonly int AuMoinsUnUtilisateurCO = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 12);
            public static readonly int ImpossibleRendreInutilisableAuMoinsUnUtilisateurCO = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.CollaborateurBase, 13);
        }
        /// <summary>
        /// ZonesLibresTiers ends the declarations with ordinals 1 to 4 on ZonesLibresTiersBase.
        /// LibelleTropLong is 1 here, 4 in CodificationTiers and 6 in TitresTiers.
        /// </summary>
        public static class ZonesLibresTiers
        {
            public static readonly int LibelleTropLong = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ZonesLibresTiersBase, 1);
            public static readonly int LibelleDejaUtilise = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ZonesLibresTiersBase, 2);
            public static readonly int LibelleObligatoire = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ZonesLibresTiersBase, 3);
            /// <summary>
            /// NombreMaximumZoneLibre is ordinal 4, so the next entry takes 5.
            /// </summary>
            public static readonly int NombreMaximumZoneLibre = BusinessErrorKinds.GetNewId(BusinessErrorKindsGestionCom.ZonesLibresTiersBase, 4);
        }
    }
}
