/*
 * Defines integer identifiers for business errors in the commercial-management module. They are
 * grouped by functional area into static nested classes inside a partial class that derives from
 * Lanlavik.Data.BusinessErrorKinds. Every identifier is a static readonly int computed once by
 * GetNewId from two values: the base value named after its group and a small offset. In each group
 * the offsets run 1, 2, 3 and so on with no gap or repeat, so no two fields in a group pass the
 * same pair to GetNewId. Groups share no state and need no call order: the runtime sets a group's
 * fields by the time any of them is first read.
 */
namespace Lanlavik.GC.GestionCom
{
	using IW.Data.Common;

    /// <summary>
    /// Classe des erreurs GestionCom
    /// </summary>
    public partial class BusinessErrorKindsGestionCom : Lanlavik.Data.BusinessErrorKinds
    {
        /// <summary>Erreurs relatives aux calcul PMPA</summary>
        public static class CalculPmpa
        {
            /// <summary>
            /// Every group follows this pattern: pass the group's own base, here CalculPmpaBase,
            /// and an offset to GetNewId. To keep the pairs distinct, a new entry takes the next
            /// unused offset, which here is 4. Because these fields are readonly and not const,
            /// their values exist only at run time. So they cannot be case labels in a switch or
            /// attribute arguments; compare them with == instead.
            /// </summary>
            public static readonly int ExerciceExistePas = GetNewId(CalculPmpaBase, 1);
            public static readonly int ModifPendantCalcul = GetNewId(CalculPmpaBase, 2);
            public static readonly int SaisieMetierManquante = GetNewId(CalculPmpaBase, 3);
        }

        /// <summary>Erreurs relatives aux familles d'articles</summary>
        public static class FamArt
        {
            /// <summary>
            /// FamArt uses FamArtBase, so its offset 1 here and offset 1 in CalculPmpa form
            /// different pairs for GetNewId. Only offsets 1 and 2 are taken, so the next entry
            /// would use 3.
            /// </summary>
            public static readonly int ModificationImpossible = GetNewId(FamArtBase, 1);
            public static readonly int FamilleInexistante = GetNewId(FamArtBase, 2);
        }

        /// <summary>Erreurs relatives à l'impression avancée du stock</summary>
        public static class ImpressionAvanceeStock
        {
            /// <summary>
            /// LibelleObligatoire here is a different field from Gratuite.LibelleObligatoire,
            /// because each is built from its own base. Code must qualify the name with its group
            /// to choose which identifier it means. The offsets run 1 to 4.
            /// </summary>
            public static readonly int FormatFichierXMLIncorrect = GetNewId(ImpressionAvanceeStockBase, 1);
            public static readonly int LibelleObligatoire = GetNewId(ImpressionAvanceeStockBase, 2);
            public static readonly int SelectionColEtatFiscMvtImpossible = GetNewId(ImpressionAvanceeStockBase, 3);
            public static readonly int SelectionColLotCodeMvtImpossible = GetNewId(ImpressionAvanceeStockBase, 4);
        }

        /// <summary>Erreurs relatives aux documents</summary>
        public static class Document
        {
            /// <summary>
            /// The offsets in Document run 1 to 18, and a new entry would take 19. NbMaxAtteint
            /// here, at offset 5 on DocumentBase, is not the same field as Client.NbMaxAtteint,
            /// which uses offset 2 on ClientBase. The five SuppressionImpossible entries sit at
            /// consecutive offsets 6 to 10. Each is its own identifier rather than one value with
            /// variants.
            /// </summary>
            public static readonly int InterdictionPaysUE_HUE = GetNewId(DocumentBase, 1);
            public static readonly int DocumentModificationExpedition = GetNewId(DocumentBase, 2);
            public static readonly int SauvergardeEchec = GetNewId(DocumentBase, 3);
            public static readonly int ComptabiliserTicketEchec = GetNewId(DocumentBase, 4);
            public static readonly int NbMaxAtteint = GetNewId(DocumentBase, 5);
            public static readonly int SuppressionImpossible = GetNewId(DocumentBase, 6);
            public static readonly int SuppressionImpossibleDocumentAnnule = GetNewId(DocumentBase, 7);
            public static readonly int SuppressionImpossibleDocumentComptabilise = GetNewId(DocumentBase, 8);
            public static readonly int SuppressionImpossibleDocumentEnvoyeSiteCentral = GetNewId(DocumentBase, 9);
            public static readonly int SuppressionImpossibleDocumentPasDernier = GetNewId(DocumentBase, 10);
            public static readonly int DocumentComptabilise = GetNewId(DocumentBase, 11);
            public static readonly int DocumentChgtTiersLivreLivraison = GetNewId(DocumentBase, 12);
            public static readonly int DocumentChgtTiersLivreTrfDepot = GetNewId(DocumentBase, 13);
            public static readonly int DocumentChgtTiersLivreTitreMvt = GetNewId(DocumentBase, 14);
            public static readonly int CompteurNonParametre = GetNewId(DocumentBase, 15);
            public static readonly int ComparerConnectEchec = GetNewId(DocumentBase, 16);
            public static readonly int ImportConnect = GetNewId(DocumentBase, 17);
            public static readonly int ProduitRCAEtArticleAssocieInterdit = GetNewId(DocumentBase, 18);
        }

        /// <summary>Erreurs relatives aux lignes de mouvement</summary>
        public static class MvtStockDetail
        {
            /// <summary>
            /// The largest groups are MvtStockDetail, with offsets 1 to 23, and ParamGenCaisse.
            /// Some names appear both with and without the Fmt suffix, and each form has its own
            /// offset. For example, EtatFiscalObligatoireFmt is at 7 and EtatFiscalObligatoire at
            /// 15, while DetentionDroitObligatoireFmt is at 9 and DetentionDroitObligatoire at 16.
            /// Picking one spelling or the other therefore selects a different identifier.
            /// </summary>
            public static readonly int ProduitInexistantFmt = GetNewId(MvtStockDetailBase, 1);
            public static readonly int LotObligatoireFmt = GetNewId(MvtStockDetailBase, 2);
            public static readonly int EmplacementObligatoireFmt = GetNewId(MvtStockDetailBase, 3);
            public static readonly int EmplacementNonGereFmt = GetNewId(MvtStockDetailBase, 4);
            public static readonly int ConditionnementObligatoireFmt = GetNewId(MvtStockDetailBase, 5);
            public static readonly int UniteStockDifferenteFmt = GetNewId(MvtStockDetailBase, 6);
            public static readonly int EtatFiscalObligatoireFmt = GetNewId(MvtStockDetailBase, 7);
            public static readonly int EtatFiscalIncoherentFmt = GetNewId(MvtStockDetailBase, 8);
            public static readonly int DetentionDroitObligatoireFmt = GetNewId(MvtStockDetailBase, 9);
            public static readonly int DetentionDroitIncoherentFmt = GetNewId(MvtStockDetailBase, 10);
            public static readonly int MillesimeObligatoireFmt = GetNewId(MvtStockDetailBase, 11);
            public static readonly int VolumeZeroFmt = GetNewId(MvtStockDetailBase, 12);
            public static readonly int DegreObligatoireFmt = GetNewId(MvtStockDetailBase, 13);
            public static readonly int UniteStockObligatoireFmt = GetNewId(MvtStockDetailBase, 14);
            public static readonly int EtatFiscalObligatoire = GetNewId(MvtStockDetailBase, 15);
            public static readonly int DetentionDroitObligatoire = GetNewId(MvtStockDetailBase, 16);
            public static readonly int ProduitSortirVrac = GetNewId(MvtStockDetailBase, 17);
            public static readonly int LotCommercialisableInterdit = GetNewId(MvtStockDetailBase, 18);
            public static readonly int LotCommercialisableObligatoire = GetNewId(MvtStockDetailBase, 19);
            public static readonly int VinAlcLogeTypeCommercialisableInterdit = GetNewId(MvtStockDetailBase, 20);
            public static readonly int GestionStockLotCommercialisableObligatoire = GetNewId(MvtStockDetailBase, 21);
            public static readonly int DelaiCommercialisationIncompatible = GetNewId(MvtStockDetailBase, 22);
            public static readonly int DateSaisieAnterieurADateTirage = GetNewId(MvtStockDetailBase, 23);
        }

        /// <summary>Erreurs relatives aux opérations d'ouverture et de cloture caisse.</summary>
        public static class OuvertureClotureCaisse
        {
            /// <summary>
            /// Several names here repeat in other groups but are separate fields.
            /// SocieteObligatoire also exists in MvtEspece, Identification and ImpressionZCaisse.
            /// CaisseOuverte also exists in ParamGenCaisse and ImpressionZCaisse. MontantPositif,
            /// at offset 3 here, also exists at offset 1 in MvtEspece. An unqualified name inside
            /// one of these nested classes resolves to that class's own field.
            /// </summary>
            public static readonly int SocieteObligatoire = GetNewId(OuvertureClotureCaisseBase, 1);
            public static readonly int MontantObligatoire = GetNewId(OuvertureClotureCaisseBase, 2);
            public static readonly int MontantPositif = GetNewId(OuvertureClotureCaisseBase, 3);
            public static readonly int CaisseFerme = GetNewId(OuvertureClotureCaisseBase, 4);
            public static readonly int CaisseClotureeTicket = GetNewId(OuvertureClotureCaisseBase, 5);
            public static readonly int CaisseOuverte = GetNewId(OuvertureClotureCaisseBase, 6);
            public static readonly int JustificationObligatoire = GetNewId(OuvertureClotureCaisseBase, 7);
            public static readonly int ToutesCaissesDejaOuvertes = GetNewId(OuvertureClotureCaisseBase, 8);
            public static readonly int ToutesCaissesDejaFermees = GetNewId(OuvertureClotureCaisseBase, 9);
            public static readonly int ExisteDocNonCompt = GetNewId(OuvertureClotureCaisseBase, 10);
        }

        /// <summary>Erreurs relatives à la page de transcription des mouvements caisses.</summary>
        public static class MvtEspece
        {
            /// <summary>
            /// MontantPositif is at offset 1 on MvtEspeceBase here and at offset 3 on
            /// OuvertureClotureCaisseBase in the previous group. The two names therefore give
            /// GetNewId different arguments. The offsets run 1 to 4, leaving 5 as the next free
            /// one.
            /// </summary>
            public static readonly int MontantPositif = GetNewId(MvtEspeceBase, 1);
            public static readonly int MontantCaissePositif = GetNewId(MvtEspeceBase, 2);
            public static readonly int SocieteObligatoire = GetNewId(MvtEspeceBase, 3);
            public static readonly int ComptabilisationEchec = GetNewId(MvtEspeceBase, 4);
        }

        /// <summary>Erreurs relatives aux remises pied.</summary>
        public static class RemisePied
        {
            /// <summary>
            /// RemisePied has four entries at offsets 1 to 4 on RemisePiedBase. Short names such as
            /// Taux are only unambiguous when written as RemisePied.Taux.
            /// </summary>
            public static readonly int MontantSup = GetNewId(RemisePiedBase, 1);
            public static readonly int MontantInf = GetNewId(RemisePiedBase, 2);
            public static readonly int Taux = GetNewId(RemisePiedBase, 3);
            public static readonly int CategorieTarifaire = GetNewId(RemisePiedBase, 4);
        }

        /// <summary>Erreurs relatives à la page des gratuites.</summary>
        public static class Gratuite
        {
            /// <summary>
            /// CodeObligatoire and LibelleObligatoire in Gratuite have counterparts in
            /// Identification and ImpressionAvanceeStock. The counterparts use other bases, so
            /// these four fields stay distinct from them.
            /// </summary>
            public static readonly int CodeExistant = GetNewId(GratuiteBase, 1);
            public static readonly int LibelleExistant = GetNewId(GratuiteBase, 2);
            public static readonly int CodeObligatoire = GetNewId(GratuiteBase, 3);
            public static readonly int LibelleObligatoire = GetNewId(GratuiteBase, 4);
        }

        /// <summary>Erreurs relatives à la gestion des utilisateurs TPV.</summary>
        public static class Identification
        {
            /// <summary>
            /// Reading one field, for example Identification.MdpIncorrect, causes all four
            /// initializers of Identification to run. The fields of other groups are not
            /// initialized by that read. CodeObligatoire here, at offset 3, is separate from
            /// Gratuite.CodeObligatoire.
            /// </summary>
            public static readonly int MdpIncorrect = GetNewId(IdentificationBase, 1);
            public static readonly int MdpObligatoire = GetNewId(IdentificationBase, 2);
            public static readonly int CodeObligatoire = GetNewId(IdentificationBase, 3);
            public static readonly int SocieteObligatoire = GetNewId(IdentificationBase, 4);
        }

        /// <summary>Erreurs relatives aux clients TPV.</summary>
        public static class Client
        {
            /// <summary>
            /// The Client group has three offsets on ClientBase. NbMaxAtteint here is at offset 2,
            /// unlike Document.NbMaxAtteint at offset 5 on DocumentBase.
            /// </summary>
            public static readonly int NomClientVide = GetNewId(ClientBase, 1);
            public static readonly int NbMaxAtteint = GetNewId(ClientBase, 2);
            public static readonly int MaxEnregistTPV = GetNewId(ClientBase, 3);
        }

        /// <summary>Erreurs relatives aux réglements.</summary>
        public static class Reglement
        {
            /// <summary>
            /// Reglement has five entries at offsets 1 to 5 on ReglementBase, so a new one would
            /// use 6.
            /// </summary>
            public static readonly int NePasGenererEcart = GetNewId(ReglementBase, 1);
            public static readonly int EnregistrementEchoueInterop = GetNewId(ReglementBase, 2);
            public static readonly int AucunReglement = GetNewId(ReglementBase, 3);
            public static readonly int ReglementAZero = GetNewId(ReglementBase, 4);
            public static readonly int ComptabiliserReglementEchec = GetNewId(ReglementBase, 5);
        }

        /// <summary>Erreurs relatives au paramétrage des caisses.</summary>
        public static class ParamGenCaisse
        {
            /// <summary>
            /// ParamGenCaisse has offsets 1 to 29. MontantMaxPositifObligatoire at 3 and
            /// MontantMaxPositif at 4 are two identifiers, not one. UnModeReglementCompteAssocie at
            /// 9 differs from ModeReglement.ModeReglementCompteAssocie, which uses
            /// ModeReglementBase. CaisseOuverte at 22 is likewise separate from the fields with
            /// that name in OuvertureClotureCaisse and ImpressionZCaisse.
            /// </summary>
            public static readonly int FormeImpressionObligatoire = GetNewId(ParamGenCaisseBase, 1);
            public static readonly int ClientPassageObligatoire = GetNewId(ParamGenCaisseBase, 2);
            public static readonly int MontantMaxPositifObligatoire = GetNewId(ParamGenCaisseBase, 3);
            public static readonly int MontantMaxPositif = GetNewId(ParamGenCaisseBase, 4);
            public static readonly int ModeReglementEspeceObligatoire = GetNewId(ParamGenCaisseBase, 5);
            public static readonly int ProduitPrefObligatoire = GetNewId(ParamGenCaisseBase, 6);
            public static readonly int ProduitObligatoire = GetNewId(ParamGenCaisseBase, 7);
            public static readonly int ProduitDejaUtilise = GetNewId(ParamGenCaisseBase, 8);
            public static readonly int UnModeReglementCompteAssocie = GetNewId(ParamGenCaisseBase, 9);
            public static readonly int CategTarifaireRemiseQtte = GetNewId(ParamGenCaisseBase, 10);
            public static readonly int DepotGereEmplacement = GetNewId(ParamGenCaisseBase, 11);
            public static readonly int NbExemplaireObligatoire = GetNewId(ParamGenCaisseBase, 12);
            public static readonly int LibelleTPVObligatoire = GetNewId(ParamGenCaisseBase, 13);
            public static readonly int CaracteristiqueObligatoire = GetNewId(ParamGenCaisseBase, 14);
            public static readonly int PortCOMPasTrouve = GetNewId(ParamGenCaisseBase, 15);
            public static readonly int CompteCategorieMvtEspeceObligatoire = GetNewId(ParamGenCaisseBase, 16);
            public static readonly int MvtEspeceImpossibleParDefaut = GetNewId(ParamGenCaisseBase, 17);
            public static readonly int MvtEspeceImpossibleInutilisable = GetNewId(ParamGenCaisseBase, 18);
            public static readonly int CategorieUtilisableParEntrepriseObligatoire = GetNewId(ParamGenCaisseBase, 19);
            public static readonly int AffectationMultiplePortCom = GetNewId(ParamGenCaisseBase, 20);
            public static readonly int PortComObligatoire = GetNewId(ParamGenCaisseBase, 21);
            public static readonly int CaisseOuverte = GetNewId(ParamGenCaisseBase, 22);
            public static readonly int DuplicationPasRealisee = GetNewId(ParamGenCaisseBase, 23);
            public static readonly int FormatDesNombres = GetNewId(ParamGenCaisseBase, 24);
            public static readonly int DeviseSymbole = GetNewId(ParamGenCaisseBase, 25);
            public static readonly int NbDecimalesPrixU = GetNewId(ParamGenCaisseBase, 26);
            public static readonly int ImprimanteNonDisponible = GetNewId(ParamGenCaisseBase, 27);
            public static readonly int SynchronisationParametrageModeRglt = GetNewId(ParamGenCaisseBase, 28);
            public static readonly int CategorieTarifaireObligatoire = GetNewId(ParamGenCaisseBase, 29);
        }

        /// <summary>Erreurs relatives aux tickets TPV.</summary>
        public static class Ticket
        {
            /// <summary>
            /// Ticket uses offsets 1 to 19 on TicketBase, with no gaps, so the next entry takes 20.
            /// </summary>
            public static readonly int QuantiteSupZero = GetNewId(TicketBase, 1);
            public static readonly int PrixUnitaireNegatif = GetNewId(TicketBase, 2);
            public static readonly int GratuiteObligatoire = GetNewId(TicketBase, 3);
            public static readonly int AugmenterMontantImpossible = GetNewId(TicketBase, 4);
            public static readonly int TicketInexistant = GetNewId(TicketBase, 5);
            public static readonly int NumeroTicketAbsent = GetNewId(TicketBase, 6);
            public static readonly int DernierTicketPasRemboursement = GetNewId(TicketBase, 7);
            public static readonly int RembTicket = GetNewId(TicketBase, 8);
            public static readonly int SupprTicketImpossible = GetNewId(TicketBase, 9);
            public static readonly int FactureImpossible = GetNewId(TicketBase, 10);
            public static readonly int CalculMontantTTCImpossible = GetNewId(TicketBase, 11);
            public static readonly int ImpossibleChargerVendeurPourRepriseTicket = GetNewId(TicketBase, 12);
            public static readonly int ImpossibleRembourTicketSiteDistant = GetNewId(TicketBase, 13);
            public static readonly int ImpossibleRembourserDocumentNonRegler = GetNewId(TicketBase, 14);
            public static readonly int ChangementCategTarifRemiseLigne = GetNewId(TicketBase, 15);
            public static readonly int ErreurChargement = GetNewId(TicketBase, 16);
            public static readonly int ArticleInconnu = GetNewId(TicketBase, 17);
            public static readonly int QuantiteModeBalanceTropGrande = GetNewId(TicketBase, 18);
            public static readonly int PrixUnitaireTropGrand = GetNewId(TicketBase, 19);
        }

        /// <summary>Erreurs relatives à la page du TPV : travaux client/fournisseur.</summary>
        public static class TravauxClientFournisseur
        {
            /// <summary>
            /// TravauxClientFournisseur has only one entry, at offset 1. Any additions would
            /// continue from 2 on TravauxClientFournisseurBase.
            /// </summary>
            public static readonly int DateInvalide = GetNewId(TravauxClientFournisseurBase, 1);
        }

        /// <summary>Erreurs relatives au catalogue TPV.</summary>
        public static class CatalogueTPV
        {
            /// <summary>
            /// CatalogueTPV has four entries at offsets 1 to 4 on CatalogueTPVBase. Its
            /// CategorieTarifaireIntrouvable is distinct from
            /// ParamGenCaisse.CategorieTarifaireObligatoire.
            /// </summary>
            public static readonly int DoitAffinerFiltres = GetNewId(CatalogueTPVBase, 1);
            public static readonly int DoitAffecterArticles = GetNewId(CatalogueTPVBase, 2);
            public static readonly int AucunProduitPourFiltre = GetNewId(CatalogueTPVBase, 3);
            public static readonly int CategorieTarifaireIntrouvable = GetNewId(CatalogueTPVBase, 4);
        }
        /// <summary>Erreurs relatives aux modes de règlement.</summary>
        public static class ModeReglement
        {
            /// <summary>
            /// ModeReglement has a single entry at offset 1 on its own base. It does not share a
            /// value with the similarly named ParamGenCaisse entry at offset 9.
            /// </summary>
            public static readonly int ModeReglementCompteAssocie = GetNewId(ModeReglementBase, 1);
        }

        /// <summary>Classe des erreurs relatives à l'impression de z caisse.</summary>
        public static class ImpressionZCaisse
        {
            /// <summary>
            /// ImpressionZCaisse has offsets 1 to 10. DateDebutObligatoire at 7, DateFinObligatoire
            /// at 8 and DatesObligatoires at 9 are three separate identifiers. SocieteObligatoire
            /// at 3 and CaisseOuverte at 5 repeat names from other groups but are computed from
            /// ImpressionZCaisseBase.
            /// </summary>
            public static readonly int DateFinInferieurDateDebut = GetNewId(ImpressionZCaisseBase, 1);
            public static readonly int DateFinSuperieurDerniereCaisse = GetNewId(ImpressionZCaisseBase, 2);
            public static readonly int SocieteObligatoire = GetNewId(ImpressionZCaisseBase, 3);
            public static readonly int AucunZCaisseAEditer = GetNewId(ImpressionZCaisseBase, 4);
            public static readonly int CaisseOuverte = GetNewId(ImpressionZCaisseBase, 5);
            public static readonly int SiteObligatoire = GetNewId(ImpressionZCaisseBase, 6);
            public static readonly int DateDebutObligatoire = GetNewId(ImpressionZCaisseBase, 7);
            public static readonly int DateFinObligatoire = GetNewId(ImpressionZCaisseBase, 8);
            public static readonly int DatesObligatoires = GetNewId(ImpressionZCaisseBase, 9);
            public static readonly int MulticaisseInterdit = GetNewId(ImpressionZCaisseBase, 10);
        }

        /// <summary>Classe des erreurs relatives à l'impression des tickets et des factures.</summary>
        public static class ImpressionTicketsFactures
        {
            /// <summary>
            /// ImpressionTicketsFactures has a single entry at offset 1 on its own base.
            /// </summary>
            public static readonly int TypeDocumentObligatoire = GetNewId(ImpressionTicketsFacturesBase, 1);
        }

        /// <summary>Classe des erreurs relatives aux paramètres de concerto</summary>
        public static class ParamConcerto
        {
            /// <summary>
            /// ParamConcerto and Concerto are separate groups with separate bases,
            /// ParamConcertoBase and ConcertoBase. The three entries here take offsets 1 to 3 on
            /// the first base only.
            /// </summary>
            public static readonly int NrRessortissantObligatoire = GetNewId(ParamConcertoBase, 1);
            public static readonly int OperateurObligatoire = GetNewId(ParamConcertoBase, 2);
            public static readonly int CertificatObligatoire = GetNewId(ParamConcertoBase, 3);
        }

        /// <summary>Classe des erreurs relatives aux transactions Concerto</summary>
        public static class Concerto
        {
            /// <summary>
            /// Concerto has offsets 1 to 16 on ConcertoBase. ParamConcertoInexistant at 1 and
            /// VerifParamConcerto at 16 belong to this group, not to ParamConcerto, even though
            /// their names refer to it.
            /// </summary>
            public static readonly int ParamConcertoInexistant = GetNewId(ConcertoBase, 1);
            public static readonly int EchecEmissionConcerto = GetNewId(ConcertoBase, 2);
            public static readonly int ExtractionScenarioConcerto = GetNewId(ConcertoBase, 3);
            public static readonly int ArticleNonAutorise = GetNewId(ConcertoBase, 4);
            public static readonly int ArticleNomenclature = GetNewId(ConcertoBase, 5);
            public static readonly int ArticleFormatNomenclature = GetNewId(ConcertoBase, 6);
            public static readonly int ArticleCorrespConcerto = GetNewId(ConcertoBase, 7);
            public static readonly int ChampObligatoire = GetNewId(ConcertoBase, 8);
            public static readonly int RubriqueObligatoire = GetNewId(ConcertoBase, 9);
            public static readonly int ChampFormatIncorrect = GetNewId(ConcertoBase, 10);
            public static readonly int ObtentionCertificat = GetNewId(ConcertoBase, 11);
            public static readonly int ErreurSerialisation = GetNewId(ConcertoBase, 12);
            public static readonly int ErreurInvocationWS = GetNewId(ConcertoBase, 13);
            public static readonly int EndPointNonTrouve = GetNewId(ConcertoBase, 14);
            public static readonly int PresenceArticleCognacEtArmagnac = GetNewId(ConcertoBase, 15);
            public static readonly int VerifParamConcerto = GetNewId(ConcertoBase, 16);
        }

        /// <summary>Classe des erreurs relatives à l'impression du stock</summary>
        public static class ImpressionStock
        {
            /// <summary>
            /// ImpressionStock uses ImpressionStockBase, which is separate from the
            /// ImpressionAvanceeStockBase used by the ImpressionAvanceeStock group. Its two
            /// offsets, 1 and 2, therefore form different pairs from that group's offsets 1 and 2.
            /// </summary>
            public static readonly int TropDeDonneesAImprimer = GetNewId(ImpressionStockBase, 1);
            public static readonly int SaisieImpressionDejaOuverte = GetNewId(ImpressionStockBase, 2);
        }
    }
}
