namespace Lanlavik.GC.ComptaMat
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data;

    /// <summary>
    /// Classe définisant les clés d'erreurs de Gestion Comptabilité matière
    /// <remarks>
    /// Une clé d'erreur est composée de la valeur de Base et du numéro de l'erreur.
    /// Les numéros d'erreurs sont attribués par tranche de 40 pour chaque fonctionnalité (authentification, base commune etc )
    /// Afin de permettre à l'Exploitation de s'y retrouver plus facilement il est demandé de bien vouloir classer les erreurs par ordre alphabetique
    /// </remarks>
    /// </summary>
    public class BusinessErrorKindsComptaMat : BusinessErrorKinds
    {
        /// <summary>
        /// BASE Erreur de ComptaMat, maintenant hors GC
        /// </summary>
        private const int ComptaMatErreurBase = 2000;

        /// <summary>
        /// 40 erreurs maxi par plage d'erreurs
        /// </summary>
        private const int MaxErreurParPlage = 40;

        /// <summary>
        /// Initializes a new instance of the BusinessErrorKindsComptaMat class.
        /// Constructeur par défaut
        /// </summary>
        public BusinessErrorKindsComptaMat()
        {
        }

        #region Bases pour chaque fonctionalité
        /// <summary>
        /// Erreurs communes
        /// </summary>
        private static readonly int ErreursCommunesBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ComptaMatErreurBase, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Vin Alcool
        /// </summary>
        private static readonly int VinAlcBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursCommunesBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Vin Alcool Obligatoire
        /// </summary>
        private static readonly int VinAlcObligatoireBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, VinAlcBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Droit Taxe Douane
        /// </summary>
        private static readonly int DroitTaxeDouaneBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, VinAlcObligatoireBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Catégorie Produit Imposable
        /// </summary>
        private static readonly int CategPdtImposableBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DroitTaxeDouaneBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Millesime
        /// </summary>
        private static readonly int MillesimeBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CategPdtImposableBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Compte Age
        /// </summary>
        private static readonly int CompteAgeBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, MillesimeBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Droit Taxe Douane Type
        /// </summary>
        private static readonly int DroitTaxeDouaneTypeBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CompteAgeBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Etat Fiscal Loge
        /// </summary>
        private static readonly int EtatFiscalLogeBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DroitTaxeDouaneTypeBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Détention Droit
        /// </summary>
        private static readonly int DetentionDroitBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EtatFiscalLogeBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Entrepôt Fiscal
        /// </summary>
        private static readonly int EntrFiscBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DetentionDroitBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Paramétrage region
        /// </summary>
        private static readonly int ParamRegionBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EntrFiscBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs gestion campagne
        /// </summary>
        private static readonly int CampagneBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ParamRegionBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs impression DRM
        /// </summary>
        private static readonly int ImpressionDRMBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CampagneBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Mvt ComptaMat
        /// </summary>
        private static readonly int MvtComptaMatBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ImpressionDRMBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs DRM liquidation
        /// </summary>
        private static readonly int DRMLiquidationBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, MvtComptaMatBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs cuve
        /// </summary>
        private static readonly int CuveBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DRMLiquidationBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs DRM
        /// </summary>
        private static readonly int DRMBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CuveBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs DrmObservationsBase
        /// </summary>
        private static readonly int DrmObservationsBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DRMBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs EditionRegistre
        /// </summary>
        private static readonly int EditionRegistreBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DrmObservationsBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Mvt ComptaMat Détail
        /// </summary>
        private static readonly int MvtComptaMatDetailBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EditionRegistreBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs ParamDomaine
        /// </summary>
        private static readonly int ParamDomaineBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, MvtComptaMatDetailBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Export EDI Beaujolais
        /// </summary>
        public static readonly int ExportEDIBeaujolaisBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ParamDomaineBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs Impression Stock
        /// </summary>
        public static readonly int ImpressionStockBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ExportEDIBeaujolaisBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs DRM Dématérialisée
        /// </summary>
        public static readonly int DRMDematerialiseeBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ImpressionStockBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        /// <summary>
        /// Erreurs DRM Dématérialisée Champagne
        /// </summary>
        public static readonly int DRMDematerialiseeChampagneBase = GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, DRMDematerialiseeBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        #endregion

        /// <summary>
        /// Clés d'erreur communes
        /// </summary>
        public static class ErreursCommunes
        {
            /// <summary>
            /// La campagne Compta matière est hors campagne en cours sur l'entrepôt en cours.
            /// </summary>
            public static readonly int HorsCampagneEnCours = GetNewId(ErreursCommunesBase, 1);
        }

        /// <summary>
        /// Clés d'erreur du paramétrage région
        /// </summary>
        public static class ParamRegion
        {
            /// <summary>
            /// La région interdit ce contexte paie en appointement
            /// </summary>
            public static readonly int ContextePaieAppoInterdit = GetNewId(ParamRegionBase, 1);

            /// <summary>
            /// Le paramétrage régionnal n'a pas été trouvé
            /// </summary>
            public static readonly int ParamRegionNonTrouve = GetNewId(ParamRegionBase, 2);

            /// <summary>
            /// Le taux valorisation stock est négatif
            /// </summary>
            public static readonly int TauxNegatif = GetNewId(ParamRegionBase, 3);

            /// <summary>
            /// Modification impossible car utilisée en mode 'caps'
            /// </summary>
            public static readonly int ModificationImpossibleModePaieCaps = GetNewId(ParamRegionBase, 4);

            /// <summary>
            /// Abandon de l'enregistrement pour cause d'erreurs bloquantes
            /// </summary>
            public static readonly int AbandonEnregistrement = GetNewId(ParamRegionBase, 5);

            /// <summary>
            /// Forme exemplaire papier obligatoire
            /// </summary>
            public static readonly int FormeExemplairePapierObligatoire = GetNewId(ParamRegionBase, 6);

            /// <summary>
            /// Forme portail obligatoire
            /// </summary>
            public static readonly int PortailObligatoire = GetNewId(ParamRegionBase, 7);

            /// <summary>
            /// Forme déclaration obligatoire
            /// </summary>
            public static readonly int FormDeclObligatoire = GetNewId(ParamRegionBase, 8);

            /// <summary>
            /// Forme déclaration douane obligatoire
            /// </summary>
            public static readonly int FormDeclDouaneObligatoire = GetNewId(ParamRegionBase, 9);

            /// <summary>
            /// Adresse du portail obligatoire lors de l'utilisation de l'option dématérialisation
            /// </summary>
            public static readonly int AdressePortailObligatoire = GetNewId(ParamRegionBase, 10);

            /// <summary>
            /// Données obligatoires dématérialisation non renseignées
            /// </summary>
            public static readonly int DonneesObligatoireDematNonRenseignees = GetNewId(ParamRegionBase, 11);

            /// <summary>
            /// Désactivation dématérialisation impossible, bouton catégoire inactif
            /// </summary>
            public static readonly int DematerialisationImpossible = GetNewId(ParamRegionBase, 12);

            /// <summary>
            /// la forme de déclaration douane et/ou interne est obligatoire
            /// </summary>
            public static readonly int FormDeclOuDouaneObligatoire = GetNewId(ParamRegionBase, 13);

            /// <summary>
            /// Erreur lecture base cocktail pour obtenir le numéro d'accise en fonction des deux premier chiffres
            /// </summary>
            public static readonly int NumeroAcciseInvalide = GetNewId(ParamRegionBase, 14);

            /// <summary>
            /// La siaison dans la base entité livreur ne convient pas avec libellé PRD du catalogue de produit
            /// </summary>
            public static readonly int LibelleFiscalIncompatible = GetNewId(ParamRegionBase, 15);

            /// <summary>
            /// dans le cas d'une activation dématérialisation manque de données pour régul durant phase inventaire manuel
            /// </summary>
            public static readonly int ManqueInventairePourDematAlcool = GetNewId(ParamRegionBase, 16);

            /// <summary>
            /// Mouvements non isolés pour le régul en phase inventaire manuel avec passage en mode dématérialisation manuel
            /// </summary>
            public static readonly int MvtRegulPasIsole = GetNewId(ParamRegionBase, 17);

            /// <summary>
            /// Région Centre non traitée car douane et DRM ne sont pas encore sortis.
            /// </summary>
            public static readonly int RegionCentreDisponible = GetNewId(ParamRegionBase, 18);

            /// <summary>
            /// Un inventaire Douane existe. Impossible de désactiver la dématerialisation
            /// </summary>
            public static readonly int DesactivationDematImpossibleInvDouane = GetNewId(ParamRegionBase, 19);

            /// <summary>
            /// Un DRM clôturée existe. Impossible de désactiver la dématerialisation
            /// </summary>
            public static readonly int DesactivationDematImpossibleDRMCloture = GetNewId(ParamRegionBase, 20);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class VinAlc
        {
            /// <summary>
            /// Compta Matière est incompatible avec les Vins et Alcool dont il fait référence.
            /// </summary>
            public static readonly int VinAlcNonCompatible = GetNewId(VinAlcBase, 1);

            /// <summary>
            /// Le champs Jour Mois ne correspond pas à la bonne syntaxe.
            /// </summary>
            public static readonly int JourMoisIncorrect = GetNewId(VinAlcBase, 2);

            /// <summary>
            /// Les Vins et Alcools fait par Compta Matière ne se trouve pas dans la liste des Vins et Alcool.
            /// </summary>
            public static readonly int VinAlcInexistant = GetNewId(VinAlcBase, 3);

            /// <summary>
            /// Le champs jour doit se trouver entre 1 et 31.
            /// </summary>
            public static readonly int JourEntre1Et31 = GetNewId(VinAlcBase, 4);

            /// <summary>
            /// Le champs mois doit se trouver entre 1 et 12.
            /// </summary>
            public static readonly int MoisEntre1Et31 = GetNewId(VinAlcBase, 5);

            /// <summary>
            /// Le taux de perte n'est pas correct. Il doit se trouver entre 0 et 100.
            /// </summary>
            public static readonly int TauxPerteDAIIncorrect = GetNewId(VinAlcBase, 6);

            /// <summary>
            /// Modification impossible , la boisson existe déjà en magasin / stock.
            /// </summary>
            public static readonly int ModificationImpossible = GetNewId(VinAlcBase, 7);

            /// <summary>
            /// Modification non effective , la taxe est déjà inclue / indiquée sur des factures.
            /// </summary>
            public static readonly int ModificationNonEffectiveTaxe = GetNewId(VinAlcBase, 8);

            /// <summary>
            /// Modification de l'article impossible , une capsule est déjà associée et un mouvement (cpt ar ou caps) existe.
            /// </summary>
            public static readonly int ModifImpossibleArticCapsuleCptAr = GetNewId(VinAlcBase, 9);

            /// <summary>
            /// Incompatibilité de traitement. Type vin/alc <> 049 ou 207
            /// Le column NUM_CAPS est !=0. les 2 traitements sont incompatibles
            /// </summary>
            public static readonly int PaiementMiseBtIncompatibleSansCapsule = GetNewId(VinAlcBase, 10);

            /// <summary>
            /// Incompatibilité de traitement avec le type Vin/Alcool
            /// Le type du vin doit être 049 ou 207
            /// </summary>
            public static readonly int PaiementMiseBtIncompatibleTypeVinAlc = GetNewId(VinAlcBase, 11);

            /// <summary>
            /// Le produit existe deja à un des couples undiquant la période de producction de l'entrepot fiscal
            /// </summary>
            public static readonly int DtFinProductionDoubblonEntrFisc = GetNewId(VinAlcBase, 12);

            /// <summary>
            /// Degré des articles à zéro.
            /// </summary>
            public static readonly int DegreArticlesIncorrectPourLibelleFiscal = GetNewId(VinAlcBase, 13);

            /// <summary>
            /// Si libellé fiscal est PNO, le degré Alcool de aux articles en stock doit être à zéro.
            /// </summary>
            public static readonly int DegreArticlesIncorrectPourLibelleFiscalIntervalle = GetNewId(VinAlcBase, 14);

            /// <summary>
            /// Le degré des articles ne correspond pas avec ce libellé fiscal.
            /// </summary>
            public static readonly int DegreArticleFiscalIncorrect = GetNewId(VinAlcBase, 15);

            /// <summary>
            /// Le code produit INAO n'existe plus, il doit être désassocié pour pouvoir enregistrer le contenu de l'onglet dans le Produit.
            /// </summary>
            public static readonly int AvertissementCodeINAO = GetNewId(VinAlcBase, 16);

            /// <summary>
            /// Le libellé fiscal sélectionné n'est pas autorisé avec un produit Oenologique.
            /// </summary>
            public static readonly int LibelleFiscalNonAutorise = GetNewId(VinAlcBase, 17);

            /// <summary>
            /// Le code INAO est un code périmé qui n'est apparemment pas dans la liste des BUS_ID des fichiers de référence. Il est supprimé.
            /// </summary>
            public static readonly int CodeINAOSupprime = GetNewId(VinAlcBase, 18);

            /// <summary>
            /// Association impossible, le code INAO du produit est associé à un code interpro, le libellé fiscal devra être 'W pour Wine.
            /// </summary>
            public static readonly int AssociationImpossibleCodeInterproLibFiscal = GetNewId(VinAlcBase, 19);

            /// <summary>
            /// Achat impossible, le produit est présent en stock fmt.
            /// </summary>
            public static readonly int PresenceEnStockFmt = GetNewId(VinAlcBase, 20);

            /// <summary>
            /// Achat impossible, présence d'un mouvement physique non clos pour le produit.
            /// </summary>
            public static readonly int PresenceMouvementPhysiqueNonClos = GetNewId(VinAlcBase, 21);

            /// <summary>
            /// Couleur du Vin alcool incompatible avec une appellation puisque la couleur du vin est indéfinie.
            /// </summary>
            public static readonly int CouleurIncompatible = GetNewId(VinAlcBase, 22);

            /// <summary>
            /// Association impossible, un code INAO et un code interpro ne peuvent pas être utilisés sur la fiche.
            /// </summary>
            public static readonly int CodeINAOCodeInterproSimultaneImpossible = GetNewId(VinAlcBase, 23);

            /// <summary>
            /// Qualité incompatible avec l'appellation.
            /// </summary>
            public static readonly int QualiteIncompatibleAvecAppellation = GetNewId(VinAlcBase, 24);

            /// <summary>
            /// Type famille incompatible avec l'appellation.
            /// </summary>
            public static readonly int TypeFamilleIncompatibleAvecAppellation = GetNewId(VinAlcBase, 25);

            /// <summary>
            /// Couleur incompatible avec l'appellation.
            /// </summary>
            public static readonly int CouleurIncompatibleAvecAppellation = GetNewId(VinAlcBase, 26);

            /// <summary>
            /// La gestion de l'état fiscal loge n'est pas possible pour le produit : présence du produit dans le loge.
            /// </summary>
            public static readonly int PresenceProduitLoge = GetNewId(VinAlcBase, 27);

            /// <summary>
            /// La gestion des lots en mode automatique n'est pas autoristée pour ce produit.
            /// </summary>
            public static readonly int GestionStockLotsAutomatiqueInterdite = GetNewId(VinAlcBase, 28);

            /// <summary>
            /// Un produit de famille réserve doit possèder un millésime.
            /// </summary>
            public static readonly int FamilleReserveDoitEtreMillesimee = GetNewId(VinAlcBase, 29);

            /// <summary>
            /// Un produit de type famille "CHPG" ou "ELTL" ne peut pas concerné un vrac.
            /// </summary>
            public static readonly int ChampagneVracInterdit = GetNewId(VinAlcBase, 30);

            /// <summary>
            /// Le nombre de mois de commercialisation N ou N+1 sera obligatoire si option à N ou N+1 sont sélectionnées.
            /// Attention à l'option "La boisson ne peut ètre manipulée avant son acquittement" : 
            /// ce paramétrage n'est autorisé que lorsque l'Option "A utiliser sans capsule" est sélectionnée.
            /// </summary>
            public static readonly int ChampagneNbMoisCommercialisationNObligatoire = GetNewId(VinAlcBase, 31);

            /// <summary>
            /// Liberation N =1 impossible si option 'La boisson ne peut ètre manipulée avant son acquittement' n'est pasé à false et l'option "A utiliser sans capsule" est N=0.
            /// </summary>
            public static readonly int UniquementAcquitteIncompatibleSansCapsule = GetNewId(VinAlcBase, 32);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class VinAlcObligatoire
        {
            /// <summary>
            /// La couleur doit être renseignée.
            /// </summary>
            public static readonly int CouleurObligatoire = GetNewId(VinAlcObligatoireBase, 1);

            /// <summary>
            /// Le type du Vin Alcool doit être renseigné.
            /// </summary>
            public static readonly int TypeVinAlcObligatoire = GetNewId(VinAlcObligatoireBase, 2);

            /// <summary>
            /// La qualité de L'Alcool doit être renseignée.
            /// </summary>
            public static readonly int QualiteAlcObligatoire = GetNewId(VinAlcObligatoireBase, 3);

            /// <summary>
            /// La date de libération doit être renseignée
            /// </summary>
            public static readonly int DateLiberationObligatoire = GetNewId(VinAlcObligatoireBase, 4);

            /// <summary>
            /// Cépage doit être renseignée.
            /// </summary>
            public static readonly int CepageObligatoire = GetNewId(VinAlcObligatoireBase, 5);

            /// <summary>
            /// Une dénomination INAO doit être sélectionnée.
            /// </summary>
            public static readonly int DenominationINAOObligatoire = GetNewId(VinAlcObligatoireBase, 6);

            /// <summary>
            /// Un produit OENO doit être sélectionné.
            /// </summary>
            public static readonly int ProduitINAOObligatoire = GetNewId(VinAlcObligatoireBase, 7);

            /// <summary>
            /// La date de fin de production sur la zone entrepôt fiscal est obligatoire lorsque la case shb est cochée.
            /// </summary>
            public static readonly int DtFinProductionEntrFiscObligatoire = GetNewId(VinAlcObligatoireBase, 8);

            /// <summary>
            /// Le libellé Fiscal doit être renseigné.
            /// </summary>
            public static readonly int LibelleFiscalObligatoire = GetNewId(VinAlcObligatoireBase, 9);

            /// <summary>
            /// Le code produit INAO doit être renseigné.
            /// </summary>
            public static readonly int CodeINAOObligatoire = GetNewId(VinAlcObligatoireBase, 10);

            /// <summary>
            /// Le code produit Interpro doit être renseigné.
            /// </summary>
            public static readonly int CodeINAOCodeInterprofObligatoire = GetNewId(VinAlcObligatoireBase, 11);

            /// <summary>
            /// Le détail du stock doit être renseigné si on utilise le scrip luxmul.
            /// </summary>
            public static readonly int DetailStockLotsObligatoire = GetNewId(VinAlcObligatoireBase, 12);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class DroitTaxeDouane
        {
            /// <summary>
            /// Le droit / taxe sélectionné.... est supprimé .
            /// </summary>
            public static readonly int DroitTaxeSupprime = GetNewId(DroitTaxeDouaneBase, 1);

            /// <summary>
            /// Le couple Catégorie - Droit / taxe sélectionné.... existe déjà.
            /// </summary>
            public static readonly int CategTypeDejaExistant = GetNewId(DroitTaxeDouaneBase, 2);

            /// <summary>
            /// Suppression impossible vin alc.
            /// </summary>
            public static readonly int SupprImpossibleVinAlc = GetNewId(DroitTaxeDouaneBase, 3);

            /// <summary>
            /// Montant doit Être > 0.
            /// </summary>
            public static readonly int MontantInferieurZero = GetNewId(DroitTaxeDouaneBase, 4);

            /// <summary>
            /// La base de calcul est incomplète.
            /// </summary>
            public static readonly int BaseCalculObligatoire = GetNewId(DroitTaxeDouaneBase, 5);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class CategPdtImposable
        {
            /// <summary>
            /// Le vin alcool appartient à catégorie non imposable
            /// </summary>
            public static readonly int CategPdtImposableObligatoire = GetNewId(CategPdtImposableBase, 1);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class Millesime
        {
            /// <summary>
            /// Le millésime doit être renseigné.
            /// </summary>
            public static readonly int MillesimeObligatoire = GetNewId(MillesimeBase, 1);

            /// <summary>
            /// Le millésime n'existe pas dans les référentiels.
            /// </summary>
            public static readonly int MillesimeInexistant = GetNewId(MillesimeBase, 2);

            /// <summary>
            /// Millesime mouvementé en comptabilité matière.
            /// </summary>
            public static readonly int MillesimeMouvementeEnComptaMatiere = GetNewId(MillesimeBase, 3);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class CompteAge
        {
            /// <summary>
            /// Le compte d'âge n'existe pas dans les référentiels.
            /// </summary>
            public static readonly int CompteAgeInexistant = GetNewId(CompteAgeBase, 1);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class DroitTaxeDouaneType
        {
            /// <summary>
            /// Le type de droit / taxe douane doit être renseigné.
            /// </summary>
            public static readonly int DroitTaxeDouaneTypeObligatoire = GetNewId(DroitTaxeDouaneTypeBase, 1);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class EtatFiscalLoge
        {
            /// <summary>
            /// Le lieu de circulation loge doit être renseigné.
            /// </summary>
            public static readonly int EtatFiscalLogeObligatoire = GetNewId(EtatFiscalLogeBase, 1);

            /// <summary>
            /// Le lieu de circulation loge sélectionné n'existe pas.
            /// </summary>
            public static readonly int EtatFiscalLogeInexistant = GetNewId(EtatFiscalLogeBase, 2);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class DetentionDroit
        {
            /// <summary>
            /// Le type de détention droit doit être renseigné.
            /// </summary>
            public static readonly int DetentionDroitObligatoire = GetNewId(DetentionDroitBase, 1);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class EntrFisc
        {
            /// <summary>
            /// Le code N° SIRET existe déjà sur une autre société livreur
            /// </summary>
            public static readonly int EntrFiscAssocieSocieteDepot = GetNewId(EntrFiscBase, 1);

            /// <summary>
            /// Le code N° Accise existe déjà sur une autre société livreur
            /// </summary>
            public static readonly int EntrFiscNrAcciseExisteDeja = GetNewId(EntrFiscBase, 2);

            /// <summary>
            /// L'entité livreur n'existe pas dans les référentiels
            /// </summary>
            public static readonly int EntrFiscInexistant = GetNewId(EntrFiscBase, 3);

            /// <summary>
            /// Le numéro de caution est incorrect (doit avoir 9 caractères)
            /// </summary>
            public static readonly int NumeroCautionNonRenseigne = GetNewId(EntrFiscBase, 4);

            /// <summary>
            /// La raison sociale caution doit ètre renseignée.
            /// </summary>
            public static readonly int RaisonSocialeCautionNonRenseignee = GetNewId(EntrFiscBase, 5);

            /// <summary>
            /// Impossible de modifier le type en cours de traitement et avec DRM existante
            /// </summary>
            public static readonly int StatutDeclarantNonModifiable = GetNewId(EntrFiscBase, 6);

            /// <summary>
            /// Modification impossible car utilisée en mode 'caps'
            /// </summary>
            public static readonly int ModificationImpossibleUtilisationCaps = GetNewId(EntrFiscBase, 7);

            /// <summary>
            /// Seul un statut négociant-banac peut être sélectionné
            /// </summary>
            public static readonly int StatutDeclarantNonRecoltantInterdit = GetNewId(EntrFiscBase, 8);

            /// <summary>
            /// Le mois de début de campagne est obligatoire
            /// </summary>
            public static readonly int MoisDebutCampagneObligatoire = GetNewId(EntrFiscBase, 9);

            /// <summary>
            /// La correspondance n° Iiee / fiche caution livreur externe ne convient pas
            /// </summary>
            public static readonly int CorrespondanceIIEE = GetNewId(EntrFiscBase, 10);

            /// <summary>
            /// L'entité déclarante n'est associé à aucun E.F.R
            /// </summary>
            public static readonly int AucunDepotAssocie = GetNewId(EntrFiscBase, 11);

            /// <summary>
            /// Seul un statut recoltant, est autorisé en mode RCA
            /// </summary>
            public static readonly int SeulUnStatutRecoltantEstAutoriseEnRCA = GetNewId(EntrFiscBase, 12);
        }

        /// <summary>
        /// Clés d'erreur de Compta Matière
        /// </summary>
        public static class Campagne
        {
            /// <summary>
            /// La campagne compta matière n'est pas ouverte.
            /// </summary>
            public static readonly int CampagneNonOuverte = GetNewId(CampagneBase, 1);

            /// <summary>
            /// La campagne compta matière est déjà clôturée.
            /// </summary>
            public static readonly int CampagneCloturee = GetNewId(CampagneBase, 2);

            /// <summary>
            /// Une campagne est déjà réellement ouverte sur l'entrepot fiscal. Il est impossible d'ouvrir la nouvelle campagne.
            /// </summary>
            public static readonly int LimiteCampagneOuverte = GetNewId(CampagneBase, 3);

            /// <summary>
            /// La campagne ne peut pas être ouverte pour cause d'erreurs bloquantes.
            /// </summary>
            public static readonly int OuvertureCampagneImpossible = GetNewId(CampagneBase, 4);

            /// <summary>
            /// Le mois est clôturé dans la campagne.
            /// </summary>
            public static readonly int MoisCloture = GetNewId(CampagneBase, 5);

            /// <summary>
            /// Vous saissisez un mvt sur un mois qui n'est pas encore ouvert en comptabilité matière.
            /// </summary>
            public static readonly int HorsCampagne = GetNewId(CampagneBase, 6);

            /// <summary>
            /// La campagne n'existe pas.
            /// </summary>
            public static readonly int CampagneInexistante = GetNewId(CampagneBase, 7);

            /// <summary>
            /// L'exercice renseigné n'existe pas dans les référentiels.
            /// </summary>
            public static readonly int ExerciceInexistant = GetNewId(CampagneBase, 8);

            /// <summary>
            /// il est impossible de recalculer les chevauchements des campagnes : 
            /// Déclaration régulière non créée pour cet exercice N : ________   (N + 1) : _______
            /// siret du déclarant : __  cvi __________. Mise à jour stoppé. Créez toutes les DRM.
            /// </summary>
            public static readonly int RecalculChevauchementCampagne = GetNewId(CampagneBase, 9);

            /// <summary>
            /// L'exercice N renseigné ne comporte pas 12 mois.
            /// </summary>
            public static readonly int RecalculExerciceNon12Mois = GetNewId(CampagneBase, 10);

            /// <summary>
            /// Veuillez sélectionner une période pour une seule campagne RCA
            /// Type d'intervalle : Mois
            /// </summary>
            public static readonly int PeriodeSurPlusieursCampagnes = GetNewId(CampagneBase, 11);
        }

        /// <summary>
        /// Clés d'erreur de l'impersion de la DRM
        /// </summary>
        public static class ImpressionDRM
        {
            /// <summary>
            /// La date de fin doit être dans le mois par déclaration.
            /// </summary>
            public static readonly int DtFinHorsMoisDeclaration = GetNewId(ImpressionDRMBase, 1);

            /// <summary>
            /// l'écriture par détail pour le mois d'impression a été modifiée après une clôture mensuelle
            /// </summary>
            public static readonly int EcritureClotureModifiee = GetNewId(ImpressionDRMBase, 2);

            /// <summary>
            /// La base de références pour le calcul de la  TAXE VIN n'est pas renseignée
            /// </summary>
            public static readonly int BaseTaxeNonGeree = GetNewId(ImpressionDRMBase, 3);

            /// <summary>
            /// plusiers impressions DRM ou L'impression du registre entrée sortie est sélectionnée en même temps que la DRM
            /// </summary>
            public static readonly int ImpressionsIncompatibles = GetNewId(ImpressionDRMBase, 4);

            /// <summary>
            /// L'impression de l’inventaire dans le registre entrée sortie devrait normalement inclut la fin de campagne.
            /// Impossible d’enregistrer cette dernière ligne si une DRM est en cours de création (ou de modification)
            /// sur le mois suivant.
            /// </summary>
            public static readonly int RegistreInventaireFinCpgInclus = GetNewId(ImpressionDRMBase, 5);

            /// <summary>
            /// Le nombre de mouvement édité est trop important, veuillez utiliser l'intervalle de date.
            /// </summary>
            public static readonly int TropDeDonneesAImprimer = GetNewId(ImpressionDRMBase, 6);

            /// <summary>
            /// Il manque probablement des informations sur le dernier inventaire physique de fin de campagne des suspensions (inventaire capsule).
            /// </summary>
            public static readonly int ManqueInventaireFinCampagneSuspAcq = GetNewId(ImpressionDRMBase, 7);

            /// <summary>
            /// La base de références pour le calcul de la  TAXE SUCRE n'est pas renseignée
            /// </summary>
            public static readonly int BaseTaxeSucreNonGeree = GetNewId(ImpressionDRMBase, 8);

            /// <summary>
            /// Il manque probablement des informations dans le chemin de sauvegarde pour certaines tâches de l'impression.
            /// </summary>
            public static readonly int ManqueInfoCheminSauvegarde = GetNewId(ImpressionDRMBase, 9);

            /// <summary>
            /// Il manque probablement des informations dans la transaction du registre entrée sortie.
            /// </summary>
            public static readonly int ManqueInfoRegistre = GetNewId(ImpressionDRMBase, 10);

            /// <summary>
            /// Il manque probablement des informations des produits liés.
            /// </summary>
            public static readonly int ProduitConcerneSelectionne = GetNewId(ImpressionDRMBase, 11);

            /// <summary>
            /// La date de fin de la DRM ne peut pas se trouver en dehors de la période de déclaration
            /// </summary>
            public static readonly int DtFinHorsPeriodeDeclaration = GetNewId(ImpressionDRMBase, 12);

            /// <summary>
            /// La MEB doit être calculée avec le degré idéal lorsque qu'elle est un alcool fort
            /// </summary>
            public static readonly int EditionImpossibleMEBAlcoolFort = GetNewId(ImpressionDRMBase, 13);

            /// <summary>
            /// la derniére liquidation nasitive est datée postérieure au dernier mouvement de la DRM.
            /// Merci de passer par le registre pour enregistrer l’écriture de l’inventaire de fin de campagne,
            /// Et de recalculer les chevauchements de campagne pour mettre à jour la période suivante.
            /// </summary>
            public static readonly int ManqueInventaireFinCampagne = GetNewId(ImpressionDRMBase, 14);

            /// <summary>
            /// la dernière liquidation nasitive de CRD est datée postérieure au dernier mouvement de la DRM.
            /// Merci de passer par le registre pour enregistrer l’écriture de l’inventaire de fin de campagne,
            /// Et de recalculer les chevauchements de campagne pour mettre à jour la période suivante.
            /// </summary>
            public static readonly int ManqueInventaireFinCampagneCRD = GetNewId(ImpressionDRMBase, 15);
        }

        /// <summary>
        /// Les erreurs pour le mouvement compta matière
        /// </summary>
        public static class MvtComptaMat
        {
            /// <summary>
            /// dateMvt correspond à un mouvement pour une Campagne autre que la campagne de l'instance.
            /// La date doit correspondre à un mouvement de la période active en cours en gestion d'entrepots Fiscaux.
            /// </summary>
            public static readonly int EntrFiscCampagneDifferent = GetNewId(MvtComptaMatBase, 1);

            /// <summary>
            /// La Date du Mouvement du Vin Alcool doit être renseignée.
            /// </summary>
            public static readonly int DtObligatoire = GetNewId(MvtComptaMatBase, 2);

            /// <summary>
            /// La centilisation doit être renseignée.
            /// </summary>
            public static readonly int CentilisationObligatoire = GetNewId(MvtComptaMatBase, 3);

            /// <summary>
            /// La majorité des champs est obligatoire dans le cas d'un mouvement capsule.
            /// </summary>
            public static readonly int InfoCapsuleObligatoire = GetNewId(MvtComptaMatBase, 4);

            /// <summary>
            /// Les informations sur le Vin et/ou Alcool ou sur le produit associé ne sont pas correctement renseignées.
            /// </summary>
            public static readonly int VinAlcObligatoire = GetNewId(MvtComptaMatBase, 5);

            /// <summary>
            /// Un code produit est obligatoire dans le cas d'un mouvement vers / depuis le compte attente contre remboursement.
            /// </summary>
            public static readonly int ProduitDeriveObligatoire = GetNewId(MvtComptaMatBase, 6);

            /// <summary>
            /// Le volume à traiter doit être renseigné.
            /// </summary>
            public static readonly int VolEtQteIncoherent = GetNewId(MvtComptaMatBase, 7);

            /// <summary>
            /// Le code produit doit être renseigné.
            /// </summary>
            public static readonly int ProduitObligatoire = GetNewId(MvtComptaMatBase, 8);

            /// <summary>
            /// Le millésime doit être renseigné.
            /// </summary>
            public static readonly int MillesimeObligatoire = GetNewId(MvtComptaMatBase, 9);

            /// <summary>
            /// Impossibilité de traitement car le registre ES associé à la capsule n'existe pas ou a un mouvement postérieur.
            /// </summary>
            public static readonly int RegistreESCapsule = GetNewId(MvtComptaMatBase, 10);

            /// <summary>
            /// Le degré doit être renseigné.
            /// </summary>
            public static readonly int DegreObligatoire = GetNewId(MvtComptaMatBase, 11);

            /// <summary>
            /// Une unité de production doit être renseignée.
            /// </summary>
            public static readonly int EntrFiscObligatoireFmt = GetNewId(MvtComptaMatBase, 12);

            /// <summary>
            /// Il y a du vin alcool en stock no CRD mais il est affecté à un lieu de circulation CRD.
            /// </summary>
            public static readonly int EtatFiscalCRDVinSansCRD = GetNewId(MvtComptaMatBase, 13);

            /// <summary>
            /// Un mouvement ne peut pas être saisi pour un depot fiscal non actif.
            /// </summary>
            public static readonly int MouvementComptaMatDepotNonFiscal = GetNewId(MvtComptaMatBase, 14);

            /// <summary>
            /// La valeur de l'entré ne peut pas être à 0 ou négative.
            /// </summary>
            public static readonly int VolumeOuQuantiteNegatif = GetNewId(MvtComptaMatBase, 15);

            /// <summary>
            /// Le degré ne doit pas être en dehors de tolérance.
            /// </summary>
            public static readonly int ValeurDegresMatPrem = GetNewId(MvtComptaMatBase, 16);

            /// <summary>
            /// La date du mvt correspond à un mouvement de la période d'une écriture de clôture.
            /// </summary>
            public static readonly int DateMouvementDRMCloture = GetNewId(MvtComptaMatBase, 17);

            /// <summary>
            /// L'état fiscal du conditionnement est obligatoire.
            /// </summary>
            public static readonly int TypeConditionnementObligatoire = GetNewId(MvtComptaMatBase, 18);

            /// <summary>
            /// Le contenu de la zone destinataire est incohérent. Il ne peut pas commencer par shb.
            /// </summary>
            public static readonly int DetentionIncoherente = GetNewId(MvtComptaMatBase, 19);

            /// <summary>
            /// Une vente avec acquitt est incompatible avec un etat fiscal CRD suspendu    
            /// </summary>
            public static readonly int VenteAcquitteNonCRD = GetNewId(MvtComptaMatBase, 20);

            /// <summary>
            /// Le code produit n'existe pas dans la liste des produits aromatisés de l'annexe III.
            /// </summary>
            public static readonly int PdtOenoObligatoire = GetNewId(MvtComptaMatBase, 21);

            /// <summary>
            /// Attention l'arrêt a la commercialisation est coché, ce produit ne peut pas être commercialisé,
            /// Ce mouvement a le type autre vente.
            /// </summary>
            public static readonly int VinAlcArretCommercialisation = GetNewId(MvtComptaMatBase, 22);

            /// <summary>
            /// Impossible d'ajouter de l'alcool aux vins de coteaux champenois en loge ou douane
            /// </summary>
            public static readonly int VCILogeInterdit = GetNewId(MvtComptaMatBase, 23);

            /// <summary>
            /// La quantité doit être un entier.
            /// </summary>
            public static readonly int QuantiteDecimaleInterdite = GetNewId(MvtComptaMatBase, 24);

            /// <summary>
            /// la date est supérieure à la date de campagne en Maj. Utilisez le transfert de stock inter-cpg pour cela.
            /// </summary>
            public static readonly int DateSaisieHorsCampagne = GetNewId(MvtComptaMatBase, 25);

            /// <summary>
            /// la date du mouvement n'appartient à aucune interval de DRM.
            /// </summary>
            public static readonly int DateSaisieHorsDRM = GetNewId(MvtComptaMatBase, 26);

            /// <summary>
            /// Suspendu CRD tiers interdit
            /// </summary>
            public static readonly int SuspenduCRDTiersInterdit = GetNewId(MvtComptaMatBase, 27);

            /// <summary>
            /// Negociant sur degré spécifique à producteur, interdit.
            /// </summary>
            public static readonly int NegociantBanacInterdit = GetNewId(MvtComptaMatBase, 28);
        }

        /// <summary>
        /// Clés d'erreur des mouvements Compta Matière détail
        /// </summary>
        public static class MvtComptaMatDetail
        {
            /// <summary>
            /// Les informations sur l'instance parent sont manquantes.
            /// </summary>
            public static readonly int EcritureParenteInexistanteFmt = GetNewId(MvtComptaMatDetailBase, 1);

            /// <summary>
            /// Incompatibilité entre la date fin production du catalogue produit et de l'entrepôt fiscal.
            /// </summary>
            public static readonly int DtFinProductionIncompatibleFmt = GetNewId(MvtComptaMatDetailBase, 2);

            /// <summary>
            /// No.... des articles ..... a dépassé a date de fin de vente du catalogue produit ?.
            /// </summary>
            public static readonly int DtFinUtilisationDepasseeFmt = GetNewId(MvtComptaMatDetailBase, 3);

            /// <summary>
            /// Le lot à commercialiser est déjà inscrit en compta matière sur ce degré.
            /// </summary>
            public static readonly int LotNonCommercialisableDejaInscritComptaMat = GetNewId(MvtComptaMatDetailBase, 4);

            /// <summary>
            /// Le lot à commercialiser n'est pas encore inscrit en compta matière sur ce degré.
            /// </summary>
            public static readonly int LotNonCommercialisablePasEncoreInscritComptaMat = GetNewId(MvtComptaMatDetailBase, 5);

            /// <summary>
            /// Pour que l'écriture soit décomptabilisée, il faut renseigner le numéro du lot.
            /// </summary>
            public static readonly int EcritureNonCommercialisableSansLot = GetNewId(MvtComptaMatDetailBase, 6);

            /// <summary>
            /// Modification impossible, le lot est déjà inscrit en comptabilité matière sur un autre degré.
            /// </summary>
            public static readonly int ModifImpossibleLotInscritEnComptaMat = GetNewId(MvtComptaMatDetailBase, 7);

            /// <summary>
            /// Les ventes de vrac alcool pur, en E.F.R sont interdites.
            /// </summary>
            public static readonly int VenteVracAlcoolTaxableInterdit = GetNewId(MvtComptaMatDetailBase, 8);
        }

        /// <summary>
        /// Clés d'erreur de Gestion DRM Liquidation
        /// </summary>
        public static class DRMLiquidation
        {
            /// <summary>
            /// impossible de reporter sur le premier mois de l'exercice car vous en êtes à la première liquidation
            ///, le calcul des droits a donc déjà été effectué sur le premier mois d'activité pour la taxe sucre.
            /// </summary>
            public static readonly int PremierMoisTaxeSucreReportImpossible = GetNewId(DRMLiquidationBase, 1);

            /// <summary>
            /// Counterpart of the taxe sucre entry above, for the taxe vin: carry-over to the first
            /// month of the year is refused. Number 2 in the DRM liquidation block. The key is
            /// derived from DRMLiquidationBase and this number, so changing it changes the key
            /// callers receive. Numbers in a block must stay unique and within the 40 per block set
            /// by MaxErreurParPlage.
            /// </summary>
            public static readonly int PremierMoisTaxeVinReportImpossible = GetNewId(DRMLiquidationBase, 2);

            /// <summary>
            /// La taxe sélectionnée existe déjà pour cette DRM.
            /// </summary>
            public static readonly int TaxeExistante = GetNewId(DRMLiquidationBase, 3);

            /// <summary>
            /// Aucune taxe paramétrée dans les taux combo Droits / Taxes Vin.
            /// </summary>
            public static readonly int TaxeNonParametree = GetNewId(DRMLiquidationBase, 4);

            /// <summary>
            /// Impossible d'ajouter cette taxe, car il s'agit d'une taxe non annualisée
            /// groupe tiers TIS_ID = 240.
            /// </summary>
            public static readonly int TaxeNonAnnualisee = GetNewId(DRMLiquidationBase, 5);

            /// <summary>
            /// Aucune ligne de liquidation n'a été saisie.
            /// </summary>
            public static readonly int AucuneLigne = GetNewId(DRMLiquidationBase, 6);

            /// <summary>
            /// Aucune ligne de liquidation taxe sucre n'a été saisie.
            /// </summary>
            public static readonly int AucuneLigneSucre = GetNewId(DRMLiquidationBase, 7);

            /// <summary>
            /// Aucune ligne de liquidation taxe vin n'a été saisie.
            /// </summary>
            public static readonly int AucuneLigneVin = GetNewId(DRMLiquidationBase, 8);

            /// <summary>
            /// Choisir un code taxe vin pour la taxe sucre.
            /// </summary>
            public static readonly int TaxeSucreInterdite = GetNewId(DRMLiquidationBase, 9);
        }

        /// <summary>
        /// Clés d'erreur Gestion DRM
        /// </summary>
        public static class DRM
        {
            /// <summary>
            /// Valeur du Jour plus grand que le dernier Jour du mois.
            /// </summary>
            public static readonly int JourIncorrect = GetNewId(DRMBase, 1);

            /// <summary>
            /// La période est déjà clôturée pour au moins une DRM du même mois que celui en cours avec un autre n° SIRET, N° accise.
            /// </summary>
            public static readonly int MoisClotureMultiUtilisateur = GetNewId(DRMBase, 2);

            /// <summary>
            /// Un DRM du même mois que celui en court avec un autre n° SIRET , N° accise, a déjà été clôturée.
            /// </summary>
            public static readonly int MoisDeClotureMultiUtilisateur = GetNewId(DRMBase, 3);

            /// <summary>
            /// Clôture impossible car un autre utilisateur vient de clore la période.
            /// </summary>
            public static readonly int MoisDeClotureImpossibleMultiUtilisateur = GetNewId(DRMBase, 4);

            /// <summary>
            /// Risque d'historisation incohérente entre les 2 environnements pour les champs c1 à c12.
            /// </summary>
            public static readonly int RisqueHistoriqueIncoherent = GetNewId(DRMBase, 5);

            /// <summary>
            /// Déclôture de la DRM impossible, il existe un mouvement postérieur : impossibilité de valider les EUA pour la période concernée.
            /// </summary>
            public static readonly int DeclotureImpossible = GetNewId(DRMBase, 6);

            /// <summary>
            /// Suppression de la DRM impossible il existe un mouvement postérieur, lié à la période : impossibilité de valider les EUA pour la DRM actuelle.
            /// </summary>
            public static readonly int SuppressionImpossible = GetNewId(DRMBase, 7);

            /// <summary>
            /// Cette DRM est clôturée, sa modification est impossible.
            /// </summary>
            public static readonly int ModificationImpossible = GetNewId(DRMBase, 8);

            /// <summary>
            /// Impossible d'utiliser des vin\alcool à l'arréte de la commercialisation pour accise sur la dateFin du mouvement.
            /// </summary>
            public static readonly int UtilisationVinAlcArretCommercialisation = GetNewId(DRMBase, 9);

            /// <summary>
            /// Mise en bouteille non synchronisé avec les DRM actives, rapprochez vous de votre développeur pour la mise à jour des utilisateurs.
            /// </summary>
            public static readonly int MiseEnBtNonSynchronisee = GetNewId(DRMBase, 10);
        }

        /// <summary>
        /// Clés d'erreur Gestion DRM Dématérialisee
        /// </summary>
        public static class DRMDematerialisee
        {
            /// <summary>
            /// Le variable dateMvt est vide.
            /// </summary>
            public static readonly int DateManquante = GetNewId(DRMDematerialiseeBase, 1);

            /// <summary>
            /// Le numéro d'accise est invalide.
            /// </summary>
            public static readonly int NumeroAcciseInvalide = GetNewId(DRMDematerialiseeBase, 2);

            /// <summary>
            /// Le numéro CVI  renseigné sur l'entité déclarante est incorrect.
            /// </summary>
            public static readonly int NumeroCVIInvalide = GetNewId(DRMDematerialiseeBase, 3);

            /// <summary>
            /// Plusieurs mouvements on été modifiés pendant le mois, veuillez mettre à jour le 1er mouvement de chaque mois.
            /// </summary>
            public static readonly int ErreurTechnique = GetNewId(DRMDematerialiseeBase, 4);

            /// <summary>
            /// Le produit : ........ Lot no....... sur degré.........:  Le bilan de stock est à _________ PAL.
            /// La quantité doit être positive ou nulle.
            /// </summary>
            public static readonly int CtrlStockNegatif = GetNewId(DRMDematerialiseeBase, 5);

            /// <summary>
            /// Le produit : ........ Lot no....... sur degré.........:  La somme des écritures de mouvement a bilanté à _________ PAL.
            /// La quantité doit être positive ou nulle.
            /// </summary>
            public static readonly int CtrlMvtNegatif = GetNewId(DRMDematerialiseeBase, 6);

            /// <summary>
            /// Impossible de modifier cette information : dématérialisation ou nouvelle DRM existante.
            /// </summary>
            public static readonly int DematerialisationImpossible = GetNewId(DRMDematerialiseeBase, 7);

            /// <summary>
            /// Le N° SIRET de l'entité déclarante est obligatoire.
            /// </summary>
            public static readonly int NumeroSIRETObligatoire = GetNewId(DRMDematerialiseeBase, 8);

            /// <summary>
            /// Le libellé fiscal ..... est incompatible avec sa famille Vin alcool...
            /// </summary>
            public static readonly int FamilleVinAlcIncompatible = GetNewId(DRMDematerialiseeBase, 9);

            /// <summary>
            /// Le libellé fiscal ..... est incompatible avec l'accise septentrionnale..
            /// </summary>
            public static readonly int LibFiscalRhumDomTomInterdit = GetNewId(DRMDematerialiseeBase, 10);
        }

        /// <summary>
        /// Clés d'erreur de edition de registres
        /// </summary>
        public static class EditionRegistre
        {
            /// <summary>
            /// Aucun mouvement sélectionné
            /// </summary>
            public static readonly int AucunMouvement = GetNewId(EditionRegistreBase, 1);

            /// <summary>
            /// La valeur atteinte est supérieure au max (sup)
            /// </summary>
            public static readonly int DateSupperieur = GetNewId(EditionRegistreBase, 2);

            /// <summary>
            /// Erreur de saisie, impossible de trier sur le millésime si le produit n'est pas connu.
            /// </summary>
            public static readonly int IncompatibiliteTriMillesime = GetNewId(EditionRegistreBase, 3);

            /// <summary>
            /// Erreur lecture base cocktail pour obtenir la DRM en fonction de la période.
            /// </summary>
            public static readonly int PeriodeSansDRMId = GetNewId(EditionRegistreBase, 4);

            /// <summary>
            /// Unité multiple des volumes et poids interdits
            /// </summary>
            public static readonly int UniteIncompatible = GetNewId(EditionRegistreBase, 5);
        }

        /// <summary>
        /// Clés des paramètres domaine
        /// </summary>
        public static class ParamDomaine
        {
            /// <summary>
            /// Paramétrage régionnal non trouvé, les options de traitements des campagnes Compta Matière ne seront pas disponibles également.
            /// </summary>
            public static readonly int ParamDomaineNonTrouve = GetNewId(ParamDomaineBase, 1);
        }

        /// <summary>
        /// Erreurs EDI Beaujolais pour les EDI non dématérialisés
        /// </summary>
        public static class ExportBeaujolaisEDI
        {
            /// <summary>
            /// La donnée ne peut pas etre vide
            /// </summary>
            public static readonly int DonneeNonOptionel = GetNewId(ExportEDIBeaujolaisBase, 1);

            /// <summary>
            /// Donnée vide
            /// </summary>
            public static readonly int DonneeVide = GetNewId(ExportEDIBeaujolaisBase, 2);

            /// <summary>
            /// Le champ n'est pas celui attendu
            /// </summary>
            public static readonly int DateNonConforme = GetNewId(ExportEDIBeaujolaisBase, 3);

            /// <summary>
            /// Number 4 in the EDI Beaujolais export block, derived from ExportEDIBeaujolaisBase.
            /// That base is computed from ParamDomaineBase plus MaxErreurParPlage plus 1.
            /// Reordering the base declarations would therefore shift this key as well.
            /// </summary>
            public static readonly int FormatInconnu = GetNewId(ExportEDIBeaujolaisBase, 4);

            /// <summary>
            /// Number 5 in the EDI Beaujolais export block, next to FormatInconnu. Its number must
            /// not be reused by another entry of this block, and new entries must stay within 40.
            /// </summary>
            public static readonly int ConversionErreur = GetNewId(ExportEDIBeaujolaisBase, 5);

            /// <summary>
            /// Sortie de calendrier invalide
            /// </summary>
            public static readonly int SortieNonNumerique = GetNewId(ExportEDIBeaujolaisBase, 6);

            /// <summary>
            /// Il manque l'identifiant de fichier XML. Créez un nouvel ID en effectuant une analyse complète
            /// </summary>
            public static readonly int DonneesManquantes = GetNewId(ExportEDIBeaujolaisBase, 7);

            /// <summary>
            /// générant plus d'un nombre de ligne limité
            /// </summary>
            public static readonly int DepassementNombreDeLignes = GetNewId(ExportEDIBeaujolaisBase, 8);
        }

        /// <summary>
        /// Clés d'erreur d'impression du stock
        /// </summary>
        public static class ImpressionStock
        {
            /// <summary>
            /// Le quota de lignes est dépassé pour cette période.
            /// Affinez votre recherche : sélectionnez 2 crpd dans 1 DRM.
            /// </summary>
            public static readonly int TropDeDonneesAImprimerDRM = GetNewId(ImpressionStockBase, 1);
        }

        /// <summary>
        /// Clés d'erreur de Gestion DRM Dématérialisee Champagne
        /// </summary>
        public static class DRMDematerialiseeChampagne
        {
            /// <summary>
            /// type de mvt non géré
            /// </summary>
            public static readonly int TypeMvtInconnu = GetNewId(DRMDematerialiseeChampagneBase, 1);

            /// <summary>
            /// Erreur de génération du code produit, impossible d'éxécuter export
            /// </summary>
            public static readonly int ErreurGenerationCodeProduit = GetNewId(DRMDematerialiseeChampagneBase, 2);

            /// <summary>
            /// Paramétrage en cours : les vins mousseux autre que champagnes ne sont pas gérés.
            /// </summary>
            public static readonly int VinAlcNonGere = GetNewId(DRMDematerialiseeChampagneBase, 3);

            /// <summary>
            /// Le libellé fiscal doit être renseigné.
            /// </summary>
            public static readonly int LibelleFiscalNonRenseigne = GetNewId(DRMDematerialiseeChampagneBase, 4);

            /// <summary>
            /// Paramétrage en cours : compensation non gérée pour ce type CRD du côte du mouvement civ.
            /// </summary>
            public static readonly int CompensationNonCRDNonGereCivc = GetNewId(DRMDematerialiseeChampagneBase, 5);

            /// <summary>
            /// Paramétrage en cours : compensation avec crd banac non géré.
            /// </summary>
            public static readonly int CompensationCRDBanacNonGereCivc = GetNewId(DRMDematerialiseeChampagneBase, 6);
        }
    }
}
