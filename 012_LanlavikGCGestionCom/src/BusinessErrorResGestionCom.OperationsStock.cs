using System;

namespace Lanlavik.GC.GestionCom
{
    public static partial class BusinessErrorResGestionCom
    {
        #region Reintegration

        /// <summary>
        /// Keys for reintegration checks, all under "GestionCom.Stock.Erreur.Reintegration.". Each
        /// value is a lookup key into the localized resources, not the message itself. The French
        /// text in each summary shows what the resource returns. Renaming a key string without
        /// renaming its resource entry leaves the lookup with no match. DetailObligatoire also
        /// exists in MvtProduitOeno with a different value, so the enclosing class decides which
        /// message is shown.
        /// </summary>
        public static class Reintegration
        {
            /// <summary>
            /// "Le retour CRD doit être compensé avec un avoir"
            /// </summary>
            public static readonly string RetourCRDSansCompensationAvoir = "GestionCom.Stock.Erreur.Reintegration.RetourCRDSansCompensationAvoir";

            /// <summary>
            /// "Le retour CRD doit être compensé avec une apposition"
            /// </summary>
            public static readonly string RetourCRDSansCompensationApposition = "GestionCom.Stock.Erreur.Reintegration.RetourCRDSansCompensationApposition";

            /// <summary>
            ///  "La quantité acquitée est inférieure à 0 aprés réintégration"
            /// </summary>
            public static readonly string SortieAcq = "GestionCom.Stock.Erreur.Reintegration.SortieAcq";

            /// <summary>
            /// ""La date de compensation ne peut pas être inférieure à la date d'apposition du CRD ou à une date de compensation existante"
            /// </summary>
            public static readonly string DateCompensationTropAncienne = "GestionCom.Stock.Erreur.Reintegration.DateCompensationTropAncienne";

            /// <summary>
            /// "L'entreprise fiscale de l'opération doit être la même que celle de l'entrée fiscale de départ"
            /// </summary>
            public static readonly string EntrFiscDifferent = "GestionCom.Stock.Erreur.Reintegration.EntrFiscDifferent";

            /// <summary>
            /// "Le paiement des droits d'accise vins d'appellation d'origine contrôlée acquittés relève d'une opération complémentaire"
            /// </summary>
            public static readonly string PaiementAppVinAcq = "GestionCom.Stock.Erreur.Reintegration.PaiementAppVinAcq";
            /// <summary>
            /// "Le mois de paiement de la taxe est obligatoire"
            /// </summary>
            public static readonly string MoisPaiementTaxeObligatoire = "GestionCom.Stock.Erreur.Reintegration.MoisPaiementTaxeObligatoire";
            /// <summary>
            /// "Le mois de paiement de la taxe ne peut pas être postérieur à la date de la réintégration"
            /// </summary>
            public static readonly string MoisPaiementTaxePostDtReintegration = "GestionCom.Stock.Erreur.Reintegration.MoisPaiementTaxePostDtReintegration";
            /// <summary>
            /// "La capsule saisie doit être présente dans les lignes de mouvement"
            /// </summary>
            public static readonly string CapsuleObligatoire = "GestionCom.Stock.Erreur.Reintegration.CapsuleObligatoire";
            /// <summary>
            /// "Le détail est obligatoire pour ce produit"
            /// </summary>
            public static readonly string DetailObligatoire = "GestionCom.Stock.Erreur.Reintegration.DetailObligatoire";
            /// <summary>
            /// "La saisie de l'observation est obligatoire pour l'acquittement"
            /// </summary>
            public static readonly string ObservationsObligatoires = "GestionCom.Stock.Erreur.Reintegration.ObservationsObligatoires";
            /// <summary>
            /// "Le mouvement ne concerne que des produits pouvant être acquittés"
            /// </summary>
            public static readonly string VAUniquementAcquittesImpossible = "GestionCom.Stock.Erreur.Reintegration.VAUniquementAcquittesImpossible";
            /// <summary>
            /// "La désignation d'une capsule est incompatible avec celle d'un CRD tiers"
            /// </summary>
            public static readonly string CapsuleEtCRDTiersIncompatible = "GestionCom.Stock.Erreur.Reintegration.CapsuleEtCRDTiersIncompatible";
            /// <summary>
            /// "Impossible de changer le statut de détention compte tenu des lignes de détail saisies"
            /// </summary>
            public static readonly string ChangerDetentionDroitImpossibleAvecLigneDetail = "GestionCom.Stock.Erreur.Reintegration.ChangerDetentionDroitImpossibleAvecLigneDetail";
            /// <summary>
            /// "Le conditionnement doit permettre une triple prise en compte dans l'opération de réintégration"
            /// </summary>
            public static readonly string ConditionnementNonLogePourReintegrationAcq = "GestionCom.Stock.Erreur.Reintegration.ConditionnementNonLogePourReintegrationAcq";
            /// <summary>
            /// "Le statut fiscal du produit doit être CRD au moins d'une prise en compte du conditionnement pour la réintégration du produit acquitté"
            /// </summary>
            public static readonly string EtatFiscalNonCRDPourReintegrationAcquittee = "GestionCom.Stock.Erreur.Reintegration.EtatFiscalNonCRDPourReintegrationAcquittee";
            /// <summary>
            /// "Le statut fiscal du produit doit être CRD au moins d'une prise en compte du conditionnement pour les enlèvements Bourgogne Nuits Voiteaux."
            /// </summary>
            public static readonly string EtatFiscalNonCRDPourPreleveAcquitteBourgogneNV = "GestionCom.Stock.Erreur.Reintegration.EtatFiscalNonCRDPourPreleveAcquitteBourgogneNV";
        }
        #endregion

        #region "Mvt produit OENO"

        /// <summary>
        /// Keys for movements of oenological products, under
        /// "GestionCom.Stock.Erreur.MvtProduitOeno.". Names such as DetailObligatoire and
        /// LotObligatoire also appear in other nested classes. They stay distinct because the class
        /// name is part of every key string.
        /// </summary>
        public static class MvtProduitOeno
        {
            /// <summary>
            /// "Le détail du lot est obligatoire pour le produit OENO"
            /// </summary>
            public static readonly string DetailObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.DetailObligatoire";

            /// <summary>
            /// "Le produit OENO est obligatoire"
            /// </summary>
            public static readonly string ProduitOenoObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.ProduitOenoObligatoire";
                        
            /// <summary>
            /// "L'article produit est obligatoire pour le produit OENO"
            /// </summary>
            public static readonly string ArticleObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.ArticleObligatoire";

            /// <summary>
            /// "L'unité de stock du produit OENO est obligatoire"
            /// </summary>
            public static readonly string UniteStockProduitOenoObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.UniteStockProduitOenoObligatoire";

            /// <summary>
            /// "L'unité d'utilisation du produit OENO est obligatoire"
            /// </summary>
            public static readonly string UniteUtilProduitOenoObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.UniteUtilProduitOenoObligatoire";

            /// <summary>
            /// "La quantité du produit OENO est obligatoire"
            /// </summary>
            public static readonly string QuantiteObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.QuantiteObligatoire";

            /// <summary>
            /// "Le volume vin est obligatoire pour le produit OENO"
            /// </summary>
            public static readonly string VolumeObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.VolumeObligatoire";

            /// <summary>
            /// "Le lot du produit OENO est obligatoire pour les traitements de produit OENO en bouteilles"
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.LotObligatoire";

            /// <summary>
            /// "La dose du produit OENO est obligatoire pour les traitements de produit en gr/hl volume"
            /// </summary>
            public static readonly string DoseObligatoire = "GestionCom.Stock.Erreur.MvtProduitOeno.DoseObligatoire";

            /// <summary>
            /// "Le volume vin du produit OENO doit être supérieur à 0"
            /// </summary>
            public static readonly string VolumeNegatif = "GestionCom.Stock.Erreur.MvtProduitOeno.VolumeNegatif";
        }
        #endregion

        #region "Opération Fonte sucre"

        /// <summary>
        /// Classe qui regroupe les erreurs de la saisie de la fonte au sucre
        /// </summary>
        public static class FonteSucre
        {
            /// <summary>
            /// "L'année de la fonte au sucre est obligatoire"
            /// </summary>
            public static readonly string AnneeObligatoire = "GestionCom.Stock.Erreur.FonteSucre.DetailObligatoire";

            /// <summary>
            /// "Le vin d'origine est obligatoire"
            /// </summary>
            public static readonly string VinOrigineObligatoire = "GestionCom.Stock.Erreur.FonteSucre.VinOrigineObligatoire";

            /// <summary>
            /// "Le volume vin doit être supérieur à 0"
            /// </summary>
            public static readonly string VolumeVinDoitEtrePositif = "GestionCom.Stock.Erreur.FonteSucre.VolumeVinDoitEtrePositif";

            /// <summary>
            /// "La cuve est obligatoire"
            /// </summary>
            public static readonly string CuveOrigineObligatoire = "GestionCom.Stock.Erreur.FonteSucre.CuveObligatoire";

            /// <summary>
            /// "La lignée sucre est obligatoire"
            /// </summary>
            public static readonly string SucreObligatoire = "GestionCom.Stock.Erreur.FonteSucre.SucreObligatoire";

            /// <summary>
            /// "La quantité sucre est obligatoire"
            /// </summary>
            public static readonly string QuantiteSucreObligatoire = "GestionCom.Stock.Erreur.FonteSucre.QuantiteSucreObligatoire";
            
            /// <summary>
            /// "Le dépôt est obligatoire"
            /// </summary>
            public static readonly string DepotObligatoire = "GestionCom.Stock.Erreur.FonteSucre.DepotObligatoire";

            /// <summary>
            /// "Le lot est obligatoire"
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.Erreur.FonteSucre.LotObligatoire";

            /// <summary>
            /// "La quantité de la fonte en kilogramme sucre est obligatoire"
            /// </summary>
            public static readonly string QuantiteFonteKgSucreObligatoire = "GestionCom.Stock.Erreur.FonteSucre.QuantiteFonteKgSucreObligatoire";
            
            /// <summary>
            /// "La quantité sucre doit être supérieure à 0"
            /// </summary>
            public static readonly string QuantiteSucre = "GestionCom.Stock.Erreur.FonteSucre.QuantiteSucre";

            /// <summary>
            /// "La cuve de destination est obligatoire"
            /// </summary>
            public static readonly string CuveDestinationObligatoire = "GestionCom.Stock.Erreur.FonteSucre.CuveDestinationObligatoire";

            /// <summary>
            /// "Au moins un lot produit additionnel est obligatoire"
            /// </summary>
            public static readonly string ListeLotProduitAdditionnelObligatoire = "GestionCom.Stock.Erreur.FonteSucre.ListeLotProduitAdditionnelObligatoire";

            /// <summary>
            /// "Le dépôt d'information générale est obligatoire"
            /// </summary>
            public static readonly string DepotInfoGeneraleObligatoire = "GestionCom.Stock.Erreur.FonteSucre.DepotInfoGeneraleObligatoire";

        }// fin de la classe "Opération Fonte sucre"

        #endregion // "Opération Fonte sucre"

        #region "Mutage"

        /// <summary>
        /// Classe qui regroupe les erreurs de la saisie Mutage
        /// </summary>
        public static class Mutage
        {
            /// <summary>
            /// "L'heure de mutage est obligatoire"
            /// </summary>
            public static readonly string HeureObligatoire = "GestionCom.Stock.Erreur.Mutage.HeureObligatoire";

            /// <summary>
            /// "Le degré d'alcool utilisé est obligatoire"
            /// </summary>
            public static readonly string DegreAlcoolUtiliseObligatoire = "GestionCom.Stock.Erreur.Mutage.DegreAlcoolUtiliseObligatoire";

            /// <summary>
            /// "Le degré d'alcool de l'article acool fabriqué est obligatoire"
            /// </summary>
            public static readonly string DegreArticleFabriqueObligatoire = "GestionCom.Stock.Erreur.Mutage.DegreArticleFabriqueObligatoire";
            
            /// <summary>
            /// "Le lot est obligatoire"
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.Erreur.Mutage.LotObligatoire";

            /// <summary>
            /// "Le mout est obligatoire"
            /// </summary>
            public static readonly string MoutObligatoire = "GestionCom.Stock.Erreur.Mutage.MoutObligatoire";

            /// <summary>
            /// "Le volume d'alcool utilisé doit être supérieur à 0"
            /// </summary>
            public static readonly string VolumeAlcoolUtiliseDoitEtrePositif = "GestionCom.Stock.Erreur.Mutage.VolumeAlcoolUtiliseDoitEtrePositif";

             /// <summary>
            /// "Le volume mout doit être supérieur à 0"
            /// </summary>
            public static readonly string VolumeMoutDoitEtrePositif = "GestionCom.Stock.Erreur.Mutage.VolumeMoutDoitEtrePositif";

            /// <summary>
            /// "Le produit OENO doit être associé à un type traitement d'ajout d'alcool"
            /// </summary>
            public static readonly string ProduitOenoAvecTypeTraitementAjoutAlcoolObligatoire = "GestionCom.Stock.Erreur.Mutage.ProduitOenoAvecTypeTraitementAjoutAlcoolObligatoire";

            /// <summary>
            /// "Les pertes ne peuvent pas être supérieur au volume fabriqué"
            /// </summary>
            public static readonly string PertesSuperieuresVolumeFabrique = "GestionCom.Stock.Erreur.Mutage.PertesSuperieuresVolumeFabrique";

        }// fin de la classe "Mutage"

        #endregion // "Mutage"

        #region "Conditionnement"

        /// <summary>
        /// Classe qui regroupe les erreurs du référentiel des conditionnements
        /// </summary>
        public static class Conditionnement
        {
            /// <summary>
            /// "Le conditionnement est obligatoire"
            /// </summary>
            public static readonly string ConditionnementObligatoire = "GestionCom.Produits.Erreur.Conditionnement.ConditionnementObligatoire";

            /// <summary>
            /// "Le conditionnement est inconnu"
            /// </summary>
            public static readonly string ConditionnementInexistant = "GestionCom.Produits.Erreur.Conditionnement.ConditionnementInexistant";

            /// <summary>
            /// "Le conditionnement doit permettre une triple prise en compte"
            /// </summary>
            public static readonly string ConditionnementNonLoge = "GestionCom.Produits.Erreur.Conditionnement.ConditionnementNonLoge";

            /// <summary>
            /// "Le conditionnement doit permettre une double prise en compte"
            /// </summary>
            public static readonly string ConditionnementNonLogeVAUniquementAcquitte = "GestionCom.Produits.Erreur.Conditionnement.ConditionnementNonLogeVAUniquementAcquitte";


        }// fin de la classe "Conditionnement"

        #endregion // "Conditionnement"

        #region "Capsule"

        /// <summary>
        /// Key for capsule purchase detail. It is rejected when no quantity at all has been entered
        /// on the detail.
        /// </summary>
        public static class CapsuleAchat
        {
            /// <summary>
            /// "Il faut saisir au moins une quantité pour le détail"
            /// </summary>
            public static readonly string PasDeQuantiteDetail = "GestionCom.Stock.Erreur.CapsuleAchat.PasDeQuantiteDetail";
        }

        #endregion

        #region "Mouvement cuvée"

        /// <summary>
        /// Keys for cuvée movements, under "GestionCom.Stock.Erreur.MvtCuvee.". The field
        /// CoupleVinAlcIdentique maps to the key segment "CoupleVinCuveeIdentique", and
        /// MillesimeDifferents maps to "MillesimesDifferents". Resource entries must follow the
        /// string values. MillesimeDifferents and CentilisationsDifferentes are worded as warnings
        /// ("Attention") and not as blocking errors.
        /// </summary>
        public static class MvtCuvee
        {
            /// <summary>
            /// "Le volume doit être supérieur à zéro"
            /// </summary>
            public static readonly string VolInferieurZero = "GestionCom.Stock.Erreur.MvtCuvee.VolInferieurZero";

            /// <summary>
            /// "La quantité de bouteilles doit être supérieur à zéro"
            /// </summary>
            public static readonly string QteBouteillesInferieureZero = "GestionCom.Stock.Erreur.MvtCuvee.QteBouteillesInferieureZero";

            /// <summary>
            /// "2 couples vin-cuvée identiques"
            /// </summary>
            public static readonly string CoupleVinAlcIdentique = "GestionCom.Stock.Erreur.MvtCuvee.CoupleVinCuveeIdentique";
            
            /// <summary>
            /// "Attention, les millésimes diffèrent"
            /// </summary>
            public static readonly string MillesimeDifferents = "GestionCom.Stock.Erreur.MvtCuvee.MillesimesDifferents";

            /// <summary>
            /// "Attention, les centilisations diffèrent"
            /// </summary>
            public static readonly string CentilisationsDifferentes = "GestionCom.Stock.Erreur.MvtCuvee.CentilisationsDifferentes";
        }

        #endregion

        #region "Cuvées"

        /// <summary>
        /// Keys for the cuvée reference data. SuppressionCuveeImpossible resolves to the segment
        /// "CuveeLiee", not to its own field name. The summary of LongeurCaractIncorrecte states
        /// that the code label must be exactly 3 characters long.
        /// </summary>
        public static class Cuvee
        {
            /// <summary>
            /// "Cuvee inexistante"
            /// </summary>
            public static readonly string CuveeInexistante = "GestionCom.Stock.Erreur.Cuvee.CuveeInexistante";

            /// <summary>
            /// "Le code cuvée est obligatoire"
            /// </summary>
            public static readonly string CuveeObligatoire = "GestionCom.Stock.Erreur.Cuvee.CuveeObligatoire";

            /// <summary>
            /// "Le libellé d'origine de la cuvée est déjà existant"
            /// </summary>
            public static readonly string LibCuveeExistante = "GestionCom.Stock.Erreur.Cuvee.LibCuveeExistante";

            /// <summary>
            /// "Le libellé de code de la cuvée est obligatoire"
            /// </summary>
            public static readonly string LibCodeObligatoire = "GestionCom.Stock.Erreur.Cuvee.LibCodeObligatoire";

            /// <summary>
            /// "Le code cuvée est déjà existant"
            /// </summary>
            public static readonly string LibCodeExistant = "GestionCom.Stock.Erreur.Cuvee.LibCodeExistant";

            /// <summary>
            /// "Le libellé d'origine de la cuvée est obligatoire"
            /// </summary>
            public static readonly string LibCuveeObligatoire = "GestionCom.Stock.Erreur.Cuvee.LibCuveeObligatoire";

            /// <summary>
            /// "La suppression de cette cuvée est impossible. Elle est liée à des produits fabriqués."
            /// </summary>
            public static readonly string SuppressionCuveeImpossible = "GestionCom.Stock.Erreur.Cuvee.CuveeLiee";

            /// <summary>
            /// "Le libellé de code de la cuvée doit être de longueur 3"
            /// </summary>
            public static readonly string LongeurCaractIncorrecte = "GestionCom.Stock.Erreur.Cuvee.LongeurCaractIncorrecte";
        }

        #endregion

        #region "Paramétrage du stock"

        /// <summary>
        /// Keys for the stock settings checks. Most of them block removing a setting once stock
        /// units or nomenclature lines already depend on it (TBEnStock, FiscaEnStock,
        /// LivVenteCapsuleExiste).
        /// </summary>
        public static class ParamStock
        {
            /// <summary>
            /// "Une ligne de vente de type capsule est existante dans la nomenclature, supression impossible !"
            /// </summary>
            public static readonly string LivVenteCapsuleExiste = "GestionCom.Stock.Erreur.ParamStock.LivVenteCapsuleExiste";

            /// <summary>
            /// "Il ne peut pas y avoir de stocks de tirage bouché"
            /// </summary>
            public static readonly string StockPhyBtParFiscaAppo = "GestionCom.Stock.Erreur.ParamStock.StockPhyBtParFiscaAppo";

            /// <summary>
            /// "Il faut avoir la gestion du stock tirage bouché pour avoir la notion des stocks de bouteille non satisfaits"
            /// </summary>
            public static readonly string GestionTirBouIncorrecte = "GestionCom.Stock.Erreur.ParamStock.GestionTirBouIncorrecte";

            /// <summary>
            /// "L'option Stock tirage bouché doit valoriser le stock pour gérer la valorisation dans le stock (TB) !"
            /// </summary>
            public static readonly string IncoherenceValorisationStock = "GestionCom.Stock.Erreur.ParamStock.IncoherenceValorisationStock";

            /// <summary>
            /// "Impossible de supprimer cette valeur car des unités de stock ont déjà été créés en gérant les tirages bouchés (abonnement et non abonnement)"
            /// </summary>
            public static readonly string TBEnStock = "GestionCom.Stock.Erreur.ParamStock.TBEnStock";

            /// <summary>
            /// "Impossible de supprimer cette valeur car des unités de stock ont déjà été créés en gérant les statuts fiscal + appellation d'origine"
            /// </summary>
            public static readonly string FiscaEnStock = "GestionCom.Stock.Erreur.ParamStock.FiscaEnStock";

        }// fin de la classe "Paramétrage du stock"

        #endregion // "Paramétrage du stock"

        #region "Nomenclature obsolete"

        /// <summary>
        /// Key for an unknown obsolete nomenclature code.
        /// </summary>
        public static class Nomenclature
        {
            /// <summary>
            /// "Le code de la nomenclature obsolete que vous avez saisie est inexistant";
            /// </summary>
            public static readonly string NomenclatureInexistante = "GestionCom.Stock.Erreur.Nomenclature.NomenclatureInexistante";
        }

        #endregion

        #region "Capsule"

        /// <summary>
        /// Classe qui regroupe les erreurs de la saisie des capsules
        /// </summary>
        public static class Capsule
        {
            /// <summary>
            /// "Le code capsule est inexistant"
            /// </summary>
            public static readonly string CapsuleInexistante = "GestionCom.Produits.Erreur.Capsule.CapsuleInexistante";

            /// <summary>
            /// "Le code capsule est obligatoire"
            /// </summary>
            public static readonly string CapsuleObligatoire = "GestionCom.Produits.Erreur.Capsule.CapsuleObligatoire";

            /// <summary>
            /// "Produit non gérable en capsule, ce produit n’est pas une capsule, la gestion de ce produit n’est pas en capsule."
            /// </summary>
            public static readonly string CapsuleInutilisable = "GestionCom.Produits.Erreur.Capsule.CapsuleInutilisable";

            /// <summary>
            /// "Le type de capsule et la capsule doivent pas être contradictoires"
            /// </summary>
            public static readonly string CapsuleIncoherente = "GestionCom.Produits.Erreur.Capsule.CapsuleIncoherente";

            /// <summary>
            /// "Le type de conditionnement 'Ouvrant' sur la capsule est incompatible avec le conditionnement"
            /// </summary>
            public static readonly string TypeConditionnementDifferent = "GestionCom.Produits.Erreur.Capsule.TypeConditionnementDifferent";

            /// <summary>
            /// "Le mode de paiement des clients n'est pas compatible avec le mode d'acquittement de la capsule."
            /// </summary>
            public static readonly string ModePaiementIncompatible = "GestionCom.Produits.Erreur.Capsule.ModePaiementIncompatible";

            /// <summary>
            /// "Les couples 'Capsule-mode' doivent être différents"
            /// </summary>
            public static readonly string TypeCapsuleIdentique = "GestionCom.Produits.Erreur.Capsule.TypeCapsuleIdentique";
        }

        #endregion // Capsule

        #region Habillage

        /// <summary>
        /// Keys for the labelling and capsule-application entry (habillage). Every value here is
        /// under "GestionCom.Stock.SaisieHabillageForm." and not under an "Erreur" segment, so a
        /// lookup that assumes that segment will miss these entries. StockDisponibleInsuffisantFmt
        /// expects the available stock as its single {0} argument. The fields are static readonly
        /// rather than const, so other assemblies read the value at run time instead of copying it
        /// in when they are compiled.
        /// </summary>
        public static class Habillage
        {
            /// <summary>
            /// "La capsule et le conditionnement doivent avoir le même volume"
            /// </summary>
            public static readonly string VolCapsCondiDifferent = "GestionCom.Stock.SaisieHabillageForm.VolCapsCondiDifferent";

            /// <summary>
            /// "Le type de capsule et de conditionnement doivent avoir le même mode d'apposition (1-bouchés ou 3-mités)"
            /// </summary>
            public static readonly string AppositionModeTypeCapsuleDifferent = "GestionCom.Stock.SaisieHabillageForm.AppositionModeTypeCapsuleDifferent";

            /// <summary>
            /// "Il faut saisir une capsule"
            /// </summary>
            public static readonly string ApositionSansCapsule = "GestionCom.Stock.SaisieHabillageForm.ApositionSansCapsule";


            /// <summary>
            /// "La quantité doit être positive"
            /// </summary>
            public static readonly string QtPositive = "GestionCom.Stock.SaisieHabillageForm.QtPositive";
            /// <summary>
            /// "Le code utilisé est inexistant"
            /// </summary>
            public static readonly string PdtUtiliseInexistant = "GestionCom.Stock.SaisieHabillageForm.PdtUtiliseInexistant";

            /// <summary>
            /// "Le mode est obligatoire"
            /// </summary>
            public static readonly string AppositionModeObligatoire = "GestionCom.Stock.SaisieHabillageForm.AppositionModeObligatoire";

            /// <summary>
            /// "Le conditionnement n'est pas compatible avec le type de capsule"
            /// </summary>
            public static readonly string CondiDifferent = "GestionCom.Stock.SaisieHabillageForm.CondiDifferent";

            /// <summary>
            /// "La famille de produits utilisées doit être identique"
            /// </summary>
            public static readonly string FamilleDifferente = "GestionCom.Stock.SaisieHabillageForm.FamilleDifferente";

            /// <summary>
            /// "Le code habillé est inexistant"
            /// </summary>
            public static readonly string PdtHabilleInexistant = "GestionCom.Stock.SaisieHabillageForm.PdtHabilleInexistant";

            /// <summary>
            /// "Aucune ligne saisie"
            /// </summary>
            public static readonly string HabillageSansLigne = "GestionCom.Stock.SaisieHabillageForm.HabillageSansLigne";

            /// <summary>
            /// "L’entreprise fiscale de la capsule doit être la même que l’entreprise fiscale de l’habillé"
            /// </summary>
            public static readonly string EntrFiscCapsuleDifferent = "GestionCom.Stock.SaisieHabillageForm.EntrFiscCapsuleDifferent";

            /// <summary>
            /// "Attention, les millésimes diffèrent"
            /// </summary>
            public static readonly string MillesimeDifferent = "GestionCom.Stock.SaisieHabillageForm.MillesimeDifferent";

            /// <summary>
            /// "Stock insuffisant. Le stock disponible : {0} !";
            /// </summary>
            public static readonly string StockDisponibleInsuffisantFmt = "GestionCom.Stock.SaisieHabillageForm.StockDisponibleInsuffisantFmt";

            /// <summary>
            /// "La quantité de colis pour TB doit être un chiffre entier"
            /// </summary>
            public static readonly string QtColisTireBoucheNonEntier = "GestionCom.Stock.SaisieHabillageForm.QtColisTireBoucheNonEntier";

            /// <summary>
            /// "Il n'est pas possible d'appliquer le CRD puisque le paiement a déjà eu lieu"
            /// </summary>
            public static readonly string AppositionCRDSurPaiementMiseInterdit = "GestionCom.Stock.SaisieHabillageForm.AppositionCRDSurPaiementMiseInterdit";

            /// <summary>
            /// "Le produit Utilisé doit être détenus en droit suspendu"
            /// </summary>
            public static readonly string PdtUtiliseDetentionDroitObligatoire = "GestionCom.Stock.SaisieHabillageForm.PdtUtiliseDetentionDroitObligatoire";
        }

        #endregion // Habillage

        #region Mise BT

        /// <summary>
        /// Keys for bottling entry (mise en bouteille). The prefix is not uniform here: most fields
        /// use "GestionCom.Stock.SaisieMisesBt.", while the later ones use
        /// "GestionCom.Stock.Erreur.MiseBt.". A lookup must use each string exactly as written,
        /// because the resource entry is matched on the full key and not on the field name.
        /// EcartNonReparti, CodeContenantDejaExistant, LotDtTirageDifferentFmt and
        /// MillesimeVracObligatoire carry a {0} in their summaries, so the caller has to supply one
        /// argument when formatting them. The two pairs of fields named Avertissement... are a
        /// title and a body that are meant to be shown together.
        /// </summary>
        public static class MiseBt
        {
            /// <summary>
            ///  "Le code du produit à utiliser est obligatoire"
            /// </summary>
            public static readonly string PdtUtiliseObligatoire = "GestionCom.Stock.SaisieMisesBt.PdtUtiliseObligatoire";

            /// <summary>
            /// "Le numéro de lot du produit à utiliser est obligatoire"
            /// </summary>
            public static readonly string LotUtiliseObligatoire = "GestionCom.Stock.SaisieMisesBt.LotUtiliseObligatoire";

            /// <summary>
            /// 	"Le volume du produit à utiliser doit être supérieur à zéro"
            /// </summary>
            public static readonly string VolumeUtilisePositif = "GestionCom.Stock.SaisieMisesBt.VolumeUtilisePositif";

            /// <summary>
            /// 	"Le volume du produit obtenu doit être supérieur à zéro"
            /// </summary>
            public static readonly string VolumeObtenuPositif = "GestionCom.Stock.SaisieMisesBt.VolumeObtenuPositif";

             /// <summary>
            /// 	"Le volume de l'écart doit être positif"
            /// </summary>
            public static readonly string VolumeEcartPositif = "GestionCom.Stock.SaisieMisesBt.VolumeEcartPositif";

            /// <summary>
            /// "Vous avez saisi un écart, mais il n'est pas totalement réparti au moment de la validation. Il vous reste {0} à répartir."
            /// </summary>
            public static readonly string EcartNonReparti = "GestionCom.Stock.SaisieMisesBt.EcartNonReparti";

            /// <summary>
            /// 	"Le numéro de lot de référence du produit obtenu est obligatoire"
            /// </summary>
            public static readonly string LotObtenuObligatoire = "GestionCom.Stock.SaisieMisesBt.LotObtenuObligatoire";

            /// <summary>
            /// 	"La quantité complète doit être positive"
            /// </summary>
            public static readonly string QtePositive = "GestionCom.Stock.SaisieMisesBt.QtePositive";

            /// <summary>
            /// 	"Les familles doivent être identiques"
            /// </summary>
            public static readonly string FamilleDifferente = "GestionCom.Stock.SaisieMisesBt.FamilleDifferente";

            /// <summary>
            /// 	"L'emplacement de départ est obligatoire"
            /// </summary>
            public static readonly string EmplacementObtenuObligatoire = "GestionCom.Stock.SaisieMisesBt.EmplacementObtenuObligatoire";

            /// <summary>
            /// "Le dépôt sélectionné ne prend pas en compte la gestion d’emplacements"
            /// </summary>
            public static readonly string DepotObtenuSansEmplac = "GestionCom.Stock.SaisieMisesBt.DepotObtenuSansEmplac";

            /// <summary>
            /// 	"Le produit d'origine de la fourniture de mousseux ne doit pas être géré en stocks"
            /// </summary>
            public static readonly string FournitureNonGereStock = "GestionCom.Stock.SaisieMisesBt.FournitureNonGereStock";

            /// <summary>
            /// 	"L'emplacement de départ (stock TB) de la fourniture de mousseux est obligatoire"
            /// </summary>
            public static readonly string EmplacementFournitureObligatoire = "GestionCom.Stock.SaisieMisesBt.EmplacementFournitureObligatoire";

            /// <summary>
            /// "Le dépôt (stock TB) sélectionné pour la fourniture de mousseux ne prend pas en compte la gestion d’emplacements "
            /// </summary>
            public static readonly string DepotFournitureSansEmplac = "GestionCom.Stock.SaisieMisesBt.DepotFournitureSansEmplac";

            /// <summary>
            /// 	"L’embouteilleur demandé n’est pas utilisable car il n’est pas associé au produit à obtenir."
            /// </summary>
            public static readonly string EmbouteilleurInutilisable = "GestionCom.Stock.SaisieMisesBt.EmbouteilleurInutilisable";

            /// <summary>
            /// 	"Le code du produit obtenu est obligatoire"
            /// </summary>
            public static readonly string PdtObtenuObligatoire = "GestionCom.Stock.SaisieMisesBt.PdtObtenuObligatoire";

            /// <summary>
            /// 	"Le degré doit être positif"
            /// </summary>
            public static readonly string DegrePositif = "GestionCom.Stock.SaisieMisesBt.DegrePositif";

            /// <summary>
            /// 	"Le volume restant doit être positif"
            /// </summary>
            public static readonly string VolumeRestantPositif = "GestionCom.Stock.SaisieMisesBt.VolumeRestantPositif";

            /// <summary>
            /// 	"Les entreprises fiscales des lots doivent être identiques"
            /// </summary>
            public static readonly string EntrFiscDifferents = "GestionCom.Stock.SaisieMisesBt.EntrFiscDifferents";

            /// <summary>
            /// 	"Certaines lignes de fourniture de mousseux ne sont pas correctes"
            /// </summary>
            public static readonly string LigneFournitureIncorrecte = "GestionCom.Stock.SaisieMisesBt.LigneFournitureIncorrecte";

            /// <summary>
            /// 	"Attention, les millésimes diffèrent"
            /// </summary>
            public static readonly string MillesimeDifferent = "GestionCom.Stock.SaisieMisesBt.MillesimeDifferent";

            /// <summary>
            /// 	"Les degrés produit vin diffèrent"
            /// </summary>
            public static readonly string DegreDifferent = "GestionCom.Stock.SaisieMisesBt.DegreDifferent";

            /// <summary>
            /// 	"Le code du contenant est obligatoire"
            /// </summary>
            public static readonly string CodeContenantObligatoire = "GestionCom.Stock.SaisieMisesBt.CodeContenantObligatoire";

            /// <summary>
            /// 	"Incompatibilité entre le conditionnement et le contenant"
            /// </summary>
            public static readonly string CodeContenantIncompatible = "GestionCom.Stock.SaisieMisesBt.CodeContenantIncompatible";

            /// <summary>
            /// 	"Le lot sélectionné est déjà utilisé pour une autre opération. Veuillez le changer ou le balayer."
            /// </summary>
            public static readonly string LotDejaUtilise = "GestionCom.Stock.SaisieMisesBt.LotDejaUtilise";

            /// <summary>
            /// 	"Le contenend {0} est déjà utilisé. Utilisez un autre code."
            /// </summary>
            public static readonly string CodeContenantDejaExistant = "GestionCom.Stock.SaisieMisesBt.CodeContenantDejaExistant";

            /// <summary>
            /// 	"Attention, le conditionnement et le contenant sont redondants"
            /// </summary>
            public static readonly string DoublonConditionnementLot = "GestionCom.Stock.SaisieMisesBt.DoublonConditionnementLot";

            /// <summary>
            /// 	"Pour les oeno, un contenant lié est obligatoire"
            /// </summary>
            public static readonly string ContenantObligatoire = "GestionCom.Stock.SaisieMisesBt.ContenantObligatoire";

            /// <summary>
            /// 	"Seul le taux de perte culture autorisé autorisé est saisie, il est donc impossible d’imputer un volume sur un contenant"
            /// </summary>
            public static readonly string VolumeSuperieurEcart = "GestionCom.Stock.SaisieMisesBt.VolumeSuperieurEcart";

            /// <summary>
            /// 	"Attention, pour une mise contenant à contenant vous devez obligatoirement saisir tous les contenants liés"
            /// </summary>
            public static readonly string ContenantLiesObligatoire = "GestionCom.Stock.SaisieMisesBt.ContenantLiesObligatoire";

            /// <summary>
            /// 	"Suppression impossible, vous avez validé cette mise avec le module Gestion Com"
            /// </summary>
            public static readonly string SuppressionGcImpossible = "GestionCom.Stock.SaisieMisesBt.SuppressionGcImpossible";

            /// <summary>
            /// 	"Les écarts ne sont pas permis si le conditionnement est de la bière"
            /// </summary>
            public static readonly string EcartImpossibleBiere = "GestionCom.Stock.SaisieMisesBt.EcartImpossibleBiere";

            /// <summary>
            /// "Impossible des écarts lorsque plusieurs contenants"
            /// </summary>
            public static readonly string EcartEcartImpossibleMultiContenant = "GestionCom.Stock.SaisieMisesBt.EcartImpossibleMultiContenant";

            /// <summary>
            ///  "le lot sélectionné a un millésime différent du millésime du produit à utiliser : ''{0}''"
            /// </summary>
            public static readonly string LotDtTirageDifferentFmt = "GestionCom.Stock.Erreur.MiseBt.LotDtTirageDifferentFmt";

            /// <summary>
            /// 	"Volume Liqueur supérieur au volume d’ajout identifié par la douane"
            /// </summary>
            public static readonly string VolumeLiqueurExcede = "GestionCom.Stock.Erreur.MiseBt.VolumeLiqueurExcede";

            /// <summary>
            /// 	"Il n'y a pas de volume de liqueur calculé, c'est normal ?"
            /// </summary>
            public static readonly string NiLiqueurNiMCR = "GestionCom.Stock.Erreur.MiseBt.NiLiqueurNiMCR";

            /// <summary>
            /// Titre du message d'avertissement en cas de mise sans addition.
            /// </summary>
            public static readonly string AvertissementTitreMiseSansAddition = "GestionCom.Stock.Erreur.MiseBt.AvertissementTitreMiseSansAddition";
            
            /// <summary>
            /// Message d'avertissement en cas de mise sans addition.
            /// </summary>
            public static readonly string AvertissementMsgMiseSansAddition = "GestionCom.Stock.Erreur.MiseBt.AvertissementMsgMiseSansAddition";
            
            /// <summary>
            /// 	"Un Addition Calcul peut uniquement être associé aux Produits Utilisés : Vin Tranquille."
            /// </summary>
            public static readonly string AdditionRequiertVin = "GestionCom.Stock.Erreur.MiseBt.AdditionRequiertVin";

            /// <summary>
            /// 	"Un Addition Calcul peut uniquement être associé aux Produits Utilisés : Effervescent, Vin Issu de Raisins Surmaturés (sans SAP), Vin tranquille SAP (Cuvée)."
            /// </summary>
            public static readonly string AdditionRequiertEffervescent = "GestionCom.Stock.Erreur.MiseBt.AdditionRequiertEffervescent";

            /// <summary>
            /// Titre du message d'avertissement pour la mise Bière.
            /// </summary>
            public static readonly string AvertissementTitreMiseBtBiere = "GestionCom.Stock.Erreur.MiseBt.AvertissementTitreMiseBtBiere";

            /// <summary>
            /// Message d'avertissement pour la mise Bière.
            /// </summary>
            public static readonly string AvertissementMsgMiseBtBiere = "GestionCom.Stock.Erreur.MiseBt.AvertissementMsgMiseBtBiere";

            /// <summary>
            /// dans le cas d'une mise de Cuvée, la cuve Liqueur doit être appellation "Liqueur de Tirage - Effervescent Rouge" !
            /// Rem : c'est en effet le seul cas autorisé
            /// </summary>
            public static readonly string CuveLiqueurRequise = "GestionCom.Stock.Erreur.MiseBt.CuveLiqueurRequise";

            /// <summary>
            /// dans le cas d'une mise d'Effervescent Rouge, il ne peut pas y avoir de cuve liqueur saisie
            /// </summary>
            public static readonly string MiseEffervescentRougeImpossible = "GestionCom.Stock.Erreur.MiseBt.MiseEffervescentRougeImpossible";

            /// <summary>
            /// "Il faut une information de millésime pour le vin ''{0}'' en mise de CUVEE car le produit est millésimé."
            /// </summary>
            public static readonly string MillesimeVracObligatoire = "GestionCom.Stock.Erreur.MiseBt.MillesimeVracObligatoire";
            
            /// <summary>
            /// "Il faut saisir un millésime. Le produit est millésimé. Le lot existe donc en plusieurs exemplaires avec plusieurs millésimes. Pas de millésime, qui remontera quand même au moment de la S89."
            /// </summary>
            public static readonly string MillesimeLotObligatoire = "GestionCom.Stock.Erreur.MiseBt.MillesimeLotObligatoire";

        }
        #endregion

        #region NomencConso

        /// <summary>
        /// Keys for the consumption nomenclature control, under
        /// "GestionCom.Stock.NomencConsoControl.". FournitureNonGereStock,
        /// EmplacementFournitureObligatoire and DepotFournitureSansEmplac repeat names used in
        /// MiseBt but point to different key strings. Each screen can therefore have its own
        /// wording.
        /// </summary>
        public static class NomencConso
        {
            /// <summary>
            /// "Une ligne capsule ne peut pas composer le produit"
            /// </summary>
            public static readonly string AjoutCapsuleInterdit = "GestionCom.Stock.NomencConsoControl.AjoutCapsuleInterdit";

            /// <summary>
            /// "Une ligne vin alc ne peut pas composer le produit."
            /// </summary>
            public static readonly string AjoutVinAlcInterdit = "GestionCom.Stock.NomencConsoControl.AjoutVinAlcInterdit";

            /// <summary>
            /// "La quantité doit être supérieur à zéro pour ce type de ligne"
            /// </summary>
            public static readonly string QtInferieurZero = "GestionCom.Stock.NomencConsoControl.QtInferieurZero";

            /// <summary>
            /// "Le produit d'origine de la fourniture de mousseux ne doit pas être géré en stocks"
            /// </summary>
            public static readonly string FournitureNonGereStock = "GestionCom.Stock.NomencConsoControl.FournitureNonGereStock";

            /// <summary>
            /// "L'emplacement de départ (stock TB) de la fourniture de mousseux est obligatoire"
            /// </summary>
            public static readonly string EmplacementFournitureObligatoire = "GestionCom.Stock.NomencConsoControl.EmplacementFournitureObligatoire";

            /// <summary>
            /// "Le dépôt sélectionné pour la fourniture ne prend pas en compte la gestion d’emplacement"
            /// </summary>
            public static readonly string DepotFournitureSansEmplac = "GestionCom.Stock.NomencConsoControl.DepotFournitureSansEmplac";

            /// <summary>
            /// "Le dépôt sélectionné pour la fourniture n'est pas géré dans une entreprise fiscale"
            /// </summary>
            public static readonly string DepotCapsuleSansEntrFisc = "GestionCom.Stock.NomencConsoControl.DepotCapsuleSansEntrFisc";

            /// <summary>
            /// "La ligne capsule neutre est déjà existante, seule une ligne de ce type est autorisée"
            /// </summary>
            public static readonly string LigneCapsuleNeutreExistante = "GestionCom.Stock.NomencConsoControl.LigneCapsuleNeutreExistante";
            
            /// <summary>
            /// "Une ligne vinvrac ne peut pas composer le produit."
            /// </summary>
            public static readonly string AjoutVinAlcVracInterdit = "GestionCom.Stock.NomencConsoControl.AjoutVinAlcVracInterdit";

            /// <summary>
            /// "Il faut un seul vin alcoolisé dans un mouvement d'addition (type : Calcul par volume ou calcul par stock)"
            /// </summary>
            public static readonly string UnSeulVinAlcAutorise = "GestionCom.Stock.NomencConsoControl.UnSeulVinAlcAutorise";
        }

        #endregion

        #region FamPdt

        /// <summary>
        /// Keys for product families. They block deleting a family that is in use and saving a
        /// label that already exists.
        /// </summary>
        public static class FamPdt
        {
            /// <summary>
            /// "Impossible de supprimer cette famille de produit car elle est utilisée dans un ou plusieurs produits"
            /// </summary>
            public static readonly string FamPdtUtiliseeDansProduit = "GestionCom.Produits.Erreur.FamPdt.FamPdtUtiliseeDansProduit";

            /// <summary>
            /// "Impossible de mettre à jour cette famille de produit. Le libellé spécifié existe déjà"
            /// </summary>
            public static readonly string LibelleDejaPresent = "GestionCom.Produits.Erreur.FamPdt.LibelleDejaPresent";
        }

        #endregion

        #region Chaptalisation

        /// <summary>
        /// Keys for chaptalisation entry. QtNegativeOuZero lives under
        /// "GestionCom.Stock.Erreur.Chaptalisation.", while every other key here lives under
        /// "GestionCom.Stock.SaisieChaptalisationForm.". A field name and the last segment of its
        /// key do not always match: EntrepriseIdObligatoire maps to "...EntrepriseObligatoire" and
        /// QtSucreInfSeuilAlerte maps to "...QtSucreStockInfOuEgaleSeuil". Any resource file must
        /// therefore be keyed on the string value, not on the field name. The range messages for
        /// TAV describe bounds of 0 to 20. LotObligatoire and MillesimeObligatoire each take the
        /// product as {0}.
        /// </summary>
        public static class Chaptalisation
        {
            /// <summary>
            /// "Les quantités doivent être positives"
            /// </summary>
            public static readonly string QtNegativeOuZero = "GestionCom.Stock.Erreur.Chaptalisation.QtNegativeOuZero";

            /// <summary>
            /// "La quantité de sucre saisie ne peut pas être supérieure à la quantité de sucre en stock"
            /// </summary>
            public static readonly string QtSucreSupQtStock = "GestionCom.Stock.SaisieChaptalisationForm.QtSucreSupQtStock";

            /// <summary>
            /// "La quantité de sucre est inférieure ou égale avec le seuil d'alerte"
            /// </summary>
            public static readonly string QtSucreInfSeuilAlerte = "GestionCom.Stock.SaisieChaptalisationForm.QtSucreStockInfOuEgaleSeuil";


            /// <summary>
            /// "Le TAV avant > TAV après."
            /// </summary>
            public static readonly string TavAvantSuperieurTavApres = "GestionCom.Stock.SaisieChaptalisationForm.TAVAvantSuperieurTAVApres";

            /// <summary>
            /// "L'entreprise est obligatoire"
            /// </summary>
            public static readonly string EntrepriseIdObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.EntrepriseObligatoire";

            /// <summary>
            /// "L'élément relatifs au volume avant chaptalisation doit impérativement être supérieur à celui après chaptalisation."
            /// </summary>
            public static readonly string VolumeAvantChaptaSuperieurVolumeApresChapta = "GestionCom.Stock.SaisieChaptalisationForm.VolumeAvantChaptaSuperieurVolumeApresChapta";

            /// <summary>
            /// "Le volume après chaptalisation doit être supérieur au volume avant chaptalisation"
            /// </summary>
            public static readonly string VolumeApresChaptaInferieurVolumeAvantChapta = "GestionCom.Stock.SaisieChaptalisationForm.VolumeApresChaptaInferieurVolumeAvantChapta";

            /// <summary>
            /// "Le TAV avant chaptalisation est obligatoire"
            /// </summary>
            public static readonly string TAVAvantObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.TAVAvantObligatoire";

            /// <summary>
            /// "Le TAV après chaptalisation est obligatoire"
            /// </summary>
            public static readonly string TAVApresObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.TAVApresObligatoire";

            /// <summary>
            /// "Le TAV avant chaptalisation doit être entre les valeurs 0 et 20"
            /// </summary>
            public static readonly string TAVAvantHorsIntervalle = "GestionCom.Stock.SaisieChaptalisationForm.TAVAvantHorsIntervalle";

            /// <summary>
            /// "Le TAV après chaptalisation doit être entre les valeurs 0 et 20"
            /// </summary>
            public static readonly string TAVApresHorsIntervalle = "GestionCom.Stock.SaisieChaptalisationForm.TAVApresHorsIntervalle";

            /// <summary>
            /// "Le vin manipulé est obligatoire"
            /// </summary>
            public static readonly string ProduitManipuleObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.ProduitManipuleObligatoire";

            /// <summary>
            /// "L'article produit est obligatoire"
            /// </summary>
            public static readonly string ArticleObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.ArticleObligatoire";
            
            /// <summary>
            /// "Le contenant avant chaptalisation est obligatoire"
            /// </summary>
            public static readonly string ContenantAvantChaptaObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.ContenantAvantChaptaObligatoire";

            /// <summary>
            /// "Le contenant après chaptalisation est obligatoire"
            /// </summary>
            public static readonly string ContenantApresChaptaObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.ContenantApresChaptaObligatoire";
            
            /// <summary>
            /// "Le vin alcoolisé concerné est obligatoire"
            /// </summary>
            public static readonly string VinAlcoolConcerneObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.VinAlcoolConcerneObligatoire";

            /// <summary>
            /// "Le volume avant chaptalisation est obligatoire"
            /// </summary>
            public static readonly string VolumeAvantChaptaObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.VolumeAvantChaptaObligatoire";

            /// <summary>
            /// "Le volume après chaptalisation est obligatoire"
            /// </summary>
            public static readonly string VolumeApresChaptaObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.VolumeApresChaptaObligatoire";
            
            /// <summary>
            /// "Le dépôt est obligatoire"
            /// </summary>
            public static readonly string DepotObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.DepotObligatoire";
            
            /// <summary>
            /// "Au moins une ligne est nécessaire"
            /// </summary>
            public static readonly string ListeChaptalisationDetailObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.ListeChaptalisationDetailObligatoire";
            
            /// <summary>
            /// "Le dépôt doit être associé à l'entreprise"
            /// </summary>
            public static readonly string AssociationDepotSocieteIncompatible = "GestionCom.Stock.SaisieChaptalisationForm.AssociationDepotSocieteIncompatible";

            /// <summary>
            /// "L'année est obligatoire"
            /// </summary>
            public static readonly string AnneeObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.AnneeObligatoire";
            
            /// <summary>
            /// "La quantité ne peut pas être supérieure à celle de la ligne correspondante du chapitre 3 du registre principal des cuves."
            /// </summary>
            public static readonly string QteDifferenteReferentiel = "GestionCom.Stock.SaisieChaptalisationForm.QteDifferenteReferentiel";

            /// <summary>
            /// "L'heure est obligatoire"
            /// </summary>
            public static readonly string HeureObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.HeureObligatoire";
            
            /// <summary>
            /// "Le volume généré par fonte de sucre est obligatoire"
            /// </summary>
            public static readonly string VolumeGenereFonteSucreObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.VolumeGenereFonteSucreObligatoire";

            /// <summary>
            /// "Le quantitative en sucre (kg/hl) est obligatoire"
            /// </summary>
            public static readonly string TeneurEnSucreObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.TeneurEnSucreObligatoire";

             /// <summary>
            /// "Le quantitative en sucre (kg/hl) doit être différente de zéro"
            /// </summary>
            public static readonly string TeneurEnSucreDifferenteDeZero = "GestionCom.Stock.SaisieChaptalisationForm.TeneurEnSucreDifferenteDeZero";

            /// <summary>
            /// "Le volume généré par fonte de sucre doit être différent de zéro"
            /// </summary>
            public static readonly string VolumeGenereFonteSucreDifferentDeZero = "GestionCom.Stock.SaisieChaptalisationForm.VolumeGenereFonteSucreDifferentDeZero";

            /// <summary>
            /// "La date de début du produit de référence est incorrecte"
            /// </summary>
            public static readonly string DateProduitReferenceIncorrecteDateDebut = "GestionCom.Stock.SaisieChaptalisationForm.DateProduitReferenceIncorrecteDateDebut";

            /// <summary>
            /// "La date de fin du produit de référence est incorrecte"
            /// </summary>
            public static readonly string DateProduitReferenceIncorrecteDateFin = "GestionCom.Stock.SaisieChaptalisationForm.DateProduitReferenceIncorrecteDateFin";
            
            /// <summary>
            /// "Vous devez choisir un lot pour le produit ''{0}''"
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.LotObligatoire";

            /// <summary>
            /// "Vous devez saisir un millésime pour la chaptalisation car le produit ''{0}'' est millésimé"
            /// </summary>
            public static readonly string MillesimeObligatoire = "GestionCom.Stock.SaisieChaptalisationForm.MillesimeObligatoire";
        }

        #endregion

        #region AchatSucre
        /// <summary>
        /// Classe qui regroupe les erreurs de la saisie des achats de sucre
        /// </summary>
        public static class AchatSucre
        {
            /// <summary>
            /// "Les quantités doivent être positives"
            /// </summary>
            public static readonly string QtNegativeOuZero = "GestionCom.Stock.Erreur.AchatSucre.QtNegativeOuZero";
        }
        #endregion // AchatSucre

        #region Stock

        /// <summary>
        /// Keys for general stock checks and volume conversions, under the prefix
        /// "GestionCom.Stock.Erreur.Stock.". Several of the texts shown in the summaries take
        /// placeholders. DoublonStock takes three values ({0} lot, {1} dépôt, {2} emplacement) and
        /// FinRecalculStock takes one. A caller must pass them in that order, or the formatted
        /// message will mix them up or throw a FormatException. ConvVolumeCondiZero and
        /// ConvVolumeEmbalZero stand for a conversion value of zero, which has to be rejected
        /// before it is used as a divisor or factor.
        /// </summary>
        public static class Stock
        {
            /// <summary>
            /// "La quantité est inconnue"
            /// </summary>
            public static readonly string QtInconnue = "GestionCom.Stock.Erreur.Stock.QtInconnue";

            /// <summary>
            /// "Il n'existe pas de valeur pour la conversion spécifique de conditionnement"
            /// </summary>
            public static readonly string ConvVolumeCondiInconnu = "GestionCom.Stock.Erreur.Stock.ConvVolumeCondiInconnu";

            /// <summary>
            /// "Il n'existe pas de valeur pour la conversion spécifique d'emballage"
            /// </summary>
            public static readonly string ConvVolumeEmbalInconnu = "GestionCom.Stock.Erreur.Stock.ConvVolumeEmbalInconnu";

            /// <summary>
            /// "L'unité ne correspond pas à l'un des litres, centilitre, hectolitre, fût 225L ou fût 228L"
            /// </summary>
            public static readonly string ConvVolumeUniteNonPrevue = "GestionCom.Stock.Erreur.Stock.ConvVolumeUniteNonPrevue";

            /// <summary>
            /// "La valeur de la conversion spécifique de conditionnement ne doit pas être égale à zéro"
            /// </summary>
            public static readonly string ConvVolumeCondiZero = "GestionCom.Stock.Erreur.Stock.ConvVolumeCondiZero";

            /// <summary>
            /// "La valeur de la conversion spécifique d'emballage ne doit pas être égale à zéro"
            /// </summary>
            public static readonly string ConvVolumeEmbalZero = "GestionCom.Stock.Erreur.Stock.ConvVolumeEmbalZero";

            /// <summary>
            /// "Le produit ne possède pas de stock, il faut créer un stock pour le produit"
            /// </summary>
            public static readonly string ProduitSansStock = "GestionCom.Stock.Erreur.Stock.ProduitSansStock";

            /// <summary>
            /// La quantité en sortie est supérieure à la quantité en stock. Impossible d'enregistrer la valeur.
            /// </summary>
            public static readonly string QuantiteSuperieurStock = "GestionCom.Stock.Erreur.Stock.QuantiteSuperieurStock";

            /// <summary>
            /// "Le volume à sortir est supérieur à la quantité en stock"
            /// </summary>
            public static readonly string VolumeSuperieurStock = "GestionCom.Stock.Erreur.Stock.VolumeSuperieurStock";

            /// <summary>
            /// "Vous avez atteint le seuil limite, il faudra bientot recommander le produit"
            /// </summary>
            public static readonly string SeuilAlerteAtteint = "GestionCom.Stock.Erreur.Stock.SeuilAlerteAtteint";

            /// <summary>
            /// "Vous avez depassé le seuil d'alerte, il faut recommander le produit"
            /// </summary>
            public static readonly string SeuilAlerteDepasse = "GestionCom.Stock.Erreur.Stock.SeuilAlerteDepasse";

            /// <summary>
            /// "Le degré d'alcool est obligatoire"
            /// </summary>
            public static readonly string DegreObligatoire = "GestionCom.Stock.Erreur.Stock.DegreObligatoire";

            /// <summary>
            /// "Le stock existe doublons ! le lot : {0}, le dépôt : {1}, l'emplacemenyt : {2}"
            /// </summary>
            public static readonly string DoublonStock = "GestionCom.Stock.Erreur.Stock.DoublonStock";
            /// <summary>
            /// "Attention, toutes les sorties du système risquent d'être modifiées car vous avez lancé un recalcul des stocks. Êtes-vous certain de voul...
            /// </summary>
            public static readonly string DebutRecalculStock = "GestionCom.Stock.Erreur.Stock.DebutRecalculStock";
            /// <summary>
            /// "Le message est le suivant : {0}"
            /// </summary>
            public static readonly string FinRecalculStock = "GestionCom.Stock.Erreur.Stock.FinRecalculStock";
            /// <summary>
            /// "Le volume doit être supérieur à 0 ."
            /// </summary>
            public static readonly string VolumeObligatoire = "GestionCom.Stock.Erreur.Stock.VolumeObligatoire";
        }


        #endregion // Stock

        #region Reconditionnement

        /// <summary>
        /// Keys for repackaging (reconditionnement), under
        /// "GestionCom.Stock.Erreur.Reconditionnement.". MillesimesDifferents, CuveesDifferentes,
        /// ConditionnementsIdentiques and AlcoolInterdit are worded as warnings ("Attention"). The
        /// others describe rejected input, such as a zero or negative quantity or a missing family
        /// or packaging.
        /// </summary>
        public static class Reconditionnement
        {
            /// <summary>
            /// "La quantité doit être supérieure à zéro"
            /// </summary>
            public static readonly string QtNegativeOuZero = "GestionCom.Stock.Erreur.Reconditionnement.QtNegativeOuZero";

            /// <summary>
            /// "L'opération obtenue est impossible : la quantité créée devient négative"
            /// </summary>
            public static readonly string QteReelleInferieureQteTheorique = "GestionCom.Stock.Erreur.Reconditionnement.QteReelleInferieureQteTheorique";

            /// <summary>
            /// "Les familles de produits doivent être identiques"
            /// </summary>
            public static readonly string FamillesDifferentes = "GestionCom.Stock.Erreur.Reconditionnement.FamillesDifferentes";

            /// <summary>
            /// "Attention le millésime de la ligne de début et fin ne sont pas identiques."
            /// </summary>
            public static readonly string MillesimesDifferents = "GestionCom.Stock.Erreur.Reconditionnement.MillesimesDifferents";

            /// <summary>
            /// "Attention les cuvées ne sont pas identiques."
            /// </summary>
            public static readonly string CuveesDifferentes = "GestionCom.Stock.Erreur.Reconditionnement.CuveesDifferentes";

            /// <summary>
            /// "La Famille de produits est absente"
            /// </summary>
            public static readonly string FamilleAbsente = "GestionCom.Stock.Erreur.Reconditionnement.FamilleAbsente";

            /// <summary>
            /// "Le conditionnement est absent"
            /// </summary>
            public static readonly string ConditionnementAbsent = "GestionCom.Stock.Erreur.Reconditionnement.ConditionnementAbsent";

            /// <summary>
            /// "Attention le conditionnement de la ligne de début et fin ne sont pas identiques."
            /// </summary>
            public static readonly string ConditionnementsIdentiques = "GestionCom.Stock.Erreur.Reconditionnement.ConditionnementsIdentiques";

            /// <summary>
            /// "Le conditionnement doit permettre une double prise en compte"
            /// </summary>
            public static readonly string ConditionnementPasLoge = "GestionCom.Stock.Erreur.Reconditionnement.ConditionnementPasLoge";

            /// <summary>
            /// "Les produits non soumis au droit suspendu ne doivent pas être, par défaut, acquittés"
            /// </summary>
            public static readonly string DetentionNeDoitPasEtreAcquitte = "GestionCom.Stock.Erreur.Reconditionnement.DetentionNeDoitPasEtreAcquitte";

            /// <summary>					
            /// "Les produit saisis en champagne sous condition douane, en cave ou sous formalité doivent disposer d'un registre cave."					
            /// </summary>					
            public static readonly string SaisieInterditeChampagneSansRegistreCave = "GestionCom.Stock.Erreur.Reconditionnement.SaisieInterditeChampagneSansRegistreCave";
            
            /// <summary>
            /// "Attention l'alcool titré ne doit pas être saisi dans un reconditionnement."
            /// </summary>
            public static readonly string AlcoolInterdit = "GestionCom.Stock.Erreur.Reconditionnement.AlcoolInterdit";


        }

        #endregion
    }
}
