namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Gestion des resources pour les évenements dans le module GestionCommerciale
    /// </summary>
    public static partial class BusinessErrorResGestionCom
    {
        /// <summary>
        /// Gestion des resources pour les connecteurs
        /// </summary>
        public static class Connecteur
        {
            #region Constantes
            /// <summary>
            /// Constante pour l'action sans connecteur sélectionné
            /// </summary>
            public static readonly string ActionSansConnecteurSelectionne = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ActionSansConnecteurSelectionne";

            /// <summary>
            /// Constante pour l'action avec réception connecteur
            /// </summary>
            public static readonly string ActionAvecReceptionConnecteur = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ActionAvecReceptionConnecteur";

            /// <summary>
            /// Constante pour le code connecteur unique
            /// </summary>
            public static readonly string CodeConnecteurUnique = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CodeConnecteurUnique";

            /// <summary>
            /// Constante pour code connecteur obligatoire
            /// </summary>
            public static readonly string CodeConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CodeConnecteurObligatoire"; 

            /// <summary>
            /// Constante pour le message d'erreur, le type du connecteur est obligatoire
            /// </summary>
            public static readonly string TypeConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.TypeConnecteurObligatoire";

            /// <summary>
            /// Constante pour le site internet connecteur obligatoire
            /// </summary>
            public static readonly string SiteInternetConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.SiteInternetConnecteurObligatoire";

            /// <summary>
            /// Constante pour la clé site web connecteur
            /// </summary>
            public static readonly string CleSiteWebConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CleSiteWebObligatoire";
        
            /// <summary>
            /// Message d'erreur indiquant que le chemin d'export doit être obligatoirement renseigner
            /// </summary>
            public static readonly string CheminExportConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CheminExportObligatoire";

            /// <summary>
            /// Message d'erreur indiquant que le chemin d'import doit être obligatoirement renseigné
            /// </summary>
            public static readonly string CheminImportConnecteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CheminImportObligatoire";

            /// <summary>
            /// Filtre article doit être obligatoirement renseigné
            /// </summary>
            public static readonly string FiltrePersoArticleObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.FiltreArticleObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le filtre client est obligatoire
            /// </summary>
            public static readonly string FiltrePersoClientObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.FiltreClientObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la propriété prestashop de référence external doit être saisie
            /// </summary>
            public static readonly string ProprietePrestashopObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ProprietePrestashopObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la propriété est déjà associée à un autre article
            /// contrairement à un article ou l'on peut saisir plusieurs fois la même propriété
            /// </summary>
            public static readonly string ProprieteArticleConnecteurExterneUnique = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ProprieteArticleConnecteurExterneUnique";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que l'état des documents à intégrer est obligatoire
            /// </summary>
            public static readonly string EtatDocAIntegrerObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.EtatDocAIntegrerObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la famille client est obligatoire
            /// </summary>
            public static readonly string FamilleClientObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.FamilleClientObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la famille fournisseur est obligatoire
            /// </summary>
            public static readonly string FamilleFournisseurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.FamilleFourObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que l'état d'intégration doit être unique
            /// </summary>
            public static readonly string EtatDocumentUnique = "GestionCom.Import.Connecteurs.Erreur.Connecteur.EtatDocumentUnique";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que l'état affecté intégration est unique
            /// </summary>
            public static readonly string EtatAffecteDocumentUnique = "GestionCom.Import.Connecteurs.Erreur.Connecteur.EtatAffecteDocumentUnique";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le compte centralisateur est obligatoire
            /// </summary>
            public static readonly string CompteCentralisateurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CompteCentralisateurObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le transporteur est obligatoire
            /// </summary>
            public static readonly string TransporteurObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.TransporteurObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant le correspondance produit existe deja 
            /// </summary>
            public static readonly string CorrespondanceProduitExistante = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondanceProduitExistante";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la suppression du filtre article est impossible
            /// </summary>
            public static readonly string SuppressionFiltreArticleImpossible = "GestionCom.Import.Connecteurs.Erreur.Connecteur.SuppressionFiltreArticleImpossible";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le nombre de documents restants des départs est insuffisant pour enregistrer le lot modifié
            /// </summary>
            public static readonly string DocumentsRestantsInsuffisant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.NbDocumentsRestantsInsuffisant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le dépot est obligatoire
            /// </summary>
            public static readonly string DepotObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.DepotObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la version prestashop est obligatoire
            /// </summary>
            public static readonly string VersionPrestashopObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.VersionPrestashopObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la langue externe est obligatoire
            /// </summary>
            public static readonly string LangueExterneObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.LangueExterneObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant qu'une déclinaison a été oublié d'être renseignée alors que les autres l'ont été
            /// </summary>
            public static readonly string DeclinaisonNonRenseignee = "GestionCom.Import.Connecteurs.Erreur.Connecteur.DeclinaisonNonRenseignee";

            /// <summary>
            /// Constante pour le message d'erreur indiquant qu'une erreur de connexion s'est produite
            /// </summary>
            public static readonly string ErreurConnexionConnecteur = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ErreurConnexionConnecteur";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que l'envoi avec le connecteur n'a pas pus se faire
            /// </summary>
            public static readonly string ErreurEnvoiConnecteur = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ErreurEnvoiConnecteur";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le montant HT des lignes ne correspond pas au montant du document
            /// </summary>
            public static readonly string MontantDocumentIncoherent = "GestionCom.Import.Connecteurs.Erreur.Connecteur.MontantDocumentIncoherent";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le mode de calcul des frais de port est manquant
            /// </summary>
            public static readonly string ModeFraisPortManquant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ModeFraisPortManquant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code unité saisi est inconnue de GC
            /// </summary>
            public static readonly string CodeUniteInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CodeUniteInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code de TVA du connecteur n'a pas de correspondance
            /// </summary>
            public static readonly string CorrespondanceTVAManquante = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondanceTVAManquante";
            /// <summary>
            /// The four Correspondance...Obligatoire keys share the Erreur.Connecteur prefix, and
            /// each key repeats its field name exactly. Renaming a field does not change the
            /// resource entry it points to.
            /// </summary>
            public static readonly string CorrespondancePaysObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondancePaysObligatoire";
            /// <summary>
            /// Same pattern as the country key: the suffix matches the field name for payment-mode
            /// mappings.
            /// </summary>
            public static readonly string CorrespondanceModeReglementObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondanceModeReglementObligatoire";
            /// <summary>
            /// Mandatory VAT mapping. This key is distinct from CorrespondanceTVAManquante above,
            /// so the two messages can differ.
            /// </summary>
            public static readonly string CorrespondanceTVAObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondanceTVAObligatoire";
            /// <summary>
            /// Mandatory sales-unit mapping. This key is distinct from CodeUniteInexistant, which
            /// has its own key.
            /// </summary>
            public static readonly string CorrespondanceUniteVenteObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondanceUniteVenteObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant qu'il n'y a aucune donnée à envoyer
            /// </summary>
            public static readonly string AbsenceDeDonneesAEnvoyer = "GestionCom.Import.Connecteurs.Erreur.Connecteur.AbsenceDeDonneesAEnvoyer";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code client dans le fichier est inconnu de GC
            /// </summary>
            public static readonly string ClientCSVInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ClientCSVInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code client est inconnu de GC
            /// </summary>
            public static readonly string ClientInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ClientInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code conditionnement saisi est inconnue de GC
            /// </summary>
            public static readonly string ConditionnementInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ConditionnementInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le code emballage saisi est inconnue de GC
            /// </summary>
            public static readonly string EmballageInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.EmballageInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le fichier n'est pas un fichier d'echange .imp format ONL
            /// </summary>
            public static readonly string FichierNonImportable = "GestionCom.Import.Connecteurs.Erreur.Connecteur.FichierNonImportable";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le produit saisi ne correspond à aucun article
            /// </summary>
            public static readonly string ArticleSansCorrespondance = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ArticleSansCorrespondance";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le document proposé à l'intégration a déjà été intégré
            /// </summary>
            public static readonly string DocumentDejaIntegre = "GestionCom.Import.Connecteurs.Erreur.Connecteur.DocumentDejaIntegre";
            /// <summary>
            /// Duplicate-document key. It is distinct from DocumentDejaIntegre just above, so
            /// "already integrated" and "duplicate" can show different texts.
            /// </summary>
            public static readonly string DocumentDoublon = "GestionCom.Import.Connecteurs.Erreur.Connecteur.DocumentDoublon";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le mode de règlement du document proposé est absent du connecteur
            /// </summary>
            public static readonly string ModeReglementAbsent = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ModeReglementAbsent";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le client du doc a été recodifié sur le regroupement
            /// </summary>
            public static readonly string ClientRecodifie = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ClientRecodifie";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le montant TTC des lignes du document ne correspond pas au montant de l'entete
            /// </summary>
            public static readonly string MontantTTCDifferent = "GestionCom.Import.Connecteurs.Erreur.Connecteur.MontantTTCDifferent";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le transporteur est inconnu de GC ou que l'on a changé d'environnement
            /// </summary>
            public static readonly string TransporteurAbsentOuInvalide = "GestionCom.Import.Connecteurs.Erreur.Connecteur.TransporteurAbsentOuInvalide";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que les lignes de stock à valider produiraient un stock négatif sur le dépot concerné
            /// </summary>
            public static readonly string StockProduitNegatif = "GestionCom.Import.Connecteurs.Erreur.Connecteur.StockProduitNegatif";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le numéro SIRET est incorrect
            /// </summary>
            public static readonly string NumeroSiretInvalide = "GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.NrSiretErrone";
            /// <summary>
            /// Unlike most keys in this class, this one and the next two sit under the
            /// SaisieRecapitulatifReceptionConnecteurForm section rather than Erreur.Connecteur.
            /// Moving them to the Erreur prefix would break the lookup unless the resource entries
            /// move too.
            /// </summary>
            public static readonly string ProfilCommercialInexistant = "GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.ProfilCommercialInexistant";
            /// <summary>
            /// Same form-level section as ProfilCommercialInexistant. Keep it distinct from
            /// DepotTiersInexistant below, which uses its own key in that section.
            /// </summary>
            public static readonly string DepotInexistant = "GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.DepotInexistant";
            /// <summary>
            /// Same form-level section. It is a separate key from TransporteurAbsentOuInvalide
            /// under Erreur.Connecteur, so each one needs its own resource entry.
            /// </summary>
            public static readonly string TransporteurInexistant = "GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.TransporteurInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le dépot avec le code site est introuvable dans GC
            /// </summary>
            public static readonly string DepotTiersInexistant = "GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.DepotTiersInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le lot est inexistant
            /// </summary>
            public static readonly string LotInexistant = "GestionCom.Import.Connecteurs.Erreur.Connecteur.LotInexistant";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que le lot est obligatoire
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Import.Connecteurs.Erreur.Connecteur.LotObligatoire";

            /// <summary>
            /// Constante indiquant que le code article est en double
            /// </summary>
            public static readonly string ArticleEnDouble = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ArticleEnDouble";

            /// <summary>
            /// Constante indiquant que le code client est en double
            /// </summary>
            public static readonly string ClientEnDouble = "GestionCom.Import.Connecteurs.Erreur.Connecteur.ClientEnDouble";

            /// <summary>
            /// Constante indiquant que le code tiers GC est en double
            /// </summary>
            public static readonly string TiersGCEnDouble = "GestionCom.Import.Connecteurs.Erreur.Connecteur.TiersGCEnDouble";

            /// <summary>
            /// Constante pour indiquer que la quantitée ne peut pas avoir de décimale en gC
            /// </summary>
            public static readonly string StockAvecDecimales = "GestionCom.Import.Connecteurs.Erreur.Connecteur.StockAvecDecimales";
            #endregion
        }

        #region Connecteur/Karnott
        /// <summary>
        /// Gestion des ressources localisées pour les erreurs liées à Karnott
        /// </summary>
        public static class Karnott
        {
            #region Initialisation
            /// <summary>
            /// Preffixe des ressources d'erreurs Karnott
            /// </summary>
            private const string _resourceSource = "GestionCom.Import.Connecteurs.Erreur.Karnott";
            #endregion

            #region Constantes
            /// <summary>
            /// Constante pour le message d'erreur indiquant que le connecteur Karnott n'est pas autorisé pour ce dossier
            /// </summary>
            public static readonly string NonAutorise = "GestionCom.Import.Connecteurs.Erreur.Karnott.NonAutorise";
            #endregion
        }
        #endregion

        #region DuplicationParametrage
        /// <summary>
        /// Gestion des resources pour la duplicationde paramètres
        /// </summary>
        public static class DuplicationParametrage
        {
            /// <summary>
            /// Erreur : le dossier cible n'est pas sélectionné
            /// </summary>
            public static readonly string DossierCibleNonSelectionne = "GestionCom.Erreur.SaisieDuplicationParametrage.DossierCibleNonSelectionne";

            /// <summary>
            /// Erreur : le dossier cible est mono-société
            /// </summary>
            public static readonly string DossierCibleMultiSociete = "GestionCom.Erreur.SaisieDuplicationParametrage.DossierCibleMultiSociete";

            /// <summary>
            /// Erreur : la version du dossier cible n'est pas la même que la version du dossier source
            /// </summary>
            public static readonly string VersionDossierCibleDifferentDossierCible = "GestionCom.Erreur.SaisieDuplicationParametrage.VersionDossierDifferente";

            /// <summary>
            /// Erreur : l'activité du dossier cible est incorrecte
            /// </summary>
            public static readonly string ActiviteDossierCibleIncorrecte = "GestionCom.Erreur.SaisieDuplicationParametrage.ActiviteDossierCibleIncorrecte";

            /// <summary>
            /// Erreur : la licence du dossier cible n'est pas récupéré
            /// </summary>
            public static readonly string LicenceNonRecuperee = "GestionCom.Erreur.SaisieDuplicationParametrage.LicenceNonRecuperee";

            /// <summary>
            /// Erreur : le dossier source est le même que le dossier cible
            /// </summary>
            public static readonly string DossierCibleIdentiqueDossierSource = "GestionCom.Erreur.SaisieDuplicationParametrage.DossierCibleIdentiqueDossierSource";

            /// <summary>
            /// Erreur : le paramètre tiers n'a pas pu être répliqué sur le dossier cible
            /// </summary>
            public static readonly string TiersNonReplique = "GestionCom.Erreur.SaisieDuplicationParametrage.TiersNonReplique";

            /// <summary>
            /// Erreur : le paramètre tiers n'a pas été sauvegardé : veuillez contacter le support
            /// </summary>
            public static readonly string TiersErreurSauvegarde = "GestionCom.Erreur.SaisieDuplicationParametrage.TiersErreurSauvegarde";

            /// <summary>
            /// Erreur : le paramètre famille article/client/fournisseur n'a pas été sauvegardé : veuillez contacter le support
            /// </summary>
            public static readonly string FamilleErreurSauvegarde = "GestionCom.Erreur.SaisieDuplicationParametrage.FamilleErreurSauvegarde";

            /// <summary>
            /// Erreur : aucune case n'a été cochée pour les paramètres de gestion commerciale
            /// </summary>
            public static readonly string AucuneCaseCochee = "GestionCom.Erreur.SaisieDuplicationParametrage.AucuneCaseCochee";

            /// <summary>
            /// Erreur : nombre maximum de zones libres dépassé lors de la duplication
            /// </summary>
            public static readonly string DuplicationZoneLibreMaxFmt = "GestionCom.Erreur.SaisieDuplicationParametrage.DuplicationZoneLibreMaxFmt";

            /// <summary>
            /// Erreur : impossible de répliquer les codes tiers injectés car ils sont déjà utilisés dans la famille du tiers
            /// </summary>
            public static readonly string CodeTierDejaUtiliseDansFamilleTiers = "GestionCom.Erreur.SaisieDuplicationParametrage.CodeTierDejaUtiliseDansFamilleTiers";

            /// <summary>
            /// Erreur : impossible de répliquer les articles car il existe déjà des articles présents dans le dossier cible
            /// </summary>
            public static readonly string ArticleDossierCibleNonVide = "GestionCom.Erreur.SaisieDuplicationParametrage.ArticleDossierCibleNonVide";

            /// <summary>
            /// Erreur : impossible de répliquer les clients car il existe déjà des clients présents dans le dossier cible
            /// </summary>
            public static readonly string ClientDossierCibleNonVide = "GestionCom.Erreur.SaisieDuplicationParametrage.ClientDossierCibleNonVide";
        }
        #endregion

        #region ParamPlanning messages d'erreur
        /// <summary>
        /// Gestion des ressources localisées pour les paramètres du planning
        /// </summary>
        public static class ParamPlanning
        {
            #region Constantes
            /// <summary>
            /// Contexte pour les ressources d'erreurs
            /// </summary>
            private const string _resourceContext = "GestionCom.Agenda.Planning.Erreur.ParamPlanning.";

            /// <summary>
            /// Constante pour le message à afficher en erreur lorque la liste des jours de travail est vide
            /// </summary>
            public static readonly string ListeJoursTravailVide = "GestionCom.Agenda.Planning.Erreur.ParamPlanning.ListeJoursTravailVide";

            /// <summary>
            /// Constante pour le message à afficher en erreur lorque l'heure de fin des rdv est inférieure à l'heure de début
            /// </summary>
            public static readonly string HeureFinIncorrecte = "GestionCom.Agenda.Planning.Erreur.ParamPlanning.HeureFinIncorrecte";

            /// <summary>
            /// Constante pour le message à afficher en erreur lorque le premier jour de travail est incorrect
            /// </summary>
            public static readonly string PremierJourTravailIncorrect = "GestionCom.Agenda.Planning.Erreur.ParamPlanning.PremierJourTravailIncorrect";

            /// <summary>
            /// Constante pour le message à afficher en erreur la sauvegarde n'est pas possible en mode Société de déclaration
            /// </summary>
            public static readonly string SauvegardeImpossibleEnSD = "GestionCom.Agenda.Planning.Erreur.ParamPlanning.SauvegardeImpossibleEnSD";
            #endregion
        }
        #endregion

        #region ArchiveExercice
        /// <summary>
        /// Gestion des ressources localisées pour les erreurs d'archivage des exercices
        /// </summary>
        public static class ArchiveExercice
        {
            /// <summary>
            /// Contexte des ressources d'erreurs
            /// </summary>
            public static readonly string ResourceContext = "GestionCom.Divers.Erreur.ArchiveExercice";
            /// <summary>
            /// Message d'erreur si la synchro d'une archive demandée 
            ///            est non trouvée sur le cloud client. 
            ///           Soit elle n'existe pas, soit il y a un problème de synchro cloud.
            /// </summary>
            public readonly static string ArchiveNonTrouvee = string.Concat(ResourceContext, ".ExporterArchiveNonTrouvee");
            /// <summary>
            ///  "L'année fiscale demandée n'a pas été archivée.
            ///  Cette fonction est réservée aux années archivées.
            ///  La sélection en dehors de l'archive est impossible."
            /// </summary>
            public readonly static string ExerciceNonArchive = string.Concat(ResourceContext, ".ExporterExerciceNonArchive");
            /// <summary>
            /// "La réplication du dossier a été interrompue lors de l'effacement des doublons."
            /// </summary>
            public readonly static string ReplicationInterrompue = string.Concat(ResourceContext, ".ReplicationInterrompue");
        }
        #endregion

        #region Edition
        /// <summary>
        /// Gestion des resources pour les modèles d'édition
        /// </summary>
        public static class DocumentEdition
        {
            /// <summary>
            /// Constante pour le message à afficher si le doc d'édition n'est pas trouvé
            /// </summary>
            public static readonly string SiteDistantEditionNonTrouvee = "Common.Journal.SiteDistant_EditionNonTrouvee";
        }
        #endregion

        #region MiseAJourCommunesAdressesTiers
        /// <summary>
        /// Gestion des ressources localisées pour la mise à jour des communes des adresses des tiers
        /// </summary>
        public static class MajCommunesAdressesTiers
        {
            #region Constantes
            /// <summary>
            /// Constante pour le message à afficher en erreur quand le fichier au format CSV est déjà ouvert 
            /// </summary>
            public static readonly string FichierCSVDejaOuvert = "GestionCom.Erreur.MiseAJourCommunesAdressesTiers.FichierCSVDejaOuvert";
            #endregion
        }
        #endregion

        #region Degorgement
        /// <summary>
        /// Gestion des ressources localisées pour les messages d'erreur de la saisie des 
        /// opérations de dégorgement (SaisieDegorgementForm)
        /// </summary>
        public static class Degorgement
        {
            #region Constantes
            /// <summary>
            /// Message à afficher lorsque le nombre de bouteilles à dégorger est inférieur à zéro
            /// </summary>
            public static readonly string NbBouteillesADegorgerInferieurZero = "GestionCom.Stock.Erreur.Degorgement.NbBouteillesADegorgerInferieurZero";

            /// <summary>
            /// Message à afficher lorsque le nombre de bouteilles à dégorger est différent de la somme des bouteilles dégorgéees saisies en destination
            /// </summary>
            public static readonly string NbBouteillesDepasse = "GestionCom.Stock.Erreur.Degorgement.NbBouteillesDepasse";

            /// <summary>
            /// Message à afficher lorsque le nombre de bouteilles à degorger en destination est supérieur au nombre de bouteilles à dégorger en origine
            /// </summary>
            public static readonly string NbBouteillesDestSuperieurANbBouteillesOrigine = "GestionCom.Erreur.Degorgement.NbBouteillesDestSuperieurANbBouteillesOrigine";

            /// <summary>
            /// Message à afficher lorsque le nombre de bouteilles à dégorger en destination est inférieur à zéro
            /// </summary>
            public static readonly string NbBouteillesDestInferieurZero = "GestionCom.Stock.Erreur.Degorgement.NbBouteillesDestInferieurZero";

            /// <summary>
            /// Message à afficher lorsque le produit MCR est obligatoire
            /// </summary>
            public static readonly string ProduitMCRObligatoire = "GestionCom.Stock.Erreur.Degorgement.ProduitMCRObligatoire";

            /// <summary>
            /// Message à afficher en erreur sur le retour en doseuse de la liqueur MCR
            /// </summary>
            public static readonly string MCRRetourDoseuse = "GestionCom.Stock.Erreur.Degorgement.MCRRetourDoseuse";

            /// <summary>
            /// Message à afficher lorsque le volume des des documents d'origine est supérieur au volume des documents en destination
            /// </summary>
            public static readonly string VolumeOriginesSuperieurVolumeDestinations = "GestionCom.Stock.Erreur.Degorgement.VolumeOriginesSuperieurVolumeDestinations";

            /// <summary>
            /// Message à afficher lorsque le volume des des documents d'origine est inférieur au volume des documents en destination
            /// </summary>
            public static readonly string VolumeOriginesInferieurVolumeDestinations = "GestionCom.Stock.Erreur.Degorgement.VolumeOriginesInferieurVolumeDestinations";

            /// <summary>
            /// Message à afficher lorsque le nombre de bouteilles à dégorger en origine est inférieur au nombre de bouteilles à dégorger en destination
            /// </summary>
            public static readonly string NbBouteillesADegorgerInferieurANbBouteillesDegorgees = "GestionCom.Stock.Erreur.Degorgement.NbBouteillesADegorgerInferieurANbBouteillesDegorgees";

            /// <summary>
            /// Message à afficher lorsque le volume de retour en doseuse est supérieur au volume de liqueur mcr
            /// </summary>
            public static readonly string VolumeRetourDoseuseSuperieurAVolumeLiqueurMCR = "GestionCom.Stock.Erreur.Degorgement.VolumeRetourDoseuseSuperieurAVolumeLiqueurMCR";

            /// <summary>
            /// Message à afficher si l'article d'origine est obligatoire dans la liste des articles en origine des opérations de dégorgement
            /// </summary>
            public static readonly string ArticleOrigineObligatoire = "GestionCom.Stock.Erreur.Degorgement.ArticleOrigineObligatoire";

            /// <summary>
            /// Message à afficher si le lot en destination est obligatoire dans la liste des lots en destination des opérations de dégorgement
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.Erreur.Degorgement.LotObligatoire";

            /// <summary>
            /// Message à afficher si le produit liqueur mcr est obligatoire dans la liste des produits liqueurs mcr des opérations de dégorgement
            /// </summary>
            public static readonly string ArticleLiqueurMCRObligatoire = "GestionCom.Stock.Erreur.Degorgement.ArticleLiqueurMCRObligatoire";

            /// <summary>
            /// Message à afficher si le dépot en destination est obligatoire dans la liste des dépot en destination des opérations de dégorgement
            /// </summary>
            public static readonly string DepotObligatoire = "GestionCom.Stock.Erreur.Degorgement.DepotObligatoire";

            /// <summary>
            /// Message à afficher si le volume de la liqueur mcr est obligatoire dans la liste des produits liqueurs mcr des opérations de dégorgement
            /// </summary>
            public static readonly string VolumeObligatoire = "GestionCom.Stock.Erreur.Degorgement.VolumeObligatoire";

            /// <summary>
            /// Message à afficher si la cuve en destination est obligatoire dans la liste des cuve en destination des opérations de dégorgement
            /// </summary>
            public static readonly string CuveObligatoire = "GestionCom.Stock.Erreur.Degorgement.CuveObligatoire";

            /// <summary>
            /// Message à afficher si le volume de dose liqueur mcr est supérieur au volume du retour de doseuse
            /// </summary>
            public static readonly string VolumeDoseLiqueurMCRIncorrect = "GestionCom.Stock.Erreur.Degorgement.VolumeDoseLiqueurMCRIncorrect";

            /// <summary>
            /// Message à afficher si l'article BVD lié à un article en origine est obligatoire dans la liste des articles en origine des opérations de dégorgement
            /// </summary>
            public static readonly string ArticleBVDLiesObligatoire = "GestionCom.Stock.Erreur.Degorgement.ArticleBVDLiesObligatoire";

            /// <summary>
            /// Message à afficher si l'article en destination est obligatoire dans les opérations de dégorgement
            /// </summary>
            public static readonly string ArticleDestinationObligatoire = "GestionCom.Stock.Erreur.Degorgement.ArticleDestinationObligatoire";

            /// <summary>
            /// Message à afficher si l'article de retour en doseuse est obligatoire dans les opérations de dégorgement
            /// </summary>
            public static readonly string ArticleRetourDoseuseObligatoire = "GestionCom.Stock.Erreur.Degorgement.ArticleRetourDoseuseObligatoire";

            /// <summary>
            /// Message à afficher si la conservation de lot à dégorger à un calcul de conversion qui n'est pas géré par les opérations de dégorgement
            /// </summary>
            public static readonly string LotADegorgerCalculConversion = "GestionCom.Stock.Erreur.Degorgement.LotADegorgerCalculConversion";

            /// <summary>
            /// Message à afficher si l'article en origine est identique à l'article en destination
            /// </summary>
            public static readonly string PrdtOrigineEgalPrdtDestination = "GestionCom.Stock.Erreur.Degorgement.PrdtOrigineEgalPrdtDestination";

            /// <summary>
            /// Message à afficher si le nombre de bouteilles à dégorger en origine est égal à zéro
            /// </summary>
            public static readonly string NbBouteillesADegorgerEgalZero = "GestionCom.Stock.Erreur.Degorgement.NbBouteillesADegorgerEgalZero";

            /// <summary>
            /// Message à afficher si la date de tirage du lot est inférieur à 12 mois
            /// </summary>
            public static readonly string DateTirageLotInferieureDouzeMois = "GestionCom.Stock.Erreur.Degorgement.DateTirageLotInferieureDouzeMois";

            /// <summary>
            /// Message à afficher si le type de commercialisation du lot est différent de celui de la demande
            /// </summary>
            public static readonly string TypeCommercialisationLotDifferentDeDemande = "GestionCom.Stock.Erreur.Degorgement.TypeCommercialisationLotDifferentDeDemande";

            /// <summary>
            /// Message à afficher si le conditionnement du lot est différent de celui de la demande
            /// </summary>
            public static readonly string ConditionnementDifferent = "GestionCom.Stock.Erreur.Degorgement.ConditionnementDifferent";

            /// <summary>
            /// Message à afficher si la quantité de perte est incorrecte
            /// </summary>
            public static readonly string QuantitePerteIncorrecte = "GestionCom.Stock.Erreur.Degorgement.QuantitePerteIncorrecte";
            #endregion
        }
        #endregion

        #region SynchroSD
        /// <summary>
        /// Gestion des ressources localisées pour la synchronisation avec une société déclarant
        /// </summary>
        public static class SynchroSD
        {
            #region Constantes
            /// <summary>
            /// Constante pour le message à afficher en erreur quand le passage par le WE est en erreur
            /// </summary>
            public static readonly string ErreurWebService = "GestionCom.Erreur.SynchroSD.ErreurWebService";
            #endregion
        }
        #endregion

        #region AchatCinqPourcent
        /// <summary>
        /// Gestion des ressources localisées pour les messages d'erreur de la saisie des 
        /// opérations d'achats de 5%(SaisieAchatCinqPourcentForm)
        /// </summary>
        public static class AchatCinqPourcent
        {
            #region Constantes
            /// <summary>
            /// Erreur lorsque le volume acheté est supérieur au volume du produit disponible
            /// </summary>
            public static readonly string  VolumeAcheteInsuffisant = "GestionCom.Stock.Erreur.AchatCinqPourcent.VolumeAcheteInsuffisant";

            /// <summary>
            /// Erreur lorsque aucun volume n'a été renseigné et enregistré par l'utilisateur pour le produit "Achat 5%"
            /// </summary>
            public static readonly string AucunVolumeRenseigne = "GestionCom.Stock.Erreur.AchatCinqPourcent.AucunVolumeRenseigne";

            /// <summary>
            /// Erreur lorsque le produit est non renseigné
            /// </summary>
            public static readonly string ProduitObligatoire = "GestionCom.Stock.Erreur.AchatCinqPourcent.ProduitObligatoire";

            /// <summary>
            /// Erreur lorsque le lot est non renseigné
            /// </summary>
            public static readonly string LotObligatoire = "GestionCom.Stock.Erreur.AchatCinqPourcent.LotObligatoire";

            /// <summary>
            /// Erreur lorsque le détail est non renseigné
            /// </summary>
            public static readonly string DetailObligatoire = "GestionCom.Stock.Erreur.AchatCinqPourcent.DetailObligatoire";
            #endregion
        }
        #endregion

        #region RegistreCaveVente
        /// <summary>
        /// Ressource pour les erreurs du form SaisieRegistreCaveVenteForm
        /// </summary>
        public static class RegistreCaveVente
        {
            #region Constantes
            /// <summary>
            /// Message à afficher si le numéro du titre de mouvement est non renseigné
            /// </summary>
            public static readonly string NrTitreMvtObligatoire = "GestionCom.Stock.Erreur.RegistreCaveVente.NrTitreMvtObligatoire";

            /// <summary>
            /// Message à afficher si la justification n'est pas modifiable
            /// </summary>
            public static readonly string JustificationNonModifiable = "GestionCom.Stock.Erreur.RegistreCaveVente.JustificationNonModifiable";

            /// <summary>
            /// Message à afficher si la variable alcool fort ne s'applique pas à l'article sélectionné
            /// </summary>
            public static readonly string AlcoolFortNonUtilisable = "GestionCom.Stock.Erreur.RegistreCaveVente.AlcoolFortNonUtilisable";

            /// <summary>
            /// Message à afficher si on ajoute une justifiction pour une derivé de vin ou alcool alors qu'il n'y a
            /// aucune sortie d'article coché (présent)
            /// </summary>
            public static readonly string LigneSansJustificationImpossible = "GestionCom.Stock.Erreur.RegistreCaveVente.LigneSansJustificationImpossible";

            /// <summary>
            /// Message à afficher si l'article sélectionné appartient à la variable "non dérivés de vin alcool pur"
            /// </summary>
            public static readonly string ArticleNonDerivesVinAlcool = "GestionCom.Stock.Erreur.RegistreCaveVente.ArticleNonDerivesVinAlcool";

            /// <summary>
            /// Message à afficher si le code capsule (variable NON_DERIVES_VIN) n'est pas renseigné
            /// </summary>
            public static readonly string CapsuleObligatoire = "GestionCom.Stock.Erreur.RegistreCaveVente.CapsuleObligatoire";

            /// <summary>
            /// Message à afficher si la justification n'est pas renseignée
            /// </summary>
            public static readonly string JustificationObligatoire = "GestionCom.Stock.Erreur.RegistreCaveVente.JustificationObligatoire";

            /// <summary>
            /// Message à afficher si on essaye de renseigner une capsule sur un article non géré par les capsules
            /// </summary>
            public static readonly string CapsuleNonRenseignable = "GestionCom.Stock.Erreur.RegistreCaveVente.CapsuleNonRenseignable";

            /// <summary>
            /// Message à afficher si le type de commercialisation du lot ne correspond à la correspondance type de commercialisation / titre de mouvement existante
            /// </summary>
            public static readonly string TypeCommercialisationLotCorrespondance = "GestionCom.Stock.Erreur.RegistreCaveVente.TypeCommLotCorrespondance";

            /// <summary>
            /// Message à afficher si la quantité n'a pas été renseignée
            /// </summary>
            public static readonly string QuantiteNonRenseignee = "GestionCom.Stock.Erreur.RegistreCaveVente.QuantiteNonRenseignee";

            /// <summary>
            /// Constante pour le message à afficher si aucune ligne n'est renseignée
            /// </summary>
            public static readonly string LigneObligatoire = "GestionCom.Stock.Erreur.RegistreCaveVente.LigneObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si le type de titre de mouvement est non renseigné
            /// </summary>
            public static readonly string TypeTitreDeMouvementObligatoire = "GestionCom.Stock.Erreur.RegistreCaveVente.TypeTitreDeMouvementObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le type de titre de mouvement n'est pas autorisé
            /// </summary>
            public static readonly string TypeTitreDeMouvementImpossible = "GestionCom.Stock.Erreur.RegistreCaveVente.TypeTitreDeMouvementImpossible";
            #endregion
        }
        #endregion

        #region Transfert Stock Commercialisable
        /// <summary>
        /// Ressource pour les erreurs du form SaisieTransfertStockCommercialisable.
        /// </summary>
        public static class TransfertStockCommercialisable
        {
            #region Constantes
            /// <summary>
            /// Constante pour le message à afficher si le lot à commercialisé n'a pas été sélectionné
            /// </summary>
            public static readonly string LotCommercialisableObligatoire = "GestionCom.Stock.Erreur.TransfertStockCommercialisable.LotCommercialisableObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le lot de destination n'a pas été saisi
            /// </summary>
            public static readonly string LotDestinationCommercialisableObligatoire = "GestionCom.Stock.Erreur.TransfertStockCommercialisable.LotDestinationCommercialisableObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le mode de création du lot de destination est sur automatique, 
            /// alors que le message devrait être créé lors du démarrage de la commercialisation. 
            /// </summary>
            public static readonly string LotDestinationAutomatique = "GestionCom.Stock.Erreur.TransfertStockCommercialisable.LotDestinationAutomatique";
            #endregion
        }
        #endregion

        #region ParamDocItalie
        /// <summary>
        /// Gestion des resources pour les parametres de documents pour l'Italie
        /// </summary>
        public static class ParamDocItalie
        {
            #region Constantes    
            /// <summary>
            /// Constante pour le message à afficher si un numéro d'enregistrement registre n'a pas été saisi
            /// </summary>
            public static readonly string NrEnregistrementRegistreObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.NrEnregistrementObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si la Province Office Registre n' a pas été saisie
            /// </summary>
            public static readonly string ProvinceOfficeRegistreObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.ProvinceOfficeRegistreObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si le type de liquidation n'a pas été saisi
            /// </summary>
            public static readonly string TypeLiquidationObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeLiquidationObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si le nombre de membres directeurs n'a pas été saisi
            /// </summary>
            public static readonly string NombreMembreDirecteurObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.NombreMembreDirecteurObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si le régime fiscale n'a pas été saisi
            /// </summary>
            public static readonly string RegimeFiscalObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.RegimeFiscalObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le N° de TVA n'a pas été saisi
            /// </summary>
            public static readonly string NrTVAObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.NrTVAObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le Capital Social n' a pas été saisi
            /// </summary>
            public static readonly string CapitalSocialObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CapitalSocialObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le mandataire existe deja sur la même période (Nom, Prénom, Siren et Date de fin)
            /// </summary>
            public static readonly string MandataireExisteDeja = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MandataireExisteDeja";

            /// <summary>
            /// Constante pour le message à afficher si' il n'existe pas d'organisation stable en Italie pour au moins une société
            /// </summary>
            public static readonly string EstAuMoinsUneSocieteNonResidenteItalie = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageSiSocieteNonResidenteItalie";

            /// <summary>
            /// Constante pour le message à afficher si le représenant fiscal n'est pas renseigné pour au moins une société
            /// </summary>
            public static readonly string EstAuMoinsUneSocieteRepresentantFiscal = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageSiSocieteUtiliseRepresentantFiscal";

            /// <summary>
            /// Constante pour le message à afficher si le formatage du code SDI est obligatoire
            /// </summary>
            public static readonly string FormatTransmissionObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.FormatTransmissionObligatoire";
            
            /// <summary>
            /// Constante pour le message à afficher si le code SDI est obligatoire
            /// </summary>
            public static readonly string CodeSDIObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CodeSDIObligatoire";
            
            /// <summary>
            /// Constante pour le message à afficher si le numero de code fiscal est ni de code de d'identification est obligatoire
            /// </summary>
            public static readonly string NrCodeFiscalOuCodeIdentificationFiscaleObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.NrCodeFiscalOuCodeIdentificationFiscaleObligatoire";
            
            /// <summary>
            /// Constante pour le message à afficher si' il n'y a aucun représentant fiscal
            /// </summary>
            public static readonly string EstAuMoinsUnRepresentantFiscal = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.EstAuMoinsUnRepresentantFiscal";
            
            /// <summary>
            /// Constante pour le message à afficher si' il n'existe pas d'organisation stable en Italie
            /// </summary>
            public static readonly string EstAuMoinsUneOrganisationStableItalie = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.EstAuMoinsUneOrganisationStableItalie";
            
            /// <summary>
            /// Constante pour le message à afficher si le format de transmission est "FPA12"
            /// </summary>
            public static readonly string CodeSDIFormatIncorrectAvecFPA12 = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CodeSDIFormatIncorrectAvecFPA12 ";
            
            /// <summary>
            /// Constante pour le message à afficher si le format de transmission est "FPR12"
            /// </summary>
            public static readonly string CodeSDIFormatIncorrectAvecFPR12 = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CodeSDIFormatIncorrectAvecFPR12";
            
            /// <summary>
            /// Constante pour le message à afficher si le format PEC adresse est incorrect  dans la section 2.2
            /// </summary>
            public static readonly string AdressePECFormatIncorrect = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.AdressePECFormatIncorrect ";

            /// <summary>
            /// Constante pour le message à afficher si le type de commentaire est manquant
            /// </summary>
            public static readonly string TypeCommentaireObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeCommentaireObligatoire ";
            
            /// <summary>
            /// Constante pour le message à afficher si le libellé est manquant
            /// </summary>
            public static readonly string LibelleObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.LibelleObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le code commentaire est manquant
            /// </summary>
            public static readonly string CodeCommentaireObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CodeCommentaireObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si le type Taxe est manquant
            /// </summary>
            public static readonly string TypeTaxeObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeTaxeObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le type code CPR est manquant
            /// </summary>
            public static readonly string TypeCodeCPRObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeCodeCPRObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le type code RIT est manquant
            /// </summary>
            public static readonly string TypeCodeRITObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeCodeRITObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le type code est différent entre le type Taxe et le premier des deux codes export
            /// </summary>
            public static readonly string TypeCodeIncoherent = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeCodeIncoherent";

            /// <summary>
            /// Constante pour le message à afficher si le mode de paiement est manquant
            /// </summary>
            public static readonly string ModalitePaiementObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.ModalitePaiementObligatoire ";

            /// <summary>
            /// Constante pour le message à afficher si l'éligibilité n'est pas cohérente avec l'IVA Ricevuta
            /// </summary>
            public static readonly string EligibiliteIncorrect = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.EligibiliteIncorrect";

            /// <summary>
            /// Constante pour le message à afficher si le type d'éligibilité TVA est obligatoire
            /// </summary>
            public static readonly string TypeEligibiliteTVAObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeEligibiliteTVAObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le type nature TVA est obligatoire
            /// </summary>
            public static readonly string TypeNatureTVAObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeNatureTVAObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si référence normative est obligatoire
            /// </summary>
            public static readonly string RefNormeObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.RefNormeObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si action à réaliser est obligatoire
            /// </summary>
            public static readonly string ActionARealiserObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.ActionARealiserObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le document à générer est obligatoire
            /// </summary>
            public static readonly string TypeDocumentAGenererObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeDocumentAGenererObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le mandataire est obligatoire
            /// </summary>
            public static readonly string MandataireObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MandataireObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si la date de debut est obligatoire
            /// </summary>
            public static readonly string DateDebutObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.DateDebutObligatoire";

            /// <summary>
            /// Constante pour le message à afficher si le format du commentaire est invalide. 
            /// Lorsqu'on exporte DTD X2 - Data transmission data, il n'est pas permis d'utiliser les caractères '&lt;' ou '&gt;',
            /// tout comme les balises.
            /// </summary>
            public static readonly string FormatCommentaireInvalide = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.FormatCommentaireInvalide";

            /// <summary>
            /// Constante pour le message à afficher si la date de debut de filtrage des documents incorrecte.
            /// </summary>
            public static readonly string DtDebutFiltrageDocumentIncorrecte = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.DtDebutFiltrageDocumentIncorrecte";

            /// <summary>
            /// Constante pour le message à afficher si la date de fin de filtrage des documents incorrecte.
            /// </summary>
            public static readonly string DtFinFiltrageDocumentIncorrecte = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.DtFinFiltrageDocumentIncorrecte";

            /// <summary>
            /// Constante pour l'erreur lorsque l'exercice est à -1 (Exercice non défini dans GC)
            /// </summary>
            public static readonly string AucunExerciceDisponible = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.AucunExerciceDisponible";
            /// <summary>
            /// Key under the ParamsDocItalie error section for a generation number that is already
            /// in use. The suffix matches the field name.
            /// </summary>
            public static readonly string NumeroGenerationUtilise = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.NumeroGenerationUtilise";

            /// <summary>
            /// Document-level key for a document that carries a purchase VAT code where a sales
            /// code is expected. Its key suffix differs from the field name, so look it up by the
            /// string, not the name. The line-level variant follows. The key string is matched
            /// exactly by the resource lookup, so keep it character for character.
            /// </summary>
            public static readonly string DocAvecTvaAchat = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageErreurTVAAchatAuLieuVente ";
            /// <summary>
            /// Line-level counterpart of DocAvecTvaAchat. Keep the two separate so a message can
            /// name a single line instead of the whole document.
            /// </summary>
            public static readonly string DocAvecTvaAchatLigne = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageErreurTVAAchat";
            /// <summary>
            /// Document-level key for a document with no VAT code at all. The key ends in
            /// MessageErreurSansTVA, not in the field name.
            /// </summary>
            public static readonly string DocSansTva = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageErreurSansTVA";
            /// <summary>
            /// Line-level counterpart of DocSansTva. Note the casing "SansTvaLigne" in the key,
            /// which differs from "SansTVA" in the document-level key; resource lookups must use
            /// the exact string.
            /// </summary>
            public static readonly string DocSansTvaLigne = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.MessageErreurSansTvaLigne";

            /// <summary>
            /// Constante pour le message à afficher si la taxe CPA est manquante pour un code TVA pour lequel une répercussion de taxe est renseigné
            /// </summary>
            public static readonly string CassaPrevidenzialeTvaObligatoire = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.CassaPrevidenzialeTvaObligatoire";

            /// <summary>
            /// Key for a third-party type that does not match, in the same ParamsDocItalie section
            /// as the other Italian export errors.
            /// </summary>
            public static readonly string TypeTiersIncoherent = "GestionCom.Documents.ExportItalie.Erreur.ParamsDocItalie.TypeTiersIncoherent";
            #endregion
        }
        #endregion

        #region CodeOnLine
        /// <summary>
        /// Gestion des resources pour le module Code OnLine.
        /// </summary>
        public static class CodeOnLine
        {
            #region Attributs
            /// <summary>
            /// Ressource d'erreur (context) pour le module
            /// </summary>
            private const string ErreurResx = "GestionCom.Import.Erreur.CodeOnline.";
            #endregion

            #region Constantes
            /// <summary>
            /// Entreprise du dossier GC non trouvé dans la liste des ID_Entreprise renvoyés par le web service
            /// </summary>
            public static readonly string AucuneEntrepriseGLN = "GestionCom.Import.Erreur.CodeOnline.AucuneEntrepriseGLN";

            /// <summary>
            /// Entreprise du dossier ne possèdent pas de GLN
            /// </summary>
            public static readonly string EntrepriseDossierSansGLN = "GestionCom.Import.Erreur.CodeOnline.EntrepriseDossierSansGLN";

            /// <summary>
            /// L'entreprise du produit ne possèdent pas de GLN
            /// </summary>
            public static readonly string EntrepriseSansGLN = "GestionCom.Import.Erreur.CodeOnline.EntrepriseSansGLN";

            /// <summary>
            /// L'entreprise du produit ne peut pas être vide
            /// </summary>
            public static readonly string EntrepriseObligatoire = "GestionCom.Import.Erreur.CodeOnline.EntrepriseObligatoire";

            /// <summary>
            /// Constante pour le message d'erreur indiquant que la suppression de filtre article est impossible
            /// </summary>
            public static readonly string SuppressionFiltreArticleImpossible = "GestionCom.Import.Erreur.CodeOnline.SuppressionFiltreArticleImpossible";
            #endregion
        }
        #endregion

        #region CodeOnLineWebService
        /// <summary>
        /// Gestion des resources pour le module Code WebService.
        /// </summary>
        public static class CodeOnLineWebService
        {
            /// <summary>
            /// GLN non reconnu par le WS DSI
            /// </summary>
            public static readonly string GLNNonReconnu = "GestionCom.Import.Erreur.CodeOnlineWebService.GLNNonReconnu";

            /// <summary>
            /// Constante pour les message d'erreurs génériques du WS format1 DSI
            /// fmt = {0} code erreur WS ; {1} message erreur WS
            /// </summary>
            public static readonly string ErreurGeneriqueWebServiceFmt = "GestionCom.Import.Erreur.CodeOnlineWebService.ErreurGeneriqueWebServiceFmt";

            /// <summary>
            /// Constante pour les messages d'erreur format2 du WS DSI
            /// fmt = {0} code erreur WS DSI ; {1} message erreur WS DSI
            /// </summary>
            public static readonly string ErreurWebServiceDSIFmt = "GestionCom.Import.Erreur.CodeOnlineWebService.ErreurWebServiceDSIFmt";

            /// <summary>
            /// Token vide renvoyé lors de l'authentification
            /// </summary>
            public static readonly string ErreurJetonVide = "GestionCom.Import.Erreur.CodeOnlineWebService.ErreurJetonVide";

            /// <summary>
            /// La réponse du DSI est vide 
            /// </summary>
            public static readonly string ErreurReponseDSIVide = "GestionCom.Import.Erreur.CodeOnlineWebService.ErreurReponseDSIVide";
        }
        #endregion

        #region ClotureSilencieuseExericce
        /// <summary>
        /// Ressource pour les erreurs de clôture silencieuse d'exercice
        /// </summary>
        public static class ClotureSilencieuseExercice
        {
            #region Attributs
            /// <summary>
            /// Attribut de chaine pour la ressource
            /// </summary>
            public static readonly string ResourceString = "GestionCom.Compta.Exercice.";
            #endregion

            #region Constantes
            /// <summary>
            /// Mouvement de caisse non comptabilisé
            /// </summary>
            public static readonly string MvtEspeceNonComptabilise = string.Concat(ResourceString, "MvtEspeceNonComptabilise");

            /// <summary>
            /// Remboursement en attente
            /// </summary>
            public static readonly string RemboursementNonComptabilise = string.Concat(ResourceString, "RemboursementNonComptabilise");
            #endregion
        }
        #endregion

        #region RepatitionProduit
        /// <summary>
        /// Ressource pour la répartition des produits
        /// </summary>
        public static class RepartitionProduit
        {
            #region Constantes
            /// <summary>
            /// Contexte pour les ressources d'erreurs
            /// </summary>
            private const string ResourceString = "GestionCom.Produits.Erreur.RepartitionProduit.";
            #endregion

            #region Attributs
            /// <summary>
            /// Erreur si le produit sélectionné n'a pas de de famille
            /// </summary>
            public static readonly string ProduitSansFamille = "GestionCom.Produits.Erreur.RepartitionProduit.ProduitSansFamille";
            #endregion
        }
        #endregion

        #region ParamMailGRCTPV
        /// <summary>
        /// Gestion des ressources localisées pour les paramètres de mail GRC du TPV
        /// </summary>
        public static class ParamMailGRCTPV
        {
            #region Constantes
            /// <summary>
            /// Contexte pour les ressources d'erreurs
            /// </summary>
            private const string ResourceString = "GestionCom.TPV.Erreur.ParamMailGRCTPV.";

            /// <summary>
            /// Constante pour le message à afficher en erreur lorque l'objet du mail est vide
            /// </summary>
            public static readonly string ObjetVide = "GestionCom.TPV.Erreur.ParamMailGRCTPV.ObjetVide";
            #endregion
        }

        #endregion

        #region DeclarationFinDeTirage
        /// <summary>
        /// Gestion des ressources de formulaire de déclaration de fin de tirage
        /// </summary>
        public static class ImpressionDeclarationFinDeTirage
        {
            /// <summary>
            /// The three keys below share the DeclarationFinTirage error section under
            /// GestionCom.Stock. The class name (ImpressionDeclarationFinDeTirage) is not part of
            /// the key, so renaming the class leaves the lookups intact.
            /// </summary>
            public  static readonly string CheminDeFichierIncorrecte = "GestionCom.Stock.Erreur.DeclarationFinTirage.CheminDeFichierIncorrecte";
            /// <summary>
            /// Key for a failed copy of the PDF, in the same section.
            /// </summary>
            public  static readonly string ErreurCopieDuPdf          = "GestionCom.Stock.Erreur.DeclarationFinTirage.ErreurCopieDuPdf";
            /// <summary>
            /// The key suffix is ErreurEntrFisc, the same as the field name. Use it as it stands.
            /// </summary>
            public  static readonly string ErreurEntrFisc            = "GestionCom.Stock.Erreur.DeclarationFinTirage.ErreurEntrFisc";
        }
        #endregion
    }
}
