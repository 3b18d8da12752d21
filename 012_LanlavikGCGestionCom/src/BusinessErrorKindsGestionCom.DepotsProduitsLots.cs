using System;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Code des exceptions générées par le coeur métier du module de gestion commerciale.    
    /// La première partie des codes correspond à une action ou au traitement de l'exception.
    /// La seconde partie correspond au type de l'exception.
    /// Exemple :
    /// - 101010 correspond à une action d'ajout (101...)
    /// - 101011 correspond à une action d'ajout (101...) et à une exception de type "manque d'information" (...11)
    /// </summary>
    public partial class BusinessErrorKindsGestionCom : Data.BusinessErrorKinds
    {
        /// <summary>
        /// Gestions des codes des exceptions pour l'importation des tiers.
        /// </summary>
        public static class ImportTiers
        {
            /// <summary>
            /// Each code is built by GetNewId from a domain base and an index. Indexes under
            /// ImportTiersBase run without gaps from 1 to 12. A new code should take the next free
            /// index, because two fields with the same base and index get the same value. The
            /// fields are static readonly, not const, so they are set when the type initializes.
            /// They cannot appear as case labels in a switch or as attribute arguments; callers
            /// have to compare them with if or equality tests.
            /// </summary>
            public static readonly int AucunFichierSelectionne = GetNewId(ImportTiersBase, 1);
            public static readonly int AucuneCorrespondanceAdresse = GetNewId(ImportTiersBase, 2);
            public static readonly int AucuneCorrespondanceContact = GetNewId(ImportTiersBase, 3);
            /// <summary>
            /// The indexes from 4 to 12 are named for an item that was created, not for something
            /// that failed. They still come from the same base as the failures at 1 to 3, so a
            /// handler cannot tell them apart by base alone.
            /// </summary>
            public static readonly int RepresentantCree = GetNewId(ImportTiersBase, 4);
            public static readonly int DepotCree = GetNewId(ImportTiersBase, 5);
            public static readonly int FamilleCree = GetNewId(ImportTiersBase, 6);
            public static readonly int TitreCree = GetNewId(ImportTiersBase, 7);
            public static readonly int TypeTelCree = GetNewId(ImportTiersBase, 8);
            public static readonly int TransporteurCree = GetNewId(ImportTiersBase, 9);
            public static readonly int DonneeNonCreee = GetNewId(ImportTiersBase, 10);
            public static readonly int ProfilCommercialCree = GetNewId(ImportTiersBase, 11);
            public static readonly int FoireSalonCree = GetNewId(ImportTiersBase, 12);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour les opérations liées aux degustations familiale
        /// </summary>
        public static class DegustFam
        {
            /// <summary>
            /// Type de sortie obligatoire.
            /// </summary>            
            public static readonly int TypeSortieObligatoire = GetNewId(DegustFamBase, 1);
            /// <summary>
            /// Capus obligatoire.
            /// </summary>
            public static readonly int CapsuObligatoire = GetNewId(DegustFamBase, 2);
            /// <summary>
            /// Detail obligatoire.
            /// </summary>
            public static readonly int DetailObligatoire = GetNewId(DegustFamBase, 3);
            /// <summary>
            /// CAPS ET VRAC : Incompatible.
            /// </summary>
            public static readonly int CapsVracIncompatible = GetNewId(DegustFamBase, 4);
            /// <summary>
            /// CAPS: NEUTRE ou ACQUIT-> incompatible avec colis +2.000 L.
            /// </summary>
            public static readonly int CapsNeutAcquitIncompatible = GetNewId(DegustFamBase, 5);

            /// <summary>
            /// CAPS: BANAL ou ACQUIT-> incompatible avec colis +2.000 L.
            /// </summary>
            public static readonly int CapsBanalAcquitIncompatible = GetNewId(DegustFamBase, 6);
            /// <summary>
            /// Capsule ET DETAIL : Incompatible avec CRD du Tiers en suspension non taxable
            /// </summary>
            public static readonly int CapsuleEtCRDTiersIncompatible = GetNewId(DegustFamBase, 7);
            /// <summary>
            /// This code sits next to CapsuleEtCRDTiersIncompatible at index 7. The two are
            /// separate values, so a handler that reacts to one does not react to the other.
            /// </summary>
            public static readonly int CRDTiersEnSuspensionNonTaxable = GetNewId(DegustFamBase, 8);

            /// <summary>
            /// This is the last index used under DegustFamBase. A new tasting code should take
            /// index 10. Reusing 1 to 9 would give it the same value as an existing code.
            /// </summary>
            public static readonly int VinDeBasePourEffervescentInterdit = GetNewId(DegustFamBase, 9);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un depot
        /// </summary> 
        public static class Depot
        {
            /// <summary>
            /// Indexes under DepotBase are contiguous from 1 to 20. Changing the index of an
            /// existing entry changes its value for every caller that compares against it.
            /// </summary>
            public static readonly int DepotObligatoire = GetNewId(DepotBase, 1);
            public static readonly int DepotInexistant = GetNewId(DepotBase, 2);
            public static readonly int DepotNonSupprimable = GetNewId(DepotBase, 3);
            public static readonly int DepotHorsSociete = GetNewId(DepotBase, 4);
            public static readonly int DepotSansEntrFisc = GetNewId(DepotBase, 5);
            public static readonly int DepotSocieteObligatoire = GetNewId(DepotBase, 6);
            public static readonly int DepotSocietePlusieursFois = GetNewId(DepotBase, 7);
            public static readonly int DepotSocieteNonDetachable = GetNewId(DepotBase, 8);
            public static readonly int DepotSocieteDepotPrincipal = GetNewId(DepotBase, 9);
            public static readonly int DepotAucunEntrepotFiscal = GetNewId(DepotBase, 10);
            public static readonly int NrAcciseIdentique = GetNewId(DepotBase, 11);
            public static readonly int DepotPresentSiteSocie = GetNewId(DepotBase, 12);
            public static readonly int DepotPresentTPVSiteSocie = GetNewId(DepotBase, 13);

            /// <summary>
            /// Paradox: Violation of PRIMARY KEY constraint 'PK_depot'.
            /// </summary>
            public static readonly int Paradox = GetNewId(DepotBase, 14);
            /// <summary>
            /// This is index 15. It comes after the Paradox entry at 14, which keeps its own
            /// summary, and it continues the same sequence.
            /// </summary>
            public static readonly int DepotInutilisableDepotSociete = GetNewId(DepotBase, 15);
            /// <summary>
            /// Dépot inutilisable : consigne liée
            /// </summary>
            public static readonly int DecochageDepotConsigne = GetNewId(DepotBase, 16);
            public static readonly int CreationImpossibleEmplacement = GetNewId(DepotBase, 17);
            public static readonly int DepotInutilisableImpossible = GetNewId(DepotBase, 18);
            public static readonly int LieuDeCuverieObligatoire = GetNewId(DepotBase, 19);
            public static readonly int CreationDepotImpossible = GetNewId(DepotBase, 20);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un emplacement
        /// </summary> 
        public static class Emplacement
        {
            /// <summary>
            /// Indexes under EmplacementBase run from 1 to 5. The next location code takes 6.
            /// </summary>
            public static readonly int EmplacementObligatoire = GetNewId(EmplacementBase, 1);
            public static readonly int EmplacementInexistant = GetNewId(EmplacementBase, 2);
            public static readonly int EmplacementHorsDepot = GetNewId(EmplacementBase, 3);
            public static readonly int EmplacementDepotNonGere = GetNewId(EmplacementBase, 4);
            public static readonly int EmplacementArticleNonGere = GetNewId(EmplacementBase, 5);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un tiers
        /// </summary> 
        public static class Tiers
        {
            /// <summary>
            /// Indexes under TiersBase run from 1 to 11. SauvegardeAnnuleeParLutilisateur at 6
            /// shares this base with the validation failures, so a caller that treats every Tiers
            /// code as an error also catches that one.
            /// </summary>
            public static readonly int TiersObligatoire = GetNewId(TiersBase, 1);
            public static readonly int TiersInexistant = GetNewId(TiersBase, 2);
            public static readonly int TiersInutilisable = GetNewId(TiersBase, 3);
            public static readonly int TiersCodeExisteDeja = GetNewId(TiersBase, 4);
            public static readonly int TiersNumeroAcciseIncorrect = GetNewId(TiersBase, 5);
            public static readonly int SauvegardeAnnuleeParLutilisateur = GetNewId(TiersBase, 6);
            public static readonly int CodeTropLong = GetNewId(TiersBase, 7);
            public static readonly int SuppressionPlusieursTiersNonAutorisee = GetNewId(TiersBase, 8);
            public static readonly int FamilleParDefautClientNonRenseignee = GetNewId(TiersBase, 9);
            public static readonly int FamilleParDefautFournisseurNonRenseignee = GetNewId(TiersBase, 10);
            public static readonly int RendreTiersInutilisableNonAutorisee = GetNewId(TiersBase, 11);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un produit
        /// </summary> 
        public static class Produit
        {
            /// <summary>
            /// Indexes under ProduitBase run from 1 to 16. EmballageInexistant at 4 lives under the
            /// product base and not under ConditionnementBase, so its value falls among the product
            /// codes.
            /// </summary>
            public static readonly int ProduitObligatoire = GetNewId(ProduitBase, 1);
            public static readonly int ProduitNonVinAlc = GetNewId(ProduitBase, 2);
            public static readonly int ProduitInexistant = GetNewId(ProduitBase, 3);
            public static readonly int EmballageInexistant = GetNewId(ProduitBase, 4);
            public static readonly int ProduitNonGereStock = GetNewId(ProduitBase, 5);
            public static readonly int ProduitInutilisable = GetNewId(ProduitBase, 6);

            /// <summary>
            /// Index 7 covers a quantity above stock. Index 8 covers stock at or below a threshold.
            /// They are distinct values, so each can be tested separately.
            /// </summary>
            public static readonly int QteSuperieureStock = GetNewId(ProduitBase, 7);

            public static readonly int QteStockInfOuEgaleSeuil = GetNewId(ProduitBase, 8);

            public static readonly int ProduitIncompatible = GetNewId(ProduitBase, 9);

            public static readonly int VinAlcNonCRD = GetNewId(ProduitBase, 10);

            public static readonly int ProduitNonDispoTPV = GetNewId(ProduitBase, 11);
            public static readonly int ProduitPossedantStock = GetNewId(ProduitBase, 12);
            public static readonly int ProduitUtilise = GetNewId(ProduitBase, 13);
            public static readonly int ProduitNonAutorise = GetNewId(ProduitBase, 14);
            public static readonly int ProduitStockGestion = GetNewId(ProduitBase, 15);
            public static readonly int ProduitVracNonAutoriseDegorgement = GetNewId(ProduitBase, 16);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un lot
        /// </summary> 
        public static class Lot
        {
            /// <summary>
            /// Indexes under LotBase run from 1 to 9. The next lot code takes 10.
            /// </summary>
            public static readonly int LotObligatoire = GetNewId(LotBase, 1);
            public static readonly int LotInexistant = GetNewId(LotBase, 2);
            public static readonly int LotNonAssocieProduit = GetNewId(LotBase, 3);
            public static readonly int LotNonCommercialisableObligatoire = GetNewId(LotBase, 4);
            public static readonly int LotStandardObligatoire = GetNewId(LotBase, 5);
            public static readonly int TypeCommercialisationLotsDifferent = GetNewId(LotBase, 6);
            public static readonly int DateTirageLotsDifferente = GetNewId(LotBase, 7);
            public static readonly int DateTirageAuDelaDuDelai = GetNewId(LotBase, 8);
            public static readonly int CreationLotImpossible = GetNewId(LotBase, 9);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un conditionnement
        /// </summary> 
        public static class Conditionnement
        {
            /// <summary>
            /// Indexes under ConditionnementBase run from 1 to 3.
            /// </summary>
            public static readonly int ConditionnementObligatoire = GetNewId(ConditionnementBase, 1);
            public static readonly int ConditionnementInexistant = GetNewId(ConditionnementBase, 2);
            public static readonly int ConditionnementNonLoge = GetNewId(ConditionnementBase, 3);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'une récolte
        /// </summary> 
        public static class Recolte
        {
            /// <summary>
            /// Volume de la lie supérieur au volume récoltant le produit.
            /// </summary>
            public static readonly int VolReserveSupVolEnCave = GetNewId(RecolteBase, 1);
            /// <summary>
            /// Volume des VSI supérieur au volume récoltant le produit.
            /// </summary>
            public static readonly int VolVsiSupVolEnCave = GetNewId(RecolteBase, 2);
            /// <summary>
            /// Volume des autres supports supérieur au volume récoltant le produit.
            /// </summary>
            public static readonly int VolAutreSupVolRecolte = GetNewId(RecolteBase, 3);
            /// <summary>
            /// Le produit récoltant dans la fabrication est un alcool fort.
            /// </summary>
            public static readonly int ProduitRecolteAlcFort = GetNewId(RecolteBase, 4);
            /// <summary>
            /// Volume du VCI partiellement utilisé
            /// </summary>
            public static readonly int VolVciPartiellementUtilise = GetNewId(RecolteBase, 5);
            /// <summary>
            /// Volume des DRA et des VCI supérieur au volume de la récolte
            /// </summary>
            public static readonly int VolDRAEtVci = GetNewId(RecolteBase, 6);
            /// <summary>
            /// Le fait de changer le VCI utilisé implique automatiquement le changement des quantités utilisée et conservée sur le VCI. 
            /// Il faut la taper à la main pour les autres produits
            /// </summary>
            public static readonly int VciMultiSaisie = GetNewId(RecolteBase, 7);
            /// <summary>
            /// Le fait de changer le VCI utilisé implique automatiquement le changement des quantités utilisée et conservée sur le VCI. 
            /// Il faut la taper à la main pour les autres produits
            /// </summary>
            public static readonly int VciRegulMultiSaisie = GetNewId(RecolteBase, 8);
            /// <summary>
            /// Autre récolte actuellement en régularisation, vous ne pouvez pas utliser de VCI
            /// </summary>
            public static readonly int VciRegulInterdite = GetNewId(RecolteBase, 9);
            /// <summary>
            /// La répartition des volumes sur le fractionnement est impossible
            /// </summary>
            public static readonly int VciNonRepartiFmt = GetNewId(RecolteBase, 10);
            /// <summary>
            /// Index 11 has no summary and is placed between the VCI split code at 10 and the DRA
            /// colour code at 12. Its position in the sequence gives it a value distinct from both.
            /// </summary>
            public static readonly int UtilisationVciSansVolume = GetNewId(RecolteBase, 11);
            /// <summary>
            /// Tous les produits, sauf VSI doivent avoir une couleur DRA
            /// </summary>
            public static readonly int CouleurDRAObligatoire = GetNewId(RecolteBase, 12);
            /// <summary>
            /// Indexes 13 and 14 fill the gap before the chaptalisation code at 15. Renumbering any
            /// of them would shift values that callers may already compare against.
            /// </summary>
            public static readonly int ActualisationInterrompue = GetNewId(RecolteBase, 13);
            public static readonly int VolVsiSupVolDRA = GetNewId(RecolteBase, 14);
            /// <summary>
            /// Impossible de saisir une quantité de chaptalisation sur un produit dont la fiscalité est tb.
            /// </summary>
            public static readonly int PossibiliteSaisieChaptalisation = GetNewId(RecolteBase, 15);
            /// <summary>
            /// This is the highest index used under RecolteBase. A new harvest code takes 17.
            /// </summary>
            public static readonly int VolVCIUtiliseARefaire = GetNewId(RecolteBase, 16);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'une réintegration
        /// </summary> 
        public static class Reintegration
        {
            /// <summary>
            /// Indexes under ReintegrationBase run from 1 to 16. CapsuleObligatoire,
            /// DetailObligatoire and CapsuleEtCRDTiersIncompatible reuse names found in other
            /// nested classes. They are still different values because the base differs, so always
            /// qualify them with the nested class name.
            /// </summary>
            public static readonly int EntrFiscDifferent = GetNewId(ReintegrationBase, 1);
            public static readonly int RetourCRDSansCompensation = GetNewId(ReintegrationBase, 2);
            public static readonly int DateCompensationTropAncienne = GetNewId(ReintegrationBase, 3);
            public static readonly int SortieAcq = GetNewId(ReintegrationBase, 4);
            public static readonly int PaiementAppVinAcq = GetNewId(ReintegrationBase, 5);
            public static readonly int MoisPaiementTaxeObligatoire = GetNewId(ReintegrationBase, 6);
            public static readonly int MoisPaiementTaxePostDtReintegration = GetNewId(ReintegrationBase, 7);
            public static readonly int CapsuleObligatoire = GetNewId(ReintegrationBase, 8);
            public static readonly int DetailObligatoire = GetNewId(ReintegrationBase, 9);
            public static readonly int ObservationsObligatoires = GetNewId(ReintegrationBase, 10);
            public static readonly int VAUniquementAcquittesImpossible = GetNewId(ReintegrationBase, 11);
            public static readonly int CapsuleEtCRDTiersIncompatible = GetNewId(ReintegrationBase, 12);
            public static readonly int ChangerDetentionDroitImpossibleAvecLigneDetail = GetNewId(ReintegrationBase, 13);
            public static readonly int ConditionnementNonLogePourReintegrationAcq = GetNewId(ReintegrationBase, 14);
            public static readonly int EtatFiscalNonCRDPourReintegrationAcquittee = GetNewId(ReintegrationBase, 15);
            public static readonly int EtatFiscalNonCRDPourPreleveAcquitteBourgogneNV = GetNewId(ReintegrationBase, 16);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un mouvement phyto
        /// </summary> 
        public static class MvtProduitOeno
        {
            /// <summary>
            /// This DetailObligatoire is built from ProduitOenoBase, not from DegustFamBase or
            /// ReintegrationBase. It has the same name as the other two but a different value.
            /// </summary>
            public static readonly int DetailObligatoire = GetNewId(ProduitOenoBase, 1);
        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'une cuvée
        /// </summary> 
        public static class Cuvee
        {
            /// <summary>
            /// Indexes under CuveeBase run from 1 to 8. The next code takes 9.
            /// </summary>
            public static readonly int CuveeInexistante = GetNewId(CuveeBase, 1);
            public static readonly int CuveeObligatoire = GetNewId(CuveeBase, 2);
            public static readonly int LibCuveeExistante = GetNewId(CuveeBase, 3);
            public static readonly int LibCodeObligatoire = GetNewId(CuveeBase, 4);
            public static readonly int LibCodeExistant = GetNewId(CuveeBase, 5);
            public static readonly int LibCuveeObligatoire = GetNewId(CuveeBase, 6);
            public static readonly int SuppressionCuveeImpossible = GetNewId(CuveeBase, 7);
            public static readonly int LongeurCaractIncorrecte = GetNewId(CuveeBase, 8);

        }
        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'un profil de stock
        /// </summary> 
        public static class ParamStock
        {
            /// <summary>
            /// Indexes under ParamStockBase run from 1 to 6. The next stock-setting code takes 7.
            /// </summary>
            public static readonly int LivVenteCapsuleExiste = GetNewId(ParamStockBase, 1);
            public static readonly int StockPhyBtParFiscaAppo = GetNewId(ParamStockBase, 2);
            public static readonly int GestionTirBouIncorrecte = GetNewId(ParamStockBase, 3);
            public static readonly int IncoherenceValorisationStock = GetNewId(ParamStockBase, 4);
            public static readonly int TBEnStock = GetNewId(ParamStockBase, 5);

            public static readonly int FiscaEnStock = GetNewId(ParamStockBase, 6);
        }

        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'une nomenclature
        /// </summary> 
        public static class Nomenclature
        {
            /// <summary>
            /// Indexes under NomenclatureBase are 1 and 2. The next bill-of-materials code takes 3.
            /// </summary>
            public static readonly int NomenclatureInexistante = GetNewId(NomenclatureBase, 1);
            public static readonly int CycleArticleAssocie = GetNewId(NomenclatureBase, 2);
        }

        /// <summary>
        /// Gestions des codes des exceptions pour la creation d'une capsule
        /// </summary> 
        public static class Capsule
        {
            /// <summary>
            /// Indexes under CapsuleBase run from 1 to 7. The CapsuleObligatoire defined here has a
            /// different value from the one in Reintegration.
            /// </summary>
            public static readonly int CapsuleInexistante = GetNewId(CapsuleBase, 1);
            public static readonly int CapsuleObligatoire = GetNewId(CapsuleBase, 2);
            public static readonly int CapsuleInutilisable = GetNewId(CapsuleBase, 3);
            public static readonly int CapsuleIncoherente = GetNewId(CapsuleBase, 4);
            public static readonly int TypeConditionnementDifferent = GetNewId(CapsuleBase, 5);
            public static readonly int ModePaiementIncompatible = GetNewId(CapsuleBase, 6);
            public static readonly int TypeCapsuleIdentique = GetNewId(CapsuleBase, 7);
        }

        /// <summary>
        /// Gestions des codes des exceptions pour les mouvements de cuvée
        /// </summary> 
        public static class MvtCuvee
        {
            /// <summary>
            /// Indexes under MvtCuveeBase run from 1 to 6. The next code for vat movements takes 7.
            /// </summary>
            public static readonly int VolInferieurZero = GetNewId(MvtCuveeBase, 1);
            public static readonly int QteBouteillesInferieureZero = GetNewId(MvtCuveeBase, 2);
            public static readonly int CoupleVinCuveeIdentique = GetNewId(MvtCuveeBase, 3);
            public static readonly int EtatFiscalLogeObligatoire = GetNewId(MvtCuveeBase, 4);
            public static readonly int MillesimesDifferents = GetNewId(MvtCuveeBase, 5);
            public static readonly int CentilisationsDifferentes = GetNewId(MvtCuveeBase, 6);
        }

        /// <summary>
        /// Gestions des codes des exceptions pour l'habillage
        /// </summary> 
        public static class Habillage
        {
            /// <summary>
            /// Indexes under HabillageBase run from 1 to 16. The next dressing code takes 17.
            /// </summary>
            public static readonly int VolCapsCondiDifferent = GetNewId(HabillageBase, 1);
            public static readonly int AppositionModeTypeCapsuleDifferent = GetNewId(HabillageBase, 2);
            public static readonly int ApositionSansCapsule = GetNewId(HabillageBase, 3);
            public static readonly int QtPositive = GetNewId(HabillageBase, 4);
            public static readonly int PdtUtiliseInexistant = GetNewId(HabillageBase, 5);
            public static readonly int AppositionModeObligatoire = GetNewId(HabillageBase, 6);
            public static readonly int CondiDifferent = GetNewId(HabillageBase, 7);
            public static readonly int FamilleDifferente = GetNewId(HabillageBase, 8);
            public static readonly int PdtHabilleInexistant = GetNewId(HabillageBase, 9);
            public static readonly int HabillageSansLigne = GetNewId(HabillageBase, 10);
            public static readonly int EntrFiscCapsuleDifferent = GetNewId(HabillageBase, 11);
            public static readonly int MillesimeDifferent = GetNewId(HabillageBase, 12);
            /// <summary>
            /// The Fmt suffix, shared with VciNonRepartiFmt in Recolte, is part of the name only.
            /// Nothing in this file attaches a format string to the value.
            /// </summary>
            public static readonly int StockDisponibleInsuffisantFmt = GetNewId(HabillageBase, 13);

            public static readonly int QtColisTireBoucheNonEntier = GetNewId(HabillageBase, 14);
            public static readonly int AppositionCRDSurPaiementMiseInterdit = GetNewId(HabillageBase, 15);
            public static readonly int PdtUtiliseDetentionDroitObligatoire = GetNewId(HabillageBase, 16);
        }
    }
}
