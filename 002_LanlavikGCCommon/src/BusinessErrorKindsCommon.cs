/*
 * Assigns integer business-error identifiers, grouped by topic into nested static classes whose
 * public static readonly fields callers read to name a specific error. Each topic owns a numbered
 * range. A private base field per range is computed once by GetNewBaseId from
 * ApplicationsBusinessErrorKinds.GCBase, and each error inside the topic is GetNewId applied to
 * that base and a small index starting at 1. The range bases form a chain declared at the end of
 * the class: each one is fed from the base before it plus MaxErreurParPlage + 1, so their textual
 * order is also their evaluation order. A nested class reads its private base when first touched,
 * which forces the enclosing class's static initialization to finish first.
 */
using System;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Derives from the shared error-kind class whose static GetNewId and GetNewBaseId produce
    /// every number here. The class declares no instance members, only constants, static fields and
    /// nested static classes.
    /// </summary>
    public class BusinessErrorKindsCommon : Lanlavik.Data.BusinessErrorKinds
    {
		/// <summary>
		/// Starting argument handed to GetNewBaseId for the first range only. As a const it is
		/// fixed at compile time, so it is available before any static field has been initialized.
		/// </summary>
		private const Int32 CommonErreurBase = 1;

		/// <summary>
		/// Width of a range. It is passed as the last argument of every GetNewBaseId call and, plus
		/// one, used as the step between consecutive ranges' starting arguments, so indexes 1 to 99
		/// in one range stay below the next range's starting argument. ErreursCommunes, the fullest
		/// range, uses indexes up to 39.
		/// </summary>
		private const Int32 MaxErreurParPlage = 99;

        /// <summary>
        /// Errors shared across modules, numbered 1 to 39 on ErreursCommunesBase; the next free
        /// index is 40. Reusing an index would pass GetNewId the same arguments as an existing
        /// member. Renumbering an existing entry changes the value that any code comparing against
        /// it receives.
        /// </summary>
        public static class ErreursCommunes
        {
            /// <summary>
            /// A different member from the outer-level ErreurGenerique, which is built from the
            /// application base instead of from this range.
            /// </summary>
            public static readonly Int32 ErreurGenerique = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 1);
            public static readonly Int32 DateObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 2);
            public static readonly Int32 VolumeSupZero = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 3);
            public static readonly Int32 DegreObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 4);
            public static readonly Int32 DegreNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 5);
            public static readonly Int32 DateIncorrecte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 6);
            public static readonly Int32 QuantiteObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 7);
            public static readonly Int32 QuantiteSupZero = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 8);
            public static readonly Int32 CodeObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 9);
            public static readonly Int32 LibelleObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 10);
            public static readonly Int32 CodeExisteDeja = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 11);
            public static readonly Int32 DonneeSupprimee = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 12);
            public static readonly Int32 MillesimeObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 13);
            public static readonly Int32 TmpBRDelphi = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 14);
            public static readonly Int32 PoidsSupZero = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 15);
            public static readonly Int32 PourcentageIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 16);
            public static readonly Int32 MontantNegatif = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 17);
            public static readonly Int32 PourcentageEntre0Et100 = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 18);
            public static readonly Int32 PrixNegatif = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 19);
            public static readonly Int32 QuantiteNegative = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 20);
            public static readonly Int32 LibelleExisteDeja = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 21);
            public static readonly Int32 TropDeDonneesACharger = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 22);
            public static readonly Int32 DtDebutSupDtFin = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 23);
            public static readonly Int32 MtMinSupMtMax = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 24);
            /// <summary>
            /// Has the same name as ErreursGeneriques.DonneeObligatoire but is built on another
            /// range's base, so callers must qualify it with the nested class to pick the intended
            /// one.
            /// </summary>
            public static readonly Int32 DonneeObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 25);
            public static readonly Int32 FormeImprObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 26);
            public static readonly Int32 NomExisteDeja = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 27);
            public static readonly Int32 NomObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 28);
            public static readonly Int32 SuppressionDonneeSystemeImpossible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 29);
            public static readonly Int32 AuMoinsUneCocheDoitEtreSelectionne = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 30);
            public static readonly Int32 LeRepertoireNExistePas = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 31);
            public static readonly Int32 ConnexionInternetProbleme = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 32);
            public static readonly Int32 FormatDonneeNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 33);
            public static readonly Int32 ErreurServiceExterne = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 34);
            public static readonly Int32 CapaciteZoneDepasse = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 35);
            public static readonly Int32 DateSansTemps = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 36);
            public static readonly Int32 MontantNegatifOuZero = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 37);
            public static readonly Int32 ErreurVersionDossier = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 38);
            public static readonly Int32 InstanceCoIncoherente = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursCommunesBase, 39);
        }

        /// <summary>
        /// Company-related errors on ErreursSocieteBase, the first link of the chain after
        /// ErreursCommunesBase; indexes 1 to 3 are in use.
        /// </summary>
        public static class Societe
        {
            /// <summary>
            /// Index 1 here has nothing to do with index 1 of ErreursCommunes, because GetNewId
            /// receives ErreursSocieteBase instead; indexes restart at 1 in every range.
            /// </summary>
            public static readonly Int32 SocieteObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSocieteBase, 1);
            public static readonly Int32 SocieteInexistante = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSocieteBase, 2);
			public static readonly Int32 ExoComptaInexistant = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSocieteBase, 3);
		}

        /// <summary>
        /// Errors for database failures, indexes 1 to 8 on ErreursSqlBusinessBase. ForeignKey,
        /// Constraint, PrimaryKey, CustomError and Autre each get their own index in this range.
        /// </summary>
        public static class SqlBusinessErreur
        {
            /// <summary>
            /// Indexes are consecutive with no gaps, so new entries in this range continue at 9.
            /// </summary>
            public static readonly Int32 ForeignKey = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 1);
            public static readonly Int32 Constraint = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 2);
            public static readonly Int32 CustomError = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 3);
            public static readonly Int32 PrimaryKey = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 4);
            public static readonly Int32 Autre = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 5);
            public static readonly Int32 ErreurEnregistrement = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 6);
            public static readonly Int32 RelancerEnregistrement = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 7);
            public static readonly Int32 BaseSQLNonTrouvee = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursSqlBusinessBase, 8);
        }

        /// <summary>
        /// A one-entry range that still reserves a full MaxErreurParPlage width, so later entries
        /// can be added at index 2 without moving any other range.
        /// </summary>
        public static class FormImpression
        {
            public static readonly Int32 FormInexistante = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursFormImpressionBase, 1);
        }

        /// <summary>
        /// Generic validation errors on their own range, separate from ErreursCommunes although
        /// several meanings overlap, such as mandatory data, percentage bounds and date order.
        /// These are separate members built on different bases.
        /// </summary>
        public static class ErreursGeneriques
        {
            public static readonly Int32 DonneeObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 1);
            public static readonly Int32 DonneeExisteDeja = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 2);
            public static readonly Int32 HeureIncorrecte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 3);
            public static readonly Int32 NombreDoitEtrePositif = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 4);
            public static readonly Int32 NombreDoitEtreSupZero = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 5);
            public static readonly Int32 DonneeNonModifiable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 6);
            public static readonly Int32 DateFinDoitEtreSupDateDebut = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 7);
            public static readonly Int32 PourcentageDoitEtreComprisEntreZeroEtCent = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 8);
            public static readonly Int32 PourcentageNull = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 9);
            public static readonly Int32 NombreSuperieurAZeroEtInferieurADixMillions = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 10);
            public static readonly Int32 ListeVide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 11);
            public static readonly Int32 BorneMinDoitEtreInfBorneMax = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 12);
            public static readonly Int32 IndexHorsListe = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 13);
			public static readonly Int32 OperationImpossibleEnSD = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 14);
			public static readonly Int32 DonneeIntrouvable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursGeneriquesBase, 15);
		}

        /// <summary>
        /// Errors about window state and its XML file, indexes 1 to 3 on EtatFenetreBase.
        /// </summary>
        public static class EtatFenetre
        {
            public static readonly Int32 FormatFichierXMLIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.EtatFenetreBase, 1);
            public static readonly Int32 EtatFenetreIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.EtatFenetreBase, 2);
            public static readonly Int32 CommentaireObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.EtatFenetreBase, 3);
        }

        /// <summary>
        /// Sits directly in the outer class and is built by GetNewId from
        /// ApplicationsBusinessErrorKinds.GCBase with index 1, not from any range base. It is the
        /// only identifier here that bypasses the chain. Since it reads no sibling field, its
        /// initialization does not depend on the base fields declared below it.
        /// </summary>
        public static readonly Int32 ErreurGenerique = Lanlavik.Data.BusinessErrorKinds.GetNewId(ApplicationsBusinessErrorKinds.GCBase, 1);

        /// <summary>
        /// Rights and password errors, indexes 1 to 5 on ErreurDroitsBase.
        /// </summary>
        public static class ErreursDroits
        {
            public static readonly Int32 AucunRolePourFonctionnaliteAdministrateur = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurDroitsBase, 1);
            public static readonly Int32 AucunUtilisateurAvecFonctionnaliteAdministrateur = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurDroitsBase, 2);
            public static readonly Int32 MotDePasseDossierIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurDroitsBase, 3);
            public static readonly Int32 MotDePassePasConforme = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurDroitsBase, 4);
            public static readonly Int32 AncienMdpIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurDroitsBase, 5);
        }

        /// <summary>
        /// Single-entry range on ErreursMoulinetteBase; like the other small ranges it keeps its
        /// full width in the chain.
        /// </summary>
        public static class ErreursMoulinette
        {
            public static readonly Int32 ExecutionMoulinetteImpossible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursMoulinetteBase, 1);
        }

        /// <summary>
        /// File-format errors for import. FichierCibleVide and EncodageFichierNonValide also exist
        /// in ErreursImport at indexes 3 and 4. These are separate members built on
        /// ErreursFormatFichierImportBase, so editing one pair leaves the other untouched.
        /// </summary>
        public static class ErreursFormatFichierImport
        {
            public static readonly Int32 FichierCibleVide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursFormatFichierImportBase, 1);
            public static readonly Int32 EncodageFichierNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursFormatFichierImportBase, 2);
        }

        /// <summary>
        /// Import errors, indexes 1 to 24 on ErreursImportBase, the second-largest range after
        /// ErreursCommunes.
        /// </summary>
        public static class ErreursImport
        {
            /// <summary>
            /// ImportAnnule and ImportFichierAnnule (index 5) are distinct members with distinct
            /// indexes in the same range.
            /// </summary>
            public static readonly Int32 ImportAnnule = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 1);
            public static readonly Int32 ErreurLectureFichier = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 2);
            public static readonly Int32 FichierCibleVide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 3);
            public static readonly Int32 EncodageFichierNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 4);
            public static readonly Int32 ImportFichierAnnule = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 5);
            public static readonly Int32 NombreProprietesIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 6);
            public static readonly Int32 ProprieteObligatoireIncorrecte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 7);
            public static readonly Int32 ProprieteNonObligatoireIncorrecte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 8);
            public static readonly Int32 ProprieteObligatoireNonExistante = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 9);
            public static readonly Int32 ProprieteNonObligatoireNonExistante = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 10);
            public static readonly Int32 Recodification = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 11);
            public static readonly Int32 ExtensionFichierNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 12);
            public static readonly Int32 NomFichierNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 13);
            public static readonly Int32 AucuneEntiteImportee = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 14);
            public static readonly Int32 ImportLigneErreur = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 15);
            public static readonly Int32 ImportLignePartiel = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 16);
            public static readonly Int32 CodeIdentiqueMultiple = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 17);
            public static readonly Int32 ProprieteDejaExistante = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 18);
            public static readonly Int32 ProprieteReferenceeIncorrecte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 19);
            public static readonly Int32 FichierModeleNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 20);
            public static readonly Int32 FichierEnCoursUtilisation = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 21);
            public static readonly Int32 DoublonCodeMouvementContenants = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 22);
            /// <summary>
            /// After this entry comes FichierNonImporte at index 24, so the next free index in this
            /// range is 25.
            /// </summary>
            public static readonly Int32 NombreCodesIdentiquesMax = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 23);
            // GC's own (the cellar settings' import, ImportParametresModule of part 015): a settings file that no rule or service of the GC imports
            public static readonly Int32 FichierNonImporte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursImportBase, 24);
        }

        /// <summary>
        /// Interop errors, a single entry on ErreursInteropBase.
        /// </summary>
        public static class ErreursInterop
        {
            public static readonly Int32 ErreurEnvoiInfosEntreeInterop = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursInteropBase, 1);
        }

        /// <summary>
        /// Accounting errors, indexes 1 to 12 on ErreursComptaBase.
        /// </summary>
        public static class ErreursCompta
        {
            public static readonly Int32 CompteNonMouvemente = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 1);
            public static readonly Int32 CompteNonExistant = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 2);
            public static readonly Int32 ErreurConversionCompta = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 3);
            public static readonly Int32 CreationExerciceComptable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 4);
            public static readonly Int32 CodeTvaNonExistant = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 5);
            public static readonly Int32 TauxTvaNonExistant = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 6);
            public static readonly Int32 CollaborateurNePossedeDroitAccesCompta = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 7);
            public static readonly Int32 DossierEtalonInterditFusion = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 8);
            public static readonly Int32 DossierSVGGenereManuellement = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 9);
            public static readonly Int32 DossierComptaIncorrect = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 10);
            public static readonly Int32 FusionVariableEnvironnementMalParametree = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 11);
            public static readonly Int32 VersionDossierComptaIncompatible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreursComptaBase, 12);
        }

        /// <summary>
        /// Data-validation errors, a single entry on ValidationDonneesBase.
        /// </summary>
        public static class ValidationDonnees
        {
            /// <summary>
            /// A third percentage-bound member, next to ErreursCommunes.PourcentageEntre0Et100 and
            /// ErreursGeneriques.PourcentageDoitEtreComprisEntreZeroEtCent. Each of the three sits
            /// in a different range, so they are not interchangeable members.
            /// </summary>
            public static readonly Int32 TauxDoitEtreEntre0et100 = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ValidationDonneesBase, 1);
        }

        /// <summary>
        /// Errors raised on entering the application, indexes 1 and 2 on EntreeAppliBase.
        /// </summary>
        public static class EntreeAppli
        {
            public static readonly Int32 MoulinetteEnCours = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.EntreeAppliBase, 1);
            public static readonly Int32 ComptaNonAutorise = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.EntreeAppliBase, 2);
        }

        /// <summary>
        /// Digital-signature errors, indexes 1 to 13 on SignatureNumeriqueBase.
        /// </summary>
        public static class SignatureNumerique
        {
            /// <summary>
            /// This int field shares its name with the nested class ErreursCommunes. Inside
            /// SignatureNumerique the simple name resolves to this field, so code placed here that
            /// needs the class must qualify it as BusinessErrorKindsCommon.ErreursCommunes.
            /// </summary>
            public static readonly Int32 ErreursCommunes = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 1);
            public static readonly Int32 DocumentDejaSigne = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 2);
            public static readonly Int32 ErreurValiditeCertificat = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 3);
            public static readonly Int32 ErreurFichier = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 4);
            public static readonly Int32 AucunCertificat = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 5);
            public static readonly Int32 ErreurMotDePasse = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 6);
            public static readonly Int32 MotDePasseTropCourt = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 7);
            public static readonly Int32 ErreurDateDebut = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 8);
            public static readonly Int32 ErreurDateFin = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 9);
            public static readonly Int32 ErreurDateFinJour = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 10);
            public static readonly Int32 CertificatNonValide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 11);
            public static readonly Int32 ChoixCertificatObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 12);
            public static readonly Int32 PasDeSignature = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.SignatureNumeriqueBase, 13);
        }

        /// <summary>
        /// Module activation and deactivation errors, indexes 1 to 9 on Protection2013Base.
        /// </summary>
        public static class Protection2013
        {
            public static readonly Int32 ErreurDesactivationModule = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 1);
            public static readonly Int32 ErreurPKModuleSession = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 2);
            public static readonly Int32 ActivationImpossible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 3);
            public static readonly Int32 DesactivationImpossible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 4);
            public static readonly Int32 ErreurModuleUtiliseSurSite = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 5);
            public static readonly Int32 DesactivationTPVBalanceImpossible = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 6);
            public static readonly Int32 DependanceModules = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 7);
            public static readonly Int32 ModuleAbsent = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 8);
            public static readonly Int32 ActivationRegistreDeCaveNecessaire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.Protection2013Base, 9);
        }

        /// <summary>
        /// Web-service errors, indexes 1 and 2 on WebServicesBase.
        /// </summary>
        public static class WebServices
        {
            public static readonly Int32 ErreurInattendue = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.WebServicesBase, 1);
            public static readonly Int32 ErreurAuthentification = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.WebServicesBase, 2);
        }

        /// <summary>
        /// Mail errors, a single entry on MailBase.
        /// </summary>
        public static class ErreursMail
        {
            public static readonly Int32 ModeleMailUtilise = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.MailBase, 1);
        }

        /// <summary>
        /// Errors from the new-dossier information checks, indexes 1 to 6 on
        /// InfoNouveauDossierBase.
        /// </summary>
        public static class ErreurInfoNouveauDossier
        {
            public static readonly Int32 RaisonSocialeObligatoire = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 1);
            public static readonly Int32 DossierExisteDeja = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 2);
            public static readonly Int32 DossierInitGCWIntrouvable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 3);
            public static readonly Int32 FichierInitZipWIntrouvable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 4);
            public static readonly Int32 FichierRefInitIntrouvable = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 5);
            public static readonly Int32 CodeInitInvalide = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.InfoNouveauDossierBase, 6);
        }

        /// <summary>
        /// Errors on ErreurExerciceBase, the last range of the chain.
        /// </summary>
        public static class ErreurExercice
        {
            /// <summary>
            /// JourneeCaisseOuverte and MvtCaisseNonComptabilise use indexes 1 and 2, leaving 97 of
            /// the range's 99 indexes free.
            /// </summary>
            public static readonly Int32 JourneeCaisseOuverte = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurExerciceBase, 1);
            public static readonly Int32 MvtCaisseNonComptabilise = Lanlavik.Data.BusinessErrorKinds.GetNewId(BusinessErrorKindsCommon.ErreurExerciceBase, 2);
        }

        /// <summary>
        /// First link of the range chain. Unlike the later links, it passes CommonErreurBase (1)
        /// instead of a previous base plus the step. ErreursSocieteBase and every later base read
        /// this value, so it must stay declared before them. Static readonly initializers run in
        /// textual order, and a base moved above the field it reads would see that field's default
        /// of 0.
        /// </summary>
        private static readonly Int32 ErreursCommunesBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CommonErreurBase, MaxErreurParPlage);
        /// <summary>
        /// Worked step: the starting argument is ErreursCommunesBase + 99 + 1. If GetNewBaseId had
        /// returned, say, 1000 for ErreursCommunesBase, this call would receive 1100 as its start
        /// and MaxErreurParPlage as its width.
        /// </summary>
        private static readonly Int32 ErreursSocieteBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursCommunesBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// Each later base repeats the same step from the base just above it, so the chain's order
        /// fixes every range's position. Inserting a new base in the middle shifts the starting
        /// argument of every range after it, and with it every identifier those ranges produce.
        /// </summary>
        private static readonly Int32 ErreursSqlBusinessBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursSocieteBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursFormImpressionBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursSqlBusinessBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursGeneriquesBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursFormImpressionBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 EtatFenetreBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursGeneriquesBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreurDroitsBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EtatFenetreBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursMoulinetteBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreurDroitsBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursFormatFichierImportBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursMoulinetteBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// The spacing stays the same whatever the previous range uses: ErreursFormatFichierImport
        /// has only 2 entries, yet this base still steps a full MaxErreurParPlage + 1 past it.
        /// </summary>
        private static readonly Int32 ErreursImportBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursFormatFichierImportBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursInteropBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursImportBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 ErreursComptaBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursInteropBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// Reserves a full range for one entry, following the uniform step used throughout the
        /// chain.
        /// </summary>
        private static readonly Int32 ValidationDonneesBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursComptaBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 EntreeAppliBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ValidationDonneesBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 SignatureNumeriqueBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EntreeAppliBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 Protection2013Base = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, SignatureNumeriqueBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// Steps from Protection2013Base exactly as the others do; a range's position comes from
        /// chain order, not from its name.
        /// </summary>
        private static readonly Int32 WebServicesBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, Protection2013Base + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 MailBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, WebServicesBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly Int32 InfoNouveauDossierBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, MailBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// Current end of the chain. A new range is appended after this declaration with
        /// ErreurExerciceBase + MaxErreurParPlage + 1 as its starting argument, together with a
        /// nested class whose members call GetNewId on the new base.
        /// </summary>
        private static readonly Int32 ErreurExerciceBase = Lanlavik.Data.BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, InfoNouveauDossierBase + MaxErreurParPlage + 1, MaxErreurParPlage);
    }
}
