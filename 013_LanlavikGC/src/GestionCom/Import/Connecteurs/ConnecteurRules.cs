/*
 * Holds the stateless rules for setting up and synchronising connectors. They build recap labels,
 * initialise and duplicate connector entities, and choose the communication mode and the generated
 * document type. They also check each setup step, keep free-zone property mappings in line with
 * the defined zones, find homonym third parties and convert a product into its exported form. No
 * state is shared: every method works on its arguments and mutates the caller's entities and lists
 * in place. Checks return a BusinessResult, and Controler picks the checks that match the step on
 * screen.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Méthodes statiques liées à la connecteurPOC.
    /// </summary>
    public static class ConnecteurRules
    {
        #region Méthodes publiques

        /// <summary>
        /// Définit le libellé des articles envoyés dans le paramétrage récap.
        /// </summary>
        /// <param name="selectionArticles">Type de sélection d'article dans le paramétrage.</param>
        /// <param name="codeFiltre">Code du filtre perso.</param>
        /// <returns>Libellé des articles envoyés.</returns>
        public static string DefinirLibelleEnvoiArticles(TypeSelectionEnvoiConnecteurEnum? selectionArticles, string codeFiltre)
        {
            // The label stays empty when the selection is null, when the value matches no case, or
            // when Filtre comes with a null filter code, so callers get an empty string rather
            // than null on those paths.
            string libelleArticles = string.Empty;

            if (selectionArticles.HasValue)
            {
                switch (selectionArticles.Value)
                {
                    // Aucun and Selection both give just the enum's resource text, with no suffix.
                    case TypeSelectionEnvoiConnecteurEnum.Aucun:
                        libelleArticles = EnumHelper.GetResourceString(selectionArticles);
                        break;

                    case TypeSelectionEnvoiConnecteurEnum.Filtre:
                        // Only a non-null code produces text. An empty but non-null code gives the
                        // resource text followed by " : " with nothing after it.
                        if (codeFiltre != null)
                        {
                            libelleArticles = EnumHelper.GetResourceString(selectionArticles);
                            libelleArticles += " : ";
                            libelleArticles += codeFiltre;
                        }
                        break;

                    case TypeSelectionEnvoiConnecteurEnum.Selection:
                        libelleArticles = EnumHelper.GetResourceString(selectionArticles);
                        break;

                    // Tous appends a space and the generic articles resource, giving "<Tous text>
                    // <Articles text>".
                    case TypeSelectionEnvoiConnecteurEnum.Tous:
                        libelleArticles = EnumHelper.GetResourceString(selectionArticles);
                        libelleArticles += " ";
                        libelleArticles += ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Articles");
                        break;
                }
            }

            return libelleArticles;
        }

        /// <summary>
        /// Définit le libellé des clients envoyés dans le paramétrage récap.
        /// </summary>
        /// <param name="selectionEnvoi">Type de sélection de client dans le paramétrage.</param>
        /// <param name="envoyerContacts">Ets-ce que les contacts sont aussi envoyés.</param>
        /// <param name="codeFiltre">Code du filtre perso.</param>
        /// <returns>Libellé des clients envoyés.</returns>
        public static string DefinirLibelleEnvoiClients(TypeSelectionEnvoiConnecteurEnum? selectionEnvoi, bool envoyerContacts, string codeFiltre)
        {
            // Same shape as the article label, but there is no Selection case: a Selection value
            // leaves the label empty whatever the contacts flag.
            string libelleClient = string.Empty;

            if (selectionEnvoi.HasValue)
            {
                switch (selectionEnvoi.Value)
                {
                    case TypeSelectionEnvoiConnecteurEnum.Aucun:
                        libelleClient = EnumHelper.GetResourceString(selectionEnvoi);
                        break;

                    // With Filtre and a null code the first block is skipped, so when contacts are
                    // also sent the label starts directly with " + " followed by the contacts
                    // text.
                    case TypeSelectionEnvoiConnecteurEnum.Filtre:
                        if (codeFiltre != null)
                        {
                            libelleClient = EnumHelper.GetResourceString(selectionEnvoi);
                            libelleClient += " : ";
                            libelleClient += codeFiltre;
                        }

                        if (envoyerContacts)
                        {
                            libelleClient += " + ";
                            libelleClient += ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Contacts");
                        }
                        break;

                    // Tous builds "<Tous text> <Clients text>" and, when contacts are sent,
                    // appends " + <Contacts text>". The contacts flag is ignored for Aucun.
                    case TypeSelectionEnvoiConnecteurEnum.Tous:
                        libelleClient = EnumHelper.GetResourceString(selectionEnvoi);
                        libelleClient += " ";
                        libelleClient += ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Clients");
                        if (envoyerContacts)
                        {
                            libelleClient += " + ";
                            libelleClient += ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Contacts");
                        }
                        break;
                }
            }

            return libelleClient;
        }

        /// <summary>
        /// Définit le libellé de réception des tiers.
        /// </summary>
        /// <param name="receptionnerTousLesClients">Est-ce que tous les clients du connecteur doivent être importés dans les contacts sur les commandes ?</param>
        /// <returns>Libellé des clients réceptionnés.</returns>
        public static string DefinirLibelleReceptionTiers(bool receptionnerTousLesClients)
        {
            string libelleClientReception = string.Empty;

            // Always returns one of two resource texts, all clients or only the clients found on
            // orders. There is no empty outcome here.
            if (receptionnerTousLesClients)
            {
                libelleClientReception = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.TousLesClients");
            }
            else
            {
                libelleClientReception = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.ClientsCommande");
            }

            return libelleClientReception;
        }

        /// <summary>
        /// Définit le libellé de réception des documents.
        /// </summary>
        /// <param name="typeDocumentGenere">Type de document généré par le connecteur.</param>
        /// <param name="genererReglement">Est-ce que les règlements sont réceptionnés ?</param>
        /// <returns>Libellé des clients réceptionnés.</returns>
        public static string DefinirLibelleReceptionDocument(DocumentCst.TypeDocumentEnum typeDocumentGenere, bool genererReglement)
        {
            string libelleReceptionDocument = string.Empty;

            // Only Commande and Livraison have a text. Any other document type, such as Devis,
            // leaves the base of the label empty.
            if (typeDocumentGenere == DocumentCst.TypeDocumentEnum.Commande)
            {
                libelleReceptionDocument = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Commandes");
            }
            else if (typeDocumentGenere == DocumentCst.TypeDocumentEnum.Livraison)
            {
                libelleReceptionDocument = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Livraisons");
            }

            // The settlement suffix is added whatever the document type, so a Devis with
            // settlements yields just " + <Règlements text>".
            if (genererReglement)
            {
                libelleReceptionDocument += " + ";
                libelleReceptionDocument += ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.Reglements");
            }

            return libelleReceptionDocument;
        }

        /// <summary>
        /// Renvoi dans un dictionnaire les noms des étapes du paramétrage de se connecteur.
        /// </summary>
        /// <returns>Dictionnaire avec le numéro de la tête et le nom de l'étape associée.</returns>
        public static Dictionary<int, string> DonnerNomsEtapesParamConnecteur()
        {
            // Keys 1 to 3 are the step numbers of the breadcrumb. They line up with Etape1 to
            // Etape3, which ConvertirEtapeCreationConnecteurVersEtapeFilAriane returns for
            // ParamBase, ParamEnvois and ParamReceptions. A new dictionary is built on each call,
            // so callers may change it freely.
            Dictionary<int, string> dicoEtapes = new Dictionary<int, string>
                {
                    { 1, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ParametrerBase") },
                    { 2, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ParametrerEnvois") },
                    { 3, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ParametrerReceptions") }
                };
            return dicoEtapes;
        }

        /// <summary>
        /// Convertir l'étape de création d'un connecteur en étape du fil d'ariane connecteur
        /// </summary>
        /// <param name="etapeCreation">Etape de création du connecteur en cours</param>
        /// <returns>Etape du fil d'ariane associée à l'étape de création en cours</returns>
        public static EtapeFilArianeEnum ConvertirEtapeCreationConnecteurVersEtapeFilAriane(EtapeCreationConnecteurEnum etapeCreation)
        {
            switch (etapeCreation)
            {
                case EtapeCreationConnecteurEnum.ParamBase: return EtapeFilArianeEnum.Etape1;
                case EtapeCreationConnecteurEnum.ParamEnvois: return EtapeFilArianeEnum.Etape2;
                case EtapeCreationConnecteurEnum.ParamReceptions: return EtapeFilArianeEnum.Etape3;
                // Any value outside the three known steps falls back to the first breadcrumb step
                // instead of throwing.
                default: return EtapeFilArianeEnum.Etape1;
            }
        }

        /// <summary>
        /// Permet d'initialiser l'entité connecteur à l'enregistrement.
        /// </summary>
        /// <param name="connecteur">Connecteur dont on veut initialiser les propriétés.</param>
        /// <param name="chemin">chemin du fichier.</param>
        public static void Initialiser(Connecteur connecteur, string chemin)
        {
            // A fresh Guid is assigned on every call, so calling this on a connector that already
            // has an identifier gives it a new identity.
            connecteur.Id = Guid.NewGuid();
            connecteur.EstVisible = true;
            // TypeConnecteur is reset to null, so the base-step check in ControlerParamBase will
            // demand a type before this connector can pass.
            connecteur.TypeConnecteur = null;
            // The same path serves as both export and import directory. The Csv branch of
            // ControlerParamBase only checks that each of them is non-blank.
            connecteur.CheminExport = chemin;
            connecteur.CheminImport = chemin;
            // Synchronisation starts in the Inconnu state with nothing awaiting reception, and the
            // update mode is set to Complete.
            connecteur.EtatSynchro = new EtatSynchroConnecteur { AttenteReception = false, TypeEtatSynchro = TypeEtatSynchroConnecteurEnum.Inconnu };
            connecteur.MAJConnecteur = TypeMiseAJourConnecteurEnum.Complete;
        }

        /// <summary>
        /// Permet d'initialiser les informations sur les familles de tiers.
        /// </summary>
        /// <param name="paramReceptionTiers">Paramétrage réception des tiers du connecteur dont on veut initialiser les propriétés.</param>
        /// <param name="paramGenTiers">Paramétrages généraux Tiers.</param>
        public static void InitialiserFamillesTiers(ParamReceptionTiersConnecteur paramReceptionTiers, ParamGenTiers paramGenTiers)
        {
            // Each default family is copied only when GuidHelper reports it set. Otherwise the
            // reception setting keeps whatever value it already held.
            if (!GuidHelper.IsNullOrEmpty(paramGenTiers.FamilleParDefautFournisseurtId))
            {
                paramReceptionTiers.FamilleFournisseurId = paramGenTiers.FamilleParDefautFournisseurtId;
            }

            if (!GuidHelper.IsNullOrEmpty(paramGenTiers.FamilleParDefautClientId))
            {
                // The client default is read through .Value; the preceding GuidHelper check is
                // what guards this access.
                paramReceptionTiers.FamilleClientId = paramGenTiers.FamilleParDefautClientId.Value;
            }
        }

        /// <summary>
        /// Intialiser les données de réception de documents
        /// </summary>
        /// <param name="paramReceptionDoc">Paramétrage réception de documents</param>
        /// <param name="societeEntreeAppliId">Société d'entrée via l'application de l'utilisateur connecté</param>
        /// <param name="siteId">Site de l'utilisateur connecté</param>
        public static void InitialiserReceptionDocuments(ParamReceptionDocumentsConnecteur paramReceptionDoc, Guid societeEntreeAppliId, Guid siteId)
        {
            // The entry company of the application is written to both the assigned company and the
            // assigned depot. An empty identifier leaves both unchanged.
            if (!GuidHelper.IsNullOrEmpty(societeEntreeAppliId))
            {
                paramReceptionDoc.EntrepriseAffecteeId = societeEntreeAppliId;
                paramReceptionDoc.DepotAffecteId = societeEntreeAppliId;
            }

            if (!GuidHelper.IsNullOrEmpty(siteId))
            {
                paramReceptionDoc.SiteAffecteId = siteId;
            }

            // Whatever the identifiers, the list of states to integrate and the assigned state are
            // always cleared, so no previous state selection carries over.
            paramReceptionDoc.ListeEtatId.Clear();
            paramReceptionDoc.EtatAffecte = null;
        }

        /// <summary>
        /// Permet d'initialiser les éléments du filtre de l'historique de synchro.
        /// </summary>
        /// <param name="filtre">Filtre dont on veut initialiser les propriétés.</param>
        /// <param name="connecteurId">Identifiant du connecteur sélectionné par défaut.</param>
        public static void InitialiserFiltre(FiltreHistoriqueSynchroConnecteur filtre, Guid connecteurId)
        {
            // The default window runs from two months back up to today, on the local date with no
            // time part. AddMonths clamps the day, so on a 31st the start falls on the last day of
            // a shorter month. Treated errors start hidden.
            filtre.DateDebut = DateTime.Today.AddMonths(-2);
            filtre.DateFin = DateTime.Today;
            filtre.ConnecteurId = connecteurId;
            filtre.EstErreursTraiteesAffichees = false;
        }

        /// <summary>
        /// Permet de dupliquer un connecteur.
        /// </summary>
        /// <param name="connecteurADupliquer">Connecteur à dupliquer.</param>
        /// <returns>Connecteur dupliqué.</returns>
        public static Connecteur DupliquerConnecteur(Connecteur connecteurADupliquer)
        {
            // CloneableManager.DeepCopy fills the new object from the source, then the identity,
            // site and synchronisation fields are reset below. Only the new object is written to
            // afterwards.
            Connecteur connecteur = new Connecteur();
            CloneableManager.DeepCopy(connecteurADupliquer, connecteur);

            connecteur.Id = Guid.NewGuid();
            // Code is set to null so the duplicate must receive a code of its own.
            // ControlerParamBase rejects a blank code at the base step.
            connecteur.Code = null;
            connecteur.EstVisible = true;
            // Key, web address and external language are blanked, so the duplicate must be
            // connected to its own site before WebService checks pass.
            connecteur.Cle = string.Empty;
            connecteur.AdresseSiteWeb = string.Empty;
            connecteur.CodeLangueExterne = string.Empty;
            // These lines read ParamReceptionDocuments and EtatSynchro on the copy, so the source
            // must have both populated for the deep copy to bring them across.
            connecteur.ParamReceptionDocuments.ListeEtatId.Clear();
            connecteur.ParamReceptionDocuments.EtatAffecte = null;
            // The waiting flag and both dates are cleared and the state is set back to Inconnu, so
            // the duplicate starts with no synchronisation history.
            connecteur.EtatSynchro.AttenteReception = false;
            connecteur.EtatSynchro.DtDernierEnvoi = null;
            connecteur.EtatSynchro.DtDerniereReception = null;
            connecteur.EtatSynchro.TypeEtatSynchro = TypeEtatSynchroConnecteurEnum.Inconnu;

            return connecteur;
        }

        /// <summary>
        /// Permet de définir le mode de communication en fonction du type de connecteur.
        /// </summary>
        /// <param name="typeconnecteur">Type de connecteur.</param>
        /// <returns>Mode de communication du connecteur.</returns>
        public static ModeCommunicationConnecteurEnum DefinirModeCommunication(TypeConnecteurEnum typeconnecteur)
        {
            ModeCommunicationConnecteurEnum modeCommunication;
            // Prestashop and Isaweb communicate through a web service; every other type is treated
            // as Csv. The result decides whether ControlerParamBase requires the site address and
            // key, or the export and import paths.
            switch (typeconnecteur)
            {
                case TypeConnecteurEnum.Prestashop:
                case TypeConnecteurEnum.Isaweb:
                    modeCommunication = ModeCommunicationConnecteurEnum.WebService;
                    break;

                default:
                    modeCommunication = ModeCommunicationConnecteurEnum.Csv;
                    break;
            }

            return modeCommunication;
        }

        /// <summary>
        /// Permet de définir le type de document utilisé par le conecteur selon le type de connecteur et modules du client.
        /// </summary>
        /// <param name="typeconnecteur">Type de connecteur.</param>
        /// <param name="possedeModuleBCResaPrimActif">Indique si le module Bon de commande ou Reservation primaire est  actif.</param>
        /// <param name="possedeModuleBLActif">Indique si le module Bon de livraison actif.</param>
        /// <returns>Type de document utilisé par le connecteur.</returns>
        public static DocumentCst.TypeDocumentEnum DefinirTypeDocument(TypeConnecteurEnum typeconnecteur, bool possedeModuleBCResaPrimActif, bool possedeModuleBLActif)
        {
            // Devis is the fallback when neither the order rule nor the delivery rule applies.
            DocumentCst.TypeDocumentEnum typeDocument = DocumentCst.TypeDocumentEnum.Devis;

            // Commande needs the order module, a type other than Isaweb, and either no delivery
            // module or a type other than Pgi. Traces: Pgi with both modules gives Livraison, and
            // Pgi with only the order module gives Commande. Isaweb with both gives Livraison, and
            // Isaweb with only the order module gives Devis. Without any module the result is
            // Devis.
            if (possedeModuleBCResaPrimActif
                && typeconnecteur != TypeConnecteurEnum.Isaweb
                && (!possedeModuleBLActif
                    || typeconnecteur != TypeConnecteurEnum.Pgi))
            {
                typeDocument = DocumentCst.TypeDocumentEnum.Commande;
            }
            else if (possedeModuleBLActif)
            {
                typeDocument = DocumentCst.TypeDocumentEnum.Livraison;
            }

            return typeDocument;
        }

        /// <summary>
        /// Permet de vérifier que le basse statut utilisée était le bon selon les modules actifs du client.
        /// </summary>
        /// <param name="possedeModuleBL">Le module BL est-il actif ?</param>
        /// <param name="possedeModuleBC">Le module BC (BCResa+BCPrim+Précommande) est-il actif ?</param>
        /// <param name="connecteur">connecteur que l'on souhaite vérifier</param>
        public static void VerifierTypeDocument(bool possedeModuleBL, bool possedeModuleBC, Connecteur connecteur)
        {
            // The two checks run in this order and the second sees the result of the first.
            // Without the order module a Commande becomes Livraison, and without the delivery
            // module a Livraison becomes Commande. With neither module, a Commande goes to
            // Livraison and back to Commande, and a Livraison also ends as Commande; Devis is
            // never touched.
            if (!possedeModuleBC
                && connecteur.ParamReceptionDocuments.TypeDocumentGenere == DocumentCst.TypeDocumentEnum.Commande)
            {
                connecteur.ParamReceptionDocuments.TypeDocumentGenere = DocumentCst.TypeDocumentEnum.Livraison;
            }

            if (!possedeModuleBL
                && connecteur.ParamReceptionDocuments.TypeDocumentGenere == DocumentCst.TypeDocumentEnum.Livraison)
            {
                connecteur.ParamReceptionDocuments.TypeDocumentGenere = DocumentCst.TypeDocumentEnum.Commande;
            }
        }

        /// <summary>
        /// Test de l'entité (vérification des champs obligatoires liés à la saisie utilisateur) .
        /// <param name="connecteurAControler">Entité connecteur à tester.</param>
        /// <param name="estTestConnexionReussi">Booléen indiquant si le test de connexion a réussi ou non.</param>
        /// <param name="etapeCreation">Etape en cours d'affichage dans le paramétrage du connecteur</param>
        /// <param name="listZoneLibre">Liste des zones libres alimentées</param>
        /// <param name="estAchatActif">Le module Achat est-il actif ?</param>
        /// <param name="familleClientACompteCentralisateur">La famille client associée au connecteur a-t-elle un compte centralisateur ?</param>
        /// <param name="familleFourACompteCentralisateur">La famille fournisseur associée au connecteur a-t-elle un compte centralisateur ?</param>
        /// <param name="possedeModuleConnecteurClient">indique si le module Connecteur Client est actif</param>
        /// <param name="possedeModuleBonLivraisonOuCommande">Indique si le module bon de livraison ou bon de commande (BCResa+BCPrim+Précommande) est actif.</param>
        /// <returns>Résultat du test : si List&lt;string&gt; vide, le métier est consistant.</returns>
        /// </summary>
        public static BusinessResult Controler(Connecteur connecteurAControler, bool estTestConnexionReussi, EtapeCreationConnecteurEnum etapeCreation, List<ArticleZoneLibre> listZoneLibre, bool estAchatActif, bool familleClientACompteCentralisateur, bool familleFourACompteCentralisateur, bool possedeModuleConnecteurClient, bool possedeModuleBonLivraisonOuCommande)
        {
            // Only the checks of the step currently on screen run; other steps are not rechecked
            // here. An unknown step returns an empty result. Arguments that the chosen step does
            // not use are ignored.
            BusinessResult br = new BusinessResult();

            if (etapeCreation == EtapeCreationConnecteurEnum.ParamBase)
            {
                br.Merge(ControlerParamBase(connecteurAControler, estTestConnexionReussi));
            }
            else if (etapeCreation == EtapeCreationConnecteurEnum.ParamEnvois)
            {
                br.Merge(ControlerParamEnvois(connecteurAControler, listZoneLibre));
            }
            else if (etapeCreation == EtapeCreationConnecteurEnum.ParamReceptions)
            {
                br.Merge(ControlerParamReceptions(connecteurAControler, estAchatActif, familleClientACompteCentralisateur, familleFourACompteCentralisateur, possedeModuleConnecteurClient, possedeModuleBonLivraisonOuCommande));
            }

            return br;
        }

        /// <summary>
        /// Contrôler si le volumétrie des documents est suffisante pour réceptionner
        /// </summary>
        /// <param name="nbDocumentsReceptionnes">Nombre de documents déjà réceptionnés</param>
        /// <param name="nbDocumentsRestants">Nombre de documents restants</param>
        /// <returns>Retourne true si la volumétrie est suffisante, false sinon</returns>
        public static bool ControlerVolumetrieSuffisante(int nbDocumentsReceptionnes, int nbDocumentsRestants)
        {
            bool resultat;
            // The result is false when nothing remains (zero or negative) or when more documents
            // were already received than remain, and true otherwise. Examples: 3 received and 5
            // remaining gives true, 5 and 5 gives true, 6 and 5 gives false, and any count with 0
            // remaining gives false.
            if (nbDocumentsRestants <= 0 || (nbDocumentsRestants > 0 && nbDocumentsReceptionnes > nbDocumentsRestants))
            {
                resultat = false;
            }
            else
            {
                resultat = true;
            }

            return resultat;
        }

        /// <summary>
        /// Aucun tiers fichier n'a été défini, on supprime le code du tiers pour qu'il ne soit pas bloqué en MAJ dans la cas où le code serait "NONAME"
        /// </summary>
        /// <param name="tiersAImporter">Tiers à importer de l'écran de réception</param>
        /// <param name="tiersConnecteur">Tiers connecteur de l'écran de réception</param>
        public static void ViderCodeSiNouveauTiersSansCode(Lanlavik.GC.GestionCom.Import.TiersAImporter tiersAImporter, TiersConnecteur tiersConnecteur)
        {
            // Both arguments must be non-null; Requires.NotNull rejects them before any code is
            // read.
            Requires.NotNull(tiersAImporter, "tiersAImporter");
            Requires.NotNull(tiersConnecteur, "tiersConnecteur");

            // The marker constant only has to appear somewhere inside the code, because Contains
            // is an ordinal substring test. When it does, both the import row and the connector
            // tiers lose their code, so no later update is tied to the placeholder code.
            if (!string.IsNullOrEmpty(tiersAImporter.Code) && tiersAImporter.Code.Contains(GestionComCst.Connecteur.NouveauTiersSansCode))
            {
                tiersAImporter.Code = null;
                tiersConnecteur.Code = null;
            }
        }

        /// <summary>
        /// Permet de tester un produit GC par rapport à un produit proposé
        /// </summary>
        /// <param name="connecteur">Connecteur dont on veut initialiser des informations</param>
        /// <param name="listeReceptionArticle">Liste des produits du connecteur</param>
        /// <param name="produitKeyPropose">Produit proposé par l'impor</param>
        /// <returns>Résultat du test : si List&lt;string&gt; vide, le métier est consistant.</returns>
        public static BusinessResult ControlerReceptionArticleProduitKey(Connecteur connecteur, IEnumerable<ReceptionArticleConnecteur> listeReceptionArticle, EntityKey produitKeyPropose)
        {
            Requires.NotNull(listeReceptionArticle, "listeReceptionArticle");
            Requires.NotNull(connecteur, "connecteur");

            BusinessResult br = new BusinessResult();

            // The duplicate check runs only for Isaweb connectors and only when a product was
            // proposed. For every other type the result is empty.
            if (connecteur.TypeConnecteur == TypeConnecteurEnum.Isaweb && produitKeyPropose != null)
            {
                foreach (ReceptionArticleConnecteur reception in listeReceptionArticle)
                {
                    // Both keys are read through their "Id" entry cast to Guid, and a reception
                    // without a product key is skipped. Each reception already pointing to the
                    // same product adds its own error naming its external article label, so two
                    // such rows give two errors.
                    if (reception.ProduitKey != null && Object.Equals((Guid)reception.ProduitKey["Id"], (Guid)produitKeyPropose["Id"]))
                    {
                        br.AddError(BusinessErrorKindsGestionCom.Connecteur.ArticleEnDouble, BusinessErrorResGestionCom.Connecteur.ArticleEnDouble, reception.LibelleArticleExterne);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Permet de tester un tiers connecteur par rapport à un code tiers GC
        /// </summary>
        /// <param name="connecteur">Connecteur dont on veut initialiser des informations</param>
        /// <param name="listeTiersConnecteur">Liste des tiers trouvés dans le fichier</param>
        /// <param name="codetiersPropose">Tiers proposé par l'impor</param>
        /// <returns>Résultat du test : si List&lt;string&gt; vide, le métier est consistant.</returns>
        public static BusinessResult ControlerTiersConnecteur(Connecteur connecteur, IEnumerable<TiersConnecteur> listeTiersConnecteur, string codetiersPropose)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(listeTiersConnecteur, "listeTiersConnecteur");

            BusinessResult br = new BusinessResult();

            // Isaweb only. The proposed code is compared with every CodeTiersMaj in the list,
            // ignoring case, so "c01" collides with "C01". A null proposed code matches a tiers
            // whose CodeTiersMaj is also null. At most one error is added, however many tiers
            // collide.
            if (connecteur.TypeConnecteur == TypeConnecteurEnum.Isaweb && listeTiersConnecteur.Any(t => string.Equals(t.CodeTiersMaj, codetiersPropose, StringComparison.OrdinalIgnoreCase)))
            {
                br.AddError(BusinessErrorKindsGestionCom.Connecteur.ClientEnDouble, BusinessErrorResGestionCom.Connecteur.ClientEnDouble);
            }

            return br;
        }

        /// <summary>
        /// Permet de contrôler qu'il n'y a pas de TiersCodeGC qui sont ajouté plusieurs fois dans la liste des tiers à intégrer.
        /// </summary>
        /// <param name="listeTiersConnecteurs">Liste des tiers connecteurs.</param>
        /// <returns>Résultat du test : si List&lt;string&gt; vide, le métier est consistant.</returns>
        public static BusinessResult ControlerDoublonSelectionTiersConnecteur(List<TiersConnecteur> listeTiersConnecteurs)
        {
            Requires.NotNull(listeTiersConnecteurs, "listeTiersConnecteurs");

            BusinessResult br = new BusinessResult();

            List<string> listeMessage = new List<string>();
            // Tiers with no update code are left out. The rest are grouped by CodeTiersMaj using
            // default string equality, which is case-sensitive, and only groups of two or more are
            // kept. Every member of such a group contributes a line, so two tiers sharing "C1"
            // give two lines while "C1" and "c1" are not grouped.
            foreach (var grp in listeTiersConnecteurs.Where(x => !String.IsNullOrEmpty(x.CodeTiersMaj)).GroupBy(x => x.CodeTiersMaj, x => x).Where(x => x.Count() > 1))
            {
                // dans ce cas il faut avoir le nom associé à chaque code
                foreach (TiersConnecteur tiers in grp)
                {
                    // DonnerLibellePartiel gets the dash flag, so each line reads " - <prénom>
                    // <nom> : <code>". When both names are blank, no dash is produced and the line
                    // is just " : <code>".
                    listeMessage.Add(DonnerLibellePartiel(true, tiers.Prenom, tiers.Nom) + " : " + tiers.CodeTiersMaj);
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(listeMessage))
            {
                // All lines are joined with the platform newline into one error, so one duplicate
                // group or several give exactly one error.
                br.AddError(BusinessErrorKindsGestionCom.Connecteur.TiersGCEnDouble, BusinessErrorResGestionCom.Connecteur.TiersGCEnDouble, String.Join(Environment.NewLine, listeMessage));
            }

            return br;
        }

        /// <summary>
        /// Permet de créer un rapport pour un fichier de synchronisation d'un connecteur
        /// </summary>
        /// <param name="code">code de l'élément non mis à jour (on le fait définir par le demandeur)</param>
        /// <param name="nomFichier">Nom du fichier</param>
        /// <param name="estEnErreur">Est-ce une erreur ou non</param>
        /// <param name="typeDonneesSynchro">Type du fichier (voir TYpeDonneesSynchroConnecteurEnum)</param>
        /// <param name="listeMessage">liste des messages d'erreurs liés au fichier</param>
        /// <returns>Retourne le rapport de synchro</returns>
        public static RapportSynchroConnecteur CreerRapportSynchroConnecteur(string code, string nomFichier, bool estEnErreur, TypeDonneesSynchroConnecteurEnum typeDonneesSynchro, List<string> listeMessage = null)
        {
            // The report is built from the arguments as given. Messages, when present, are
            // appended to the report's own list rather than replacing it; a null or empty list
            // adds nothing.
            RapportSynchroConnecteur rapportSynchro = new RapportSynchroConnecteur()
                {
                    Code = code,
                    NomFichier = nomFichier,
                    EstEnErreur = estEnErreur,
                    TypeDonneesSyncho = typeDonneesSynchro
                };

            if (!EnumerableHelper.IsNullOrEmpty(listeMessage))
            {
                rapportSynchro.ListeMessages.AddRange(listeMessage);
            }

            return rapportSynchro;
        }

        /// <summary>
        /// Permet d'alimenter une liste de rapport de synchro pour pouvoir les afficher après dans l'écran de réception
        /// </summary>
        /// <param name="dicoRapportsSynchroConnecteur">liste dans laquelle on rajoute le rapport</param>
        /// <param name="rapportSynchro">Le rapport que l'on souhaite rajouter </param>
        public static void AlimenterDictionnaireRapportsSynchroConnecteur(Dictionary<string, RapportSynchroConnecteur> dicoRapportsSynchroConnecteur, RapportSynchroConnecteur rapportSynchro)
        {
            // Reports are merged under the file name followed directly by the code, with no
            // separator; for example "clients.csv" and "C01" give the key "clients.csvC01".
            string cle = rapportSynchro.NomFichier + rapportSynchro.Code;
            if (!dicoRapportsSynchroConnecteur.ContainsKey(cle))
            {
                dicoRapportsSynchroConnecteur.Add(cle, rapportSynchro);
            }
            else
            {
                // For a key already present, the stored report is kept and updated in place. It
                // becomes in error if either report is, and the new messages are appended after
                // the old ones. The second report object itself is not stored.
                RapportSynchroConnecteur rp = dicoRapportsSynchroConnecteur[cle];
                rp.EstEnErreur = rapportSynchro.EstEnErreur || rp.EstEnErreur;
                rp.ListeMessages.AddRange(rapportSynchro.ListeMessages);
            }
        }

        /// <summary>
        /// Permet de générer de manière consistance l'identifiant d'un document dans les rapports. 
        /// </summary>
        /// <param name="document">Document que l'ons souhaite générer l'identifiant</param>
        /// <returns>Identifiant généré</returns>
        public static string GenererIdentifiantRapportDocument(DocumentConnecteur document)
        {
            string cle = string.Empty;
            // The client code is added only after an external document number. Without a number
            // the identifier is empty even if a client code is set. For example, number "CMD12"
            // with client "C1" gives "CMD12 / C1", and the number alone gives "CMD12".
            if (!EnumerableHelper.IsNullOrEmpty(document.NumeroDocumentExterne))
            {
                cle += document.NumeroDocumentExterne;
                if (!EnumerableHelper.IsNullOrEmpty(document.CodeClient))
                {
                    cle += " / " + document.CodeClient;
                }
            }

            return cle;
        }

        /// <summary>
        /// Permet de générer de manière consistance l'identifiant d'un tiers dans les rapports. 
        /// </summary>
        /// <param name="ligneTiersAImporter">Ligne du fichier tiers que l'on souhaite générer l'identifiant</param>
        /// <returns>Identifiant généré</returns>
        public static string GenererIdentifiantRapportTiers(string[] ligneTiersAImporter)
        {
            string cle = string.Empty;
            // The row needs at least six columns, because columns 3, 4 and 5 are read as nom,
            // prénom and code. A shorter row yields an empty identifier.
            if (ligneTiersAImporter.Length > 5)
            {
                string nom = ligneTiersAImporter[3];
                string prenom = ligneTiersAImporter[4];
                string code = ligneTiersAImporter[5];

                // Parts are added in the order code, nom, prénom, each preceded by " / " only when
                // something was already written. For example, code "C42" with an empty nom and
                // prénom "P" gives "C42 / P", and a nom alone gives just the nom.
                if (!EnumerableHelper.IsNullOrEmpty(code))
                {
                    cle += code;
                }

                if (!EnumerableHelper.IsNullOrEmpty(nom))
                {
                    if (!EnumerableHelper.IsNullOrEmpty(cle))
                    {
                        cle += " / ";
                    }

                    cle += nom;
                }

                if (!EnumerableHelper.IsNullOrEmpty(prenom))
                {
                    if (!EnumerableHelper.IsNullOrEmpty(cle))
                    {
                        cle += " / ";
                    }

                    cle += prenom;
                }
            }

            return cle;
        }

        /// <summary>
        /// Uses the same code, nom, prénom order and " / " separator as the row-based overload, but
        /// reads the tiers' Code, Nom and Prenom. A null tiers yields an empty string.
        /// </summary>
        public static string GenererIdentifiantRapportTiers(TiersConnecteur tiersConnecteur)
        {
            string cle = string.Empty;
            if (tiersConnecteur != null)
            {
                if (!EnumerableHelper.IsNullOrEmpty(tiersConnecteur.Code))
                {
                    cle += tiersConnecteur.Code;
                }

                if (!EnumerableHelper.IsNullOrEmpty(tiersConnecteur.Nom))
                {
                    if (!EnumerableHelper.IsNullOrEmpty(cle))
                    {
                        cle += " / ";
                    }

                    cle += tiersConnecteur.Nom;
                }

                if (!EnumerableHelper.IsNullOrEmpty(tiersConnecteur.Prenom))
                {
                    if (!EnumerableHelper.IsNullOrEmpty(cle))
                    {
                        cle += " / ";
                    }

                    cle += tiersConnecteur.Prenom;
                }
            }

            return cle;
        }

        /// <summary>
        /// Permet de gérer les zones libres du paramétrage envoi article.
        /// </summary>
        /// <param name="listCorrespondance">Liste de correscondance des propriétés articles.</param>
        /// <param name="listeZonesLibres">Liste des valeurs des zones libres dans GC.</param>
        public static void GererAffichageZonesLibres(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance, List<ArticleZoneLibre> listeZonesLibres)
        {
            // Removal runs before addition, so stale free-zone mappings are dropped before missing
            // ones are added; the caller's list is changed in place. Example: with zones Alpha 1
            // and Num 2 defined and mappings ZAlpha1 and ZDate1 present, ZDate1 is removed,
            // ZAlpha1 stays untouched and ZNum2 is added as selected.
            GererSuppressionZonesLibres(listCorrespondance, listeZonesLibres);
            AjoutZonesLibres(listCorrespondance, listeZonesLibres);
        }

        private static void AjoutZonesLibres(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance, List<ArticleZoneLibre> listeZonesLibres)
        {
            // Each defined free zone goes, by its type, to the helper that adds its mapping. A
            // type that matches no case is ignored.
            foreach (ArticleZoneLibre zoneLibre in listeZonesLibres)
            {
                switch (zoneLibre.TypeZoneLibre)
                {
                    case TypeZoneLibreArticleEnum.Liste:
                        AjoutZonesLibresListe(zoneLibre, listCorrespondance);
                        break;

                    case TypeZoneLibreArticleEnum.Date:
                        AjoutZonesLibresDate(zoneLibre, listCorrespondance);
                        break;

                    case TypeZoneLibreArticleEnum.Alpha:
                        AjoutZonesLibresTexte(zoneLibre, listCorrespondance);
                        break;

                    case TypeZoneLibreArticleEnum.Num:
                        AjoutZonesLibresNum(zoneLibre, listCorrespondance);
                        break;
                }
            }
        }

        private static void AjoutZonesLibresListe(ArticleZoneLibre zoneLibre, List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            // Only orders 1 to 4 have a mapping property, so a zone with any other order adds
            // nothing. A mapping already present for the property is left as is, including its
            // selection and external property, so repeated calls create no duplicates.
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 1)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe1))
                {
                    // New mappings start selected with no external property. For Prestashop,
                    // ControlerParamEnvoisCorrespondance reports each such selected mapping until
                    // an external property is chosen.
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZListe1,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
            
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 2)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe2))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZListe2,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
            
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 3)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe3))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZListe3,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
            
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 4)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe4))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZListe4,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
        }

        private static void AjoutZonesLibresDate(ArticleZoneLibre zoneLibre, List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            // Date zones only have orders 1 and 2, mapped to ZDate1 and ZDate2; a higher order
            // adds nothing.
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && zoneLibre.Ordre == 1)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate1))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZDate1,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && zoneLibre.Ordre == 2)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate2))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZDate2,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
        }

        private static void AjoutZonesLibresTexte(ArticleZoneLibre zoneLibre, List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            // Text zones follow the same rule as list zones: orders 1 to 4 map to ZAlpha1 to
            // ZAlpha4, and existing mappings are kept untouched.
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 1)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha1))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZAlpha1,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 2)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha2))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZAlpha2,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 3)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha3))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZAlpha3,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 4)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha4))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZAlpha4,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
        }

        private static void AjoutZonesLibresNum(ArticleZoneLibre zoneLibre, List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            // Numeric zones map orders 1 to 4 onto ZNum1 to ZNum4 in the same way.
            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 1)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum1))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZNum1,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 2)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum2))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZNum2,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 3)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum3))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZNum3,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 4)
            {
                if (!listCorrespondance.Exists(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum4))
                {
                    listCorrespondance.Add(new CorrespondanceProprieteArticleConnecteur()
                    {
                        ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZNum4,
                        ProprieteArticleExterneConnecteur = null,
                        EstSelectionnee = true
                    });
                }
            }
        }

        private static void GererSuppressionZonesLibres(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance, List<ArticleZoneLibre> listeZonesLibres)
        {
            // Candidates are first collected in a separate list and removed afterwards. Removing
            // from listCorrespondance while DefinirCorrespondanceZonesLibresASupprimer enumerates
            // it would make the enumeration throw.
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondance = new List<CorrespondanceProprieteArticleConnecteur>();
            listeCorrespondance.AddRange(DefinirCorrespondanceZonesLibresASupprimer(listCorrespondance, listeZonesLibres));
            SupprimerCorrespondanceZonesLibres(listCorrespondance, listeCorrespondance);
        }

        private static List<CorrespondanceProprieteArticleConnecteur> DefinirCorrespondanceZonesLibresASupprimer(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance, List<ArticleZoneLibre> listeZonesLibres)
        {
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondanceASupprimer = new List<CorrespondanceProprieteArticleConnecteur>();

            foreach (CorrespondanceProprieteArticleConnecteur cor in listCorrespondance)
            {
                // Mappings that are not free zones, such as codes or prices, are never candidates.
                // A free-zone mapping goes to all four type helpers, but only the helper whose
                // switch covers its property can return it, so each mapping is collected at most
                // once.
                if (EstUneZoneLibre(cor))
                {
                    listeCorrespondanceASupprimer.AddRange(DonnerListeCorrespondanceZoneLibreAlphaASupprimer(cor, listeZonesLibres));
                    listeCorrespondanceASupprimer.AddRange(DonnerListeCorrespondanceZoneLibreListeASupprimer(cor, listeZonesLibres));
                    listeCorrespondanceASupprimer.AddRange(DonnerListeCorrespondanceZoneLibreDateASupprimer(cor, listeZonesLibres));
                    listeCorrespondanceASupprimer.AddRange(DonnerListeCorrespondanceZoneLibreNumASupprimer(cor, listeZonesLibres));
                }
            }

            return listeCorrespondanceASupprimer;
        }

        private static List<CorrespondanceProprieteArticleConnecteur> DonnerListeCorrespondanceZoneLibreAlphaASupprimer(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZonesLibres)
        {
            List<CorrespondanceProprieteArticleConnecteur> listCorrespondanceASupprimer = new List<CorrespondanceProprieteArticleConnecteur>();

            switch (cor.ProprieteArticleConnecteur)
            {
                case ProprieteArticleConnecteurEnum.ZAlpha1:
                    // A mapping is dropped when no defined zone has the matching type and order.
                    // The zone's other data, such as its label, plays no part.
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 1) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZAlpha2:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 2) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZAlpha3:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 3) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZAlpha4:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 4) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
            }

            return listCorrespondanceASupprimer;
        }

        private static List<CorrespondanceProprieteArticleConnecteur> DonnerListeCorrespondanceZoneLibreListeASupprimer(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZonesLibres)
        {
            List<CorrespondanceProprieteArticleConnecteur> listCorrespondanceASupprimer = new List<CorrespondanceProprieteArticleConnecteur>();

            switch (cor.ProprieteArticleConnecteur)
            {
                case ProprieteArticleConnecteurEnum.ZListe1:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 1) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZListe2:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 2) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZListe3:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 3) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZListe4:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 4) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
            }

            return listCorrespondanceASupprimer;
        }

        private static List<CorrespondanceProprieteArticleConnecteur> DonnerListeCorrespondanceZoneLibreDateASupprimer(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZonesLibres)
        {
            List<CorrespondanceProprieteArticleConnecteur> listCorrespondanceASupprimer = new List<CorrespondanceProprieteArticleConnecteur>();

            switch (cor.ProprieteArticleConnecteur)
            {
                case ProprieteArticleConnecteurEnum.ZDate1:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && x.Ordre == 1) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZDate2:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && x.Ordre == 2) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
            }

            return listCorrespondanceASupprimer;
        }

        private static List<CorrespondanceProprieteArticleConnecteur> DonnerListeCorrespondanceZoneLibreNumASupprimer(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZonesLibres)
        {
            List<CorrespondanceProprieteArticleConnecteur> listCorrespondanceASupprimer = new List<CorrespondanceProprieteArticleConnecteur>();

            switch (cor.ProprieteArticleConnecteur)
            {
                case ProprieteArticleConnecteurEnum.ZNum1:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 1) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZNum2:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 2) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZNum3:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 3) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
                case ProprieteArticleConnecteurEnum.ZNum4:
                    if (listeZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 4) == null)
                    {
                        listCorrespondanceASupprimer.Add(cor);
                    }
                    break;
            }

            return listCorrespondanceASupprimer;
        }

        /// <summary>
        /// Lists the fourteen free-zone properties handled here: four text, two date, four list and
        /// four numeric. Any other property counts as an ordinary mapping.
        /// </summary>
        private static bool EstUneZoneLibre(CorrespondanceProprieteArticleConnecteur cor)
        {
            bool estUneZoneLibre = false;

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha1
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha2
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha3
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha4
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate1
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate2
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe1
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe2
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe3
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe4
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum1
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum2
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum3
                || cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum4)
            {
                estUneZoneLibre = true;
            }

            return estUneZoneLibre;
        }

        private static void SupprimerCorrespondanceZonesLibres(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance, List<CorrespondanceProprieteArticleConnecteur> listeCorrespondanceASupprimer)
        {
            // Each candidate is removed through List.Remove, which deletes only the first element
            // it considers equal.
            foreach (CorrespondanceProprieteArticleConnecteur cor in listeCorrespondanceASupprimer)
            {
                listCorrespondance.Remove(cor);
            }
        }

        /// <summary>
        /// Permet de supprimer tous les items des zones libres de la liste des correspondances de zones libres.
        /// Normalement ils seront rajoutés juste après au moment de l'affichage.
        /// </summary>
        /// <param name="listCorrespondance">Liste de correscondance des propriétés articles.</param>
        public static void SupprimerToutesZonesLibres(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            // Removes at most one mapping per free-zone property. Find returns the first match or
            // null, and Remove with null just returns false, so properties that are absent do no
            // harm. A list holding the same property twice keeps the second copy.
            SupprimerToutesZonesLibresListe(listCorrespondance);
            SupprimerToutesZonesLibresDate(listCorrespondance);
            SupprimerToutesZonesLibrestexte(listCorrespondance);
            SupprimerToutesZonesLibresNum(listCorrespondance);
        }

        private static void SupprimerToutesZonesLibresListe(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe1));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe2));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe3));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe4));
        }

        private static void SupprimerToutesZonesLibresDate(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate1));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate2));
        }

        private static void SupprimerToutesZonesLibrestexte(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha1));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha2));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha3));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha4));
        }

        private static void SupprimerToutesZonesLibresNum(List<CorrespondanceProprieteArticleConnecteur> listCorrespondance)
        {
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum1));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum2));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum3));
            listCorrespondance.Remove(listCorrespondance.Find(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum4));
        }

        /// <summary>
        /// Permet de savoir si le client que l'on est en train de créer ou modifier  est le même que le tiers homonyme GC
        /// </summary>
        /// <param name="tiersConnecteurAImporter">Tiers connecteur que l'on souhaite importer</param>
        /// <param name="tiersExistant">Tiers existant</param>
        /// <param name="typeConnecteur">Type du connecteur</param>
        /// <returns>Retourn true si les tiers sont identiques false sinon</returns>
        internal static bool GererHomonymieTiers(TiersConnecteur tiersConnecteurAImporter, TiersConnecteur tiersExistant, TypeConnecteurEnum typeConnecteur)
        {
            bool sontHomonymes = false;

            // Pas de test d'homonyme sur isaweb, car isaweb pourra remplacer des codes tiers GC
            if (typeConnecteur == TypeConnecteurEnum.Isaweb)
            {
                // Isaweb returns true at once, so with that type every tiers passed in counts as a
                // complete homonym, whatever its type, code or name.
                return true;
            }

            // Un client ne peut pas devenir un fournisseur et inversement, on n'affiche pas d'homonymie dans ce cas
            if (tiersExistant.TypeTiers == tiersConnecteurAImporter.TypeTiers)
            {
                // Tiers of different types are never homonyms. Within the same type, outside
                // Prestashop, an identical code ignoring case is enough; otherwise an identical
                // name sends the decision to GererHomonymieTiersSiNomIdentique. For Prestashop
                // codes are not compared, so only the name path can match.
                if (typeConnecteur != TypeConnecteurEnum.Prestashop && string.Equals(tiersExistant.Code, tiersConnecteurAImporter.Code, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
                else if (string.Equals(tiersExistant.Nom, tiersConnecteurAImporter.Nom, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = GererHomonymieTiersSiNomIdentique(tiersConnecteurAImporter, tiersExistant);
                }
            }

            return sontHomonymes;
        }

        private static bool GererHomonymieTiersSiNomIdentique(TiersConnecteur tiersConnecteurAImporter, TiersConnecteur tiersExistant)
        {
            bool sontHomonymes = false;

            // Only the first field filled on both sides decides, in the order e-mail, landline,
            // mobile, prénom, commune, postal code; later fields are not consulted. Example: both
            // e-mails set but different gives false even with equal phones, while an e-mail
            // missing on one side moves on to the landline. If no field is filled on both sides,
            // the result is false.
            if (!string.IsNullOrEmpty(tiersExistant.Email) && !string.IsNullOrEmpty(tiersConnecteurAImporter.Email))
            {
                if (string.Equals(tiersExistant.Email, tiersConnecteurAImporter.Email, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }
            else if (!string.IsNullOrEmpty(tiersExistant.TelFixe) && !string.IsNullOrEmpty(tiersConnecteurAImporter.TelFixe))
            {
                if (string.Equals(tiersExistant.TelFixe, tiersConnecteurAImporter.TelFixe, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }
            else if (!string.IsNullOrEmpty(tiersExistant.TelMobile) && !string.IsNullOrEmpty(tiersConnecteurAImporter.TelMobile))
            {
                if (string.Equals(tiersExistant.TelMobile, tiersConnecteurAImporter.TelMobile, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }
            else if (!string.IsNullOrEmpty(tiersExistant.Prenom) && !string.IsNullOrEmpty(tiersConnecteurAImporter.Prenom))
            {
                if (string.Equals(tiersExistant.Prenom, tiersConnecteurAImporter.Prenom, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }
            else if (!string.IsNullOrEmpty(tiersExistant.Commune) && !string.IsNullOrEmpty(tiersConnecteurAImporter.Commune))
            {
                if (string.Equals(tiersExistant.Commune, tiersConnecteurAImporter.Commune, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }
            else if (!string.IsNullOrEmpty(tiersExistant.CodePostal) && !string.IsNullOrEmpty(tiersConnecteurAImporter.CodePostal))
            {
                if (string.Equals(tiersExistant.CodePostal, tiersConnecteurAImporter.CodePostal, StringComparison.OrdinalIgnoreCase))
                {
                    sontHomonymes = true;
                }
            }

            return sontHomonymes;
        }

        /// <summary>
        /// Permet de gérer l'homonymie partielles entre le tiers GC et le client.
        /// Cela concerne le nom et le prénom. 
        /// </summary>
        /// <param name="tiersConnecteurAImporter">tiers connecteur.</param>
        /// <param name="tiersExistant">tiers GC existant dont on regarde l'homonymie.</param>
        /// <returns>Retourne true si les tiers sont identiques false dans ce cas.</returns>
        internal static bool GererHomonymiePartielleTiers(TiersConnecteur tiersConnecteurAImporter, TiersConnecteur tiersExistant)
        {
            // Partial homonymy needs equal names ignoring case, plus equal, non-empty prénoms on
            // both sides. string.Equals treats two null names as equal, so two tiers with no name
            // but the same prénom match.
            return string.Equals(tiersExistant.Nom, tiersConnecteurAImporter.Nom, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(tiersExistant.Prenom) && !string.IsNullOrEmpty(tiersConnecteurAImporter.Prenom) && string.Equals(tiersExistant.Prenom, tiersConnecteurAImporter.Prenom, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet d'initialiser la liste des homonymes du tiers connecteur.
        /// On force dans le même ordre homonymie complète puis partielle.
        /// </summary>
        /// <param name="listeHomonyme">La liste des homonymies GC trouvée.</param>
        /// <param name="tiersConnecteur">le tiers connecteur dans lequel on initialise les homonymxies GC.</param>
        public static void InitialiserListeHomonymesTiersConnecteur(List<TiersHomonymeConnecteur> listeHomonyme, TiersConnecteur tiersConnecteur)
        {
            // Complete homonyms are added to the tiers' list before partial ones, so they come
            // first. Entries are appended to whatever ListeHomonyme already holds.
            List<TiersHomonymeConnecteur> listePartiel = listeHomonyme.Where(x => !x.EstHomonymieComplete).ToList();

            List<TiersHomonymeConnecteur> listeComplet = listeHomonyme.Where(x => x.EstHomonymieComplete).ToList();

            if (!EnumerableHelper.IsNullOrEmpty(listeComplet))
            {
                tiersConnecteur.ListeHomonyme.AddRange(listeComplet);

                // The update target is the complete homonym whose code equals the tiers' own code,
                // ignoring case; failing that, the first complete homonym in the given order is
                // taken. With only partial homonyms, CodeTiersMaj and TiersIdMaj are left
                // unchanged.
                TiersHomonymeConnecteur tiersAffecte = listeComplet.FirstOrDefault(x => string.Equals(x.Tiers.Code, tiersConnecteur.Code, StringComparison.OrdinalIgnoreCase));

                if (tiersAffecte != null)
                {
                    tiersConnecteur.CodeTiersMaj = tiersAffecte.Tiers.Code;
                    tiersConnecteur.TiersIdMaj = tiersAffecte.Tiers.Id;
                }
                else
                {
                    tiersConnecteur.CodeTiersMaj = listeComplet.First().Tiers.Code;
                    tiersConnecteur.TiersIdMaj = listeComplet.First().Tiers.Id;
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(listePartiel))
            {
                tiersConnecteur.ListeHomonyme.AddRange(listePartiel);
            }
        }

        /// <summary>
        /// Permet de savoir si le module appell est un connecteur type "Import/export"
        /// </summary>
        /// <param name="typeConnecteur">Type du connecteur.</param>
        /// <returns>Retourn true si c'est un patch import export.</returns>
        private static bool EstConnecteurTypeCSV(TypeConnecteurEnum typeConnecteur)
        {
            // Returns true only for these four types. In RecupererHomonymiesTiersConnecteur this
            // decides whether an existing code mapping is consulted before the homonym search.
            switch (typeConnecteur)
            {
                case TypeConnecteurEnum.SageCiel:
                case TypeConnecteurEnum.SageWinCashCasino:
                case TypeConnecteurEnum.SageAO:
                case TypeConnecteurEnum.Pgi:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Permet de récupérer les homonymies partielles et complètes GC sur un tiers connecteur précis.
        /// </summary>
        /// <param name="typeConnecteur">Le type de connecteur appellant ce module.</param>
        /// <param name="dico">Le dictionnaire dans lequel on stocke afin de réduire les accès au base plusieurs fois sur les même lignes.</param>
        /// <param name="listeTiersEnBase">Liste des tiers GC.</param>
        /// <param name="tiersConnecteur">tiers connecteur dont on regarde l'homonymie GC.</param>
        /// <param name="listeCorrespondanceTiers">Liste des tiers que l'on a déjà associé afin de les exclure de l'homonymie.</param>
        internal static void RecupererHomonymiesTiersConnecteur(TypeConnecteurEnum typeConnecteur, Dictionary<string, List<TiersHomonymeConnecteur>> dico, List<TiersConnecteur> listeTiersEnBase, TiersConnecteur tiersConnecteur, List<CorrespondanceTiersConnecteur> listeCorrespondanceTiers)
        {
            // For these types, a mapping already recorded for the external code (ignoring case)
            // cuts the search short. The mapped GC tiers is added as the single complete homonym
            // and nothing else is examined. If the mapping exists but its tiers is not in
            // listeTiersEnBase, the normal search below runs.
            if (EstConnecteurTypeCSV(typeConnecteur))
            {
                CorrespondanceTiersConnecteur correspondanceTiers = listeCorrespondanceTiers.FirstOrDefault(x => string.Equals(x.CodeExterne, tiersConnecteur.Code, StringComparison.OrdinalIgnoreCase));
                if (correspondanceTiers != null)
                {
                    TiersConnecteur tiersExistant = listeTiersEnBase.FirstOrDefault(x => GuidHelper.IsEqual(x.TiersIdMaj, correspondanceTiers.TiersId));

                    if (tiersExistant != null)
                    {
                        AjouterHomonymieDicoHomonymie(tiersConnecteur, tiersExistant, true, dico);
                        return;
                    }
                }
            }

            // The search skips every GC tiers that is already the target of some mapping, so a
            // tiers mapped to any external code is never proposed here.
            foreach (TiersConnecteur tiersExistant in listeTiersEnBase.Where(x => !listeCorrespondanceTiers.Any(c => GuidHelper.IsEqual(c.TiersId, x.TiersIdMaj))))
            {
                // On regarde l'homonymie GC
                bool estHomonymieComplete = GererHomonymieTiers(tiersConnecteur, tiersExistant, typeConnecteur);
                // Partial homonymy is tested only when the complete test fails, so each GC tiers
                // is recorded at most once, with the stronger kind.
                bool estHomonymiePartielle = !estHomonymieComplete && GererHomonymiePartielleTiers(tiersConnecteur, tiersExistant);

                if (estHomonymieComplete || estHomonymiePartielle)
                {
                    AjouterHomonymieDicoHomonymie(tiersConnecteur, tiersExistant, estHomonymieComplete, dico);
                }
            }
        }

        private static void AjouterHomonymieDicoHomonymie(TiersConnecteur tiersConnecteur, TiersConnecteur tiersCorrespondant, bool homonyme, Dictionary<string, List<TiersHomonymeConnecteur>> dico)
        {
            // The homonym carries a minimal Tiers holding only the code and the update identifier,
            // plus the name, postal code and commune that DonnerLibelleTiersHomonymeConnecteur
            // displays.
            var homonymie = new TiersHomonymeConnecteur
            {
                EstHomonymieComplete = homonyme,
                Tiers = new GestionCom.Tiers.Tiers { Code = tiersCorrespondant.Code, Id = tiersCorrespondant.TiersIdMaj },
                Prenom = tiersCorrespondant.Prenom,
                Nom = tiersCorrespondant.Nom,
                CodePostal = tiersCorrespondant.CodePostal,
                Commune = tiersCorrespondant.Commune
            };

            List<TiersHomonymeConnecteur> listeEvt;
            // Homonyms are grouped under the connector tiers' code with the dictionary's default
            // comparer, which is case-sensitive. The code must not be null, because Dictionary
            // rejects null keys.
            if (dico.TryGetValue(tiersConnecteur.Code, out listeEvt))
            {
                listeEvt.Add(homonymie);
            }
            else
            {
                dico.Add(tiersConnecteur.Code, new List<TiersHomonymeConnecteur> { homonymie });
            }
        }

        /// <summary>
        /// Permet de récupérer les homonimyies GC d'une liste de tiers connecteur.
        /// </summary>
        /// <param name="listeTiersConnecteur">La liste des tiers connecteur sur lequel on regarde les homonymies GC.</param>
        /// <param name="listeTiersEnBase">Les tiers GC.</param>
        /// <param name="typeConnecteur">Le type du connecteur appelant ce module.</param>
        /// <param name="listeCorrespondanceTiers">Liste des tiers "déjà en correspondance" donc exclus des homonimyies.</param>
        /// <returns>Les homonymies divisée par code de tiers connecteur.</returns>
        public static Dictionary<string, List<TiersHomonymeConnecteur>> RecupererHomonymiesListeTiersConnecteur(List<TiersConnecteur> listeTiersConnecteur, List<TiersConnecteur> listeTiersEnBase, TypeConnecteurEnum typeConnecteur, List<CorrespondanceTiersConnecteur> listeCorrespondanceTiers)
        {
            Requires.NotNull(listeTiersConnecteur, "listeTiersConnecteur");
            Requires.NotNull(listeTiersEnBase, "listeTiersEnBase");

            Dictionary<string, List<TiersHomonymeConnecteur>> dicoHomonyme = new Dictionary<string, List<TiersHomonymeConnecteur>>();
            // A code already present as a key is not searched again, so later tiers sharing that
            // code reuse the first tiers' homonyms. A tiers that found no homonym adds no key, so
            // another tiers with the same code is searched anew. Tiers without any homonym are
            // absent from the returned dictionary.
            foreach (TiersConnecteur tiersConnecteur in listeTiersConnecteur)
            {
                if (!dicoHomonyme.ContainsKey(tiersConnecteur.Code))
                {
                    RecupererHomonymiesTiersConnecteur(typeConnecteur, dicoHomonyme, listeTiersEnBase, tiersConnecteur, listeCorrespondanceTiers);
                }
            }

            return dicoHomonyme;
        }

        /// <summary>
        /// Permet de récupérer le libellé d'un tiers en fonction des homonymies.
        /// </summary>
        /// <param name="tiersHomonymeConnecteur">Le tiers dont on veut les informations.</param>
        /// <returns>Le libellé récupéré du tiers connecteur.</returns>
        public static string DonnerLibelleTiersHomonymeConnecteur(TiersHomonymeConnecteur tiersHomonymeConnecteur)
        {
            Requires.NotNull(tiersHomonymeConnecteur, "tiersHomonymeConnecteur");

            // The text is the update-prefix resource followed by the formatted tiers. For example,
            // code C1, prénom P, nom N, postal code 12345 and commune V give "<Maj text>C1 - P N -
            // 12345 V".
            return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.Maj") + DonnerLibelleAvecInformationTiers(tiersHomonymeConnecteur.Tiers.Code, tiersHomonymeConnecteur.Prenom, tiersHomonymeConnecteur.Nom, tiersHomonymeConnecteur.CodePostal, tiersHomonymeConnecteur.Commune);
        }

        /// <summary>
        /// Permet de générer un libellé pour un tiers.
        /// </summary>
        /// <param name="code">Le code du tiers que l'on souhaite afficher.</param>
        /// <param name="prenom">Le prénom du tiers que l'on souhaite afficher.</param>
        /// <param name="nom">Le nom du tiers que l'on souhaite afficher.</param>
        /// <param name="codePostal">Le code postal du tiers que l'on souhaite afficher.</param>
        /// <param name="commune">La ville du tiers que l'on souhaite afficher.</param>
        /// <returns>Le libellé généré.</returns>
        public static string DonnerLibelleAvecInformationTiers(string code, string prenom, string nom, string codePostal, string commune)
        {
            // Built in two passes. First comes the code, then prénom and nom with a leading " - "
            // only if a code exists; then postal code and commune with a leading " - " only if
            // something precedes them. Example: "C1", "P", "N", "12345", "V" give "C1 - P N -
            // 12345 V". With only the postal code the result is "12345".
            string libelle = code + DonnerLibellePartiel(EnumerableHelper.IsNotNullOrEmpty(code), prenom, nom);

            return libelle + DonnerLibellePartiel(EnumerableHelper.IsNotNullOrEmpty(libelle), codePostal, commune);
        }

        private static string DonnerLibellePartiel(bool avecTiretAuDebutDuLibelle, string premierLibelle, string deuxiemeLibelle)
        {
            string libelle = string.Empty;
            string separateur = string.Empty;
            // Blank or whitespace-only parts are skipped. When both parts are blank the result is
            // empty and no dash is added even if requested. The space between parts appears only
            // when the first part was written. Examples: (true, "P", "N") gives " - P N" and
            // (false, "", "N") gives "N".
            if (!string.IsNullOrWhiteSpace(premierLibelle) || !string.IsNullOrWhiteSpace(deuxiemeLibelle))
            {
                if (avecTiretAuDebutDuLibelle)
                {
                    libelle += " - ";
                }

                if (!string.IsNullOrWhiteSpace(premierLibelle))
                {
                    libelle += premierLibelle;
                    separateur = " ";
                }

                if (!string.IsNullOrWhiteSpace(deuxiemeLibelle))
                {
                    libelle += separateur + deuxiemeLibelle;
                }
            }

            return libelle;
        }

        /// <summary>
        /// Permet d'obtenir un produit connecteur depuis un produit GC
        /// </summary>
        /// <param name="produitBase">Produit GC</param>
        /// <param name="listeFamillesArticle">liste des familles d'articles</param>
        /// <param name="listeTVA">Liste des taux de TVA</param>
        /// <param name="depotId">Dépôt</param>
        /// <param name="langueParDefaut">Code langue par défaut</param>
        /// <param name="paramEnvoiArticle">paramétrage du connecteur d'envoi d'articles</param>
        /// <param name="dtTravail">Date travail</param>
        /// <returns>Un produit connecteur metier</returns>
        public static ProduitConnecteur ConvertirProduitBaseEnProduitConnecteur(ProduitBase produitBase, IEnumerable<FamArt> listeFamillesArticle, List<TaxeValeurAjoutee> listeTVA, Guid? depotId, string langueParDefaut, ParamEnvoiArticlesConnecteur paramEnvoiArticle, DateTime dtTravail)
        {
            // Only the sending settings go through Requires. The product and the family list are
            // used directly, so they must be non-null.
            Requires.NotNull(paramEnvoiArticle, "paramEnvoiArticle");

            ProduitConnecteur produitConnecteur = new ProduitConnecteur();

            if (produitBase.ProduitCaracteristique != null)
            {
                // The family label is filled only when the product has characteristics and its
                // family is found in the supplied list; otherwise LibelleFamille keeps its
                // default.
                FamArt famArt = listeFamillesArticle.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, produitBase.ProduitCaracteristique.FamilleId));

                if (famArt != null)
                {
                    produitConnecteur.LibelleFamille = famArt.Libelle;
                }
            }

            // A product published for the connector with an export price sends that single price
            // as both HT and TTC, with a rate of "0.0". The tariff steps below only fill empty
            // fields, so this price and rate win over tariffs and the VAT table. The cost price is
            // still taken from a matching tariff.
            if (produitBase.ProduitPublication != null && produitBase.ProduitPublication.EstPublieExportConnecteur)
            {
                if (produitBase.ProduitPublication.PrixExportConnecteur.HasValue)
                {
                    produitConnecteur.PrixVenteTTc = produitBase.ProduitPublication.PrixExportConnecteur.Value.ToString(CultureInfo.InvariantCulture);
                    produitConnecteur.PrixVenteHt = produitBase.ProduitPublication.PrixExportConnecteur.Value.ToString(CultureInfo.InvariantCulture);
                    produitConnecteur.TauxTVA = "0.0";
                }
                
                produitConnecteur.CodeUniteVente = produitBase.ProduitPublication.UniteExportConnecteur;
            }

            // The unit is taken from the publication's export unit first, then from the sending
            // settings, then from the product's sales unit. The chosen unit also picks the tariff
            // below, since RenseignerInformationsTarifsProduitConnecteur matches tariffs by this
            // code.
            if (EnumerableHelper.IsNullOrEmpty(produitConnecteur.CodeUniteVente))
            {
                if (!EnumerableHelper.IsNullOrEmpty(paramEnvoiArticle.Unite))
                {
                    produitConnecteur.CodeUniteVente = paramEnvoiArticle.Unite;
                }
                else if (!EnumerableHelper.IsNullOrEmpty(produitBase.UniteVenteCode))
                {
                    produitConnecteur.CodeUniteVente = produitBase.UniteVenteCode;
                }
            }

            // An empty category code means no category pricing, so the base prices of the tariff
            // are used.
            string codeCategorieTarifaire = string.Empty;
            
            if (!EnumerableHelper.IsNullOrEmpty(paramEnvoiArticle.CategorieTarifaire))
            {
                codeCategorieTarifaire = paramEnvoiArticle.CategorieTarifaire;
            }

            if (!EnumerableHelper.IsNullOrEmpty(produitBase.ListeProduitTarifNullable))
            {
                RenseignerInformationsTarifsProduitConnecteur(produitBase, listeTVA, dtTravail, produitConnecteur, codeCategorieTarifaire);
            }

            // Stock is sent only when a depot is given and the product has a stock line for that
            // depot.
            if (!EnumerableHelper.IsNullOrEmpty(produitBase.ListeStockNullable) && depotId != null)
            {
                Stock.Stock stock = produitBase.ListeStockNullable.FirstOrDefault(x => GuidHelper.IsEqual(x.DepotId, depotId));

                if (stock != null)
                {
                    // The available quantity is QtPhysique minus QtBCVente and QtBRVente plus
                    // QtBCAchat, written with invariant culture. Example: 100 - 20 - 5 + 10 gives
                    // "85".
                    produitConnecteur.QtStockDispo = (stock.QtPhysique - stock.QtBCVente - stock.QtBRVente + stock.QtBCAchat).ToString(CultureInfo.InvariantCulture);
                }
            }

            // Base information and free zones are filled last and unconditionally. They write
            // other fields than the steps above, so nothing set earlier is overwritten.
            RenseignerInformationsBaseProduitConnecteur(produitBase, langueParDefaut, produitConnecteur);
            RenseignerInformationsZonesLibresProduitConnecteur(produitBase, produitConnecteur);

            return produitConnecteur;
        }

        private static void RenseignerInformationsTarifsProduitConnecteur(ProduitBase produitBase, List<TaxeValeurAjoutee> listeTVA, DateTime dtTravail, ProduitConnecteur produitConnecteur, string codeCategorieTarifaire)
        {
            // The tariff is the first one whose sales unit code equals the chosen unit, ignoring
            // case. With no match, no price, cost price or rate comes from tariffs.
            ProduitTarif produitTarif = produitBase.ListeProduitTarifNullable.FirstOrDefault(x => string.Equals(x.UniteVente.Code, produitConnecteur.CodeUniteVente, StringComparison.OrdinalIgnoreCase));

            if (produitTarif != null)
            {
                ProduitCategTarifaireQuantite produitCategTarifaire = null;
                
                if (!EnumerableHelper.IsNullOrEmpty(codeCategorieTarifaire))
                {
                    // The category line is found by comparing CategorieTarifaireId with the
                    // configured code, ignoring case.
                    produitCategTarifaire = produitTarif.ListeProduitCategTarifaireQte.FirstOrDefault(x => string.Equals(x.CategorieTarifaireId, codeCategorieTarifaire, StringComparison.OrdinalIgnoreCase));
                }

                // Prices already set from the export price are kept; otherwise the category price
                // wins over the base price. Values use invariant culture, so 12.5 becomes "12.5"
                // whatever the user's locale.
                if (EnumerableHelper.IsNullOrEmpty(produitConnecteur.PrixVenteHt))
                {
                    if (produitCategTarifaire != null)
                    {
                        produitConnecteur.PrixVenteHt = produitCategTarifaire.PrixVenteHT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        produitConnecteur.PrixVenteHt = produitTarif.PrixBaseHT.ToString(CultureInfo.InvariantCulture);
                    }
                }

                if (EnumerableHelper.IsNullOrEmpty(produitConnecteur.PrixVenteTTc))
                {
                    if (produitCategTarifaire != null)
                    {
                        produitConnecteur.PrixVenteTTc = produitCategTarifaire.PrixVenteTTC.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        produitConnecteur.PrixVenteTTc = produitTarif.PrixBaseTTC.ToString(CultureInfo.InvariantCulture);
                    }
                }

                RenseignerInformationsTVAProduitConnecteur(listeTVA, dtTravail, produitConnecteur, produitTarif, produitCategTarifaire);
            }
        }

        private static void RenseignerInformationsTVAProduitConnecteur(List<TaxeValeurAjoutee> listeTVA, DateTime dtTravail, ProduitConnecteur produitConnecteur, ProduitTarif produitTarif, ProduitCategTarifaireQuantite produitCategorieTarifaire)
        {
            // Cost price and VAT code come from the same source as the prices: the category line
            // when it was found, otherwise the tariff. The cost price is always written here,
            // while the rate is looked up only when none was set before.
            if (produitCategorieTarifaire != null)
            {
                produitConnecteur.PrixRevient = produitCategorieTarifaire.PrixRevient.ToString(CultureInfo.InvariantCulture);

                if (EnumerableHelper.IsNullOrEmpty(produitConnecteur.TauxTVA))
                {
                    RenseignerTauxTVAProduitConnecteur(listeTVA, dtTravail, produitConnecteur, produitCategorieTarifaire.CodeTVA);
                }
            }
            else
            {
                produitConnecteur.PrixRevient = produitTarif.PrixRevient.ToString(CultureInfo.InvariantCulture);

                if (EnumerableHelper.IsNullOrEmpty(produitConnecteur.TauxTVA))
                {
                    RenseignerTauxTVAProduitConnecteur(listeTVA, dtTravail, produitConnecteur, produitTarif.CodeTVA);
                }
            }
        }

        private static void RenseignerTauxTVAProduitConnecteur(List<TaxeValeurAjoutee> listeTVA, DateTime dtTravail, ProduitConnecteur produitConnecteur, string codeTVA)
        {
            // The VAT is looked up by code, ignoring case. An unknown code leaves the rate empty.
            TaxeValeurAjoutee tva = listeTVA.FirstOrDefault(x => string.Equals(x.Code, codeTVA, StringComparison.OrdinalIgnoreCase));

            if (tva != null)
            {
                // The first rate value whose period contains the work date is kept, comparing
                // dates only. A missing start or end bound counts as open. The filter accepts a
                // comparison result of 0 or 1 against DateDebut and 0 or -1 against DateFin. If no
                // period matches, the rate stays empty.
                ValeurTauxTVA valeur = tva.Identification.ListeValeurTauxTVA
                    .Where(valeur => (!valeur.DateDebut.HasValue || DateHelper.ComparesDates(dtTravail, valeur.DateDebut, DateComparisonType.DateOnly) == 0 || DateHelper.ComparesDates(dtTravail, valeur.DateDebut, DateComparisonType.DateOnly) == 1) && (!valeur.DateFin.HasValue || DateHelper.ComparesDates(dtTravail, valeur.DateFin, DateComparisonType.DateOnly) == 0 || DateHelper.ComparesDates(dtTravail, valeur.DateFin, DateComparisonType.DateOnly) == -1))
                    .FirstOrDefault();

                if (valeur != null)
                {
                    // A matching period that has no rate sends "0.0".
                    produitConnecteur.TauxTVA = valeur.Taux.HasValue ? valeur.Taux.Value.ToString(CultureInfo.InvariantCulture) : "0.0";
                }
            }
        }

        private static void RenseignerInformationsBaseProduitConnecteur(ProduitBase produitBase, string langueParDefaut, ProduitConnecteur produitConnecteur)
        {
            ProduitDescription libelleDesignationAlternative = null;
            
            if (!EnumerableHelper.IsNullOrEmpty(produitBase.ListeProduitDescriptionNullable))
            {
                // The alternative description is the one whose language equals the default
                // language, ignoring case. Without it, Description and DescriptionDetaillee are
                // sent empty.
                libelleDesignationAlternative = produitBase.ListeProduitDescriptionNullable.FirstOrDefault(x => string.Equals(x.Langue, langueParDefaut, StringComparison.OrdinalIgnoreCase));
            }

            produitConnecteur.Code = produitBase.Code;
            produitConnecteur.LibelleCourt = produitBase.LibCourt;
            produitConnecteur.LibelleLong = produitBase.ProduitComplementeInterop != null ? produitBase.ProduitComplementeInterop.LibLong : string.Empty;

            // The long label and both descriptions go through RTFHelper.RTFToText before export,
            // and empty values skip the conversion.
            if (!EnumerableHelper.IsNullOrEmpty(produitConnecteur.LibelleLong))
            {
                produitConnecteur.LibelleLong = RTFHelper.RTFToText(produitConnecteur.LibelleLong);
            }

            // When the interop complement or the identification block is missing, these fields get
            // empty strings rather than null.
            produitConnecteur.PoidsNet = produitBase.ProduitComplementeInterop != null ? produitBase.ProduitComplementeInterop.PoidsNetDynamique.ToString(CultureInfo.InvariantCulture) : string.Empty;
            produitConnecteur.CodeCourt = produitBase.ProduitIdentification != null ? produitBase.ProduitIdentification.CodeCourt : string.Empty;
            produitConnecteur.CodeBarre = produitBase.ProduitIdentification != null ? produitBase.ProduitIdentification.CodeBarre : string.Empty;
            produitConnecteur.Description = libelleDesignationAlternative != null ? libelleDesignationAlternative.Description : string.Empty;

            if (!EnumerableHelper.IsNullOrEmpty(produitConnecteur.Description))
            {
                produitConnecteur.Description = RTFHelper.RTFToText(produitConnecteur.Description);
            }

            produitConnecteur.DescriptionDetaillee = libelleDesignationAlternative != null ? libelleDesignationAlternative.DescriptionDetaillee : string.Empty;

            if (!EnumerableHelper.IsNullOrEmpty(produitConnecteur.DescriptionDetaillee))
            {
                produitConnecteur.DescriptionDetaillee = RTFHelper.RTFToText(produitConnecteur.DescriptionDetaillee);
            }
        }

        private static void RenseignerInformationsZonesLibresProduitConnecteur(ProduitBase produitBase, ProduitConnecteur produitConnecteur)
        {
            // Dates and numbers are written with invariant culture, so dates follow the invariant
            // month-first pattern and decimals use a point. Unset values give empty strings.
            if (produitBase.ProduitZonesLibres != null)
            {
                produitConnecteur.ZlList1 = produitBase.ProduitZonesLibres.ZlList1;
                produitConnecteur.ZlList2 = produitBase.ProduitZonesLibres.ZlList2;
                produitConnecteur.ZlList3 = produitBase.ProduitZonesLibres.ZlList3;
                produitConnecteur.ZlList4 = produitBase.ProduitZonesLibres.ZlList4;
                produitConnecteur.ZlDate1 = produitBase.ProduitZonesLibres.ZlDate1.HasValue ? produitBase.ProduitZonesLibres.ZlDate1.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                produitConnecteur.ZlDate2 = produitBase.ProduitZonesLibres.ZlDate2.HasValue ? produitBase.ProduitZonesLibres.ZlDate2.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                produitConnecteur.ZlAlpha1 = produitBase.ProduitZonesLibres.ZlAlpha1;
                produitConnecteur.ZlAlpha2 = produitBase.ProduitZonesLibres.ZlAlpha2;
                produitConnecteur.ZlAlpha3 = produitBase.ProduitZonesLibres.ZlAlpha3;
                produitConnecteur.ZlAlpha4 = produitBase.ProduitZonesLibres.ZlAlpha4;
                produitConnecteur.ZlNum1 = produitBase.ProduitZonesLibres.ZlNum1.HasValue ? produitBase.ProduitZonesLibres.ZlNum1.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                produitConnecteur.ZlNum2 = produitBase.ProduitZonesLibres.ZlNum2.HasValue ? produitBase.ProduitZonesLibres.ZlNum2.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                produitConnecteur.ZlNum3 = produitBase.ProduitZonesLibres.ZlNum3.HasValue ? produitBase.ProduitZonesLibres.ZlNum3.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                produitConnecteur.ZlNum4 = produitBase.ProduitZonesLibres.ZlNum4.HasValue ? produitBase.ProduitZonesLibres.ZlNum4.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
            else
            {
                // Without free zones every free-zone field is set to an empty string, so the
                // exported product never carries null in these fields.
                produitConnecteur.ZlList1 = string.Empty;
                produitConnecteur.ZlList2 = string.Empty;
                produitConnecteur.ZlList3 = string.Empty;
                produitConnecteur.ZlList4 = string.Empty;
                produitConnecteur.ZlDate1 = string.Empty;
                produitConnecteur.ZlDate2 = string.Empty;
                produitConnecteur.ZlAlpha1 = string.Empty;
                produitConnecteur.ZlAlpha2 = string.Empty;
                produitConnecteur.ZlAlpha3 = string.Empty;
                produitConnecteur.ZlAlpha4 = string.Empty;
                produitConnecteur.ZlNum1 = string.Empty;
                produitConnecteur.ZlNum2 = string.Empty;
                produitConnecteur.ZlNum3 = string.Empty;
                produitConnecteur.ZlNum4 = string.Empty;
            }
        }

        /// <summary>
        /// Permet de récupérer le premier charactère de la dénomination.
        /// </summary>
        /// <param name="typeDenomination">Le type de dénomination.</param>
        /// <returns>Le premier caractère.</returns>
        public static string DonnerPremierCaractereDenomination(TypeDenomination typeDenomination)
        {
            // Returns the first character of the enum member's name, formatted with the current
            // culture. The result depends on member names, so renaming a member changes it.
            return typeDenomination.ToString()[0].ToString(CultureInfo.CurrentCulture);
        }

        #endregion Méthodes Publiques

        #region Méthodes Privées

        #region Controle Paramétrage

        private static BusinessResult ControlerParamBase(Connecteur connecteurAControler, bool estTestConnexionReussi)
        {
            // All base-step checks run and add up; none stops at the first error.
            BusinessResult br = new BusinessResult();

            // A code made only of spaces is rejected as well, through IsNullOrEmptyWithTrim.
            if (StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.Code))
            {
                br.AddError(() => connecteurAControler.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CodeConnecteurObligatoire);
            }

            if (!connecteurAControler.TypeConnecteur.HasValue)
            {
                br.AddError(() => connecteurAControler.TypeConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.TypeConnecteurObligatoire);
            }

            // Prestashop needs a version. The external language is required only when
            // estTestConnexionReussi is true; before a successful test a missing language is
            // accepted.
            if (connecteurAControler.TypeConnecteur == TypeConnecteurEnum.Prestashop)
            {
                if (!connecteurAControler.TypeVersionPrestashop.HasValue)
                {
                    br.AddError(() => connecteurAControler.TypeVersionPrestashop, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.VersionPrestashopObligatoire);
                }

                if (estTestConnexionReussi && EnumerableHelper.IsNullOrEmpty(connecteurAControler.CodeLangueExterne))
                {
                    br.AddError(() => connecteurAControler.CodeLangueExterne, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.LangueExterneObligatoire);
                }
            }

            // Required fields follow ModeCommunication: address and key for WebService, export and
            // import paths for Csv. Any other mode requires neither pair.
            if (connecteurAControler.ModeCommunication == ModeCommunicationConnecteurEnum.WebService)
            {
                if (StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.AdresseSiteWeb))
                {
                    br.AddError(() => connecteurAControler.AdresseSiteWeb, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.SiteInternetConnecteurObligatoire);
                }

                if (StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.Cle))
                {
                    br.AddError(() => connecteurAControler.Cle, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CleSiteWebConnecteurObligatoire);
                }
            }

            if (connecteurAControler.ModeCommunication == ModeCommunicationConnecteurEnum.Csv)
            {
                if (StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.CheminExport))
                {
                    br.AddError(() => connecteurAControler.CheminExport, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CheminExportConnecteurObligatoire);
                }

                if (StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.CheminImport))
                {
                    br.AddError(() => connecteurAControler.CheminImport, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CheminImportConnecteurObligatoire);
                }
            }

            return br;
        }

        private static BusinessResult ControlerParamEnvois(Connecteur connecteurAControler, List<ArticleZoneLibre> listZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            // Filter checks and mapping checks always run first, and their errors are merged
            // before the depot rule.
            br.Merge(ControlerParamEnvoisFiltre(connecteurAControler));
            br.Merge(ControlerParamEnvoisCorrespondance(connecteurAControler, listZoneLibre));

            // A depot is required whenever articles are sent, but for Prestashop only when a
            // stock-quantity mapping exists and is selected. Example: Prestashop with QtStock
            // unselected and no depot passes, while any other type with no depot fails.
            if (connecteurAControler.ParamEnvoiArticles.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.Aucun)
            {
                if (connecteurAControler.ParamEnvoiArticles.DepotId == null)
                {
                    if (connecteurAControler.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        CorrespondanceProprieteArticleConnecteur qte = connecteurAControler.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.FirstOrDefault(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.QtStock);
                        if (qte != null && qte.EstSelectionnee)
                        {
                            br.AddError(() => connecteurAControler.ParamEnvoiArticles.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.DepotObligatoire);
                        }
                    }
                    else
                    {
                        br.AddError(() => connecteurAControler.ParamEnvoiArticles.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.DepotObligatoire);
                    }
                }
            }

            return br;
        }

        private static BusinessResult ControlerParamEnvoisFiltre(Connecteur connecteurAControler)
        {
            BusinessResult br = new BusinessResult();

            // The article filter code is required for Filtre, and a code of spaces only counts as
            // missing.
            if (connecteurAControler.ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.Filtre
                && StringHelperGc.IsNullOrEmptyWithTrim(connecteurAControler.ParamEnvoiArticles.CodeFiltre))
            {
                br.AddError(() => connecteurAControler.ParamEnvoiArticles.CodeFiltre, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.FiltrePersoArticleObligatoire);
            }

            // The client filter identifier is required for Filtre, except on Prestashop
            // connectors.
            if (connecteurAControler.TypeConnecteur != TypeConnecteurEnum.Prestashop
                && connecteurAControler.ParamEnvoiClients.SelectionClient == TypeSelectionEnvoiConnecteurEnum.Filtre
                && GuidHelper.IsNullOrEmpty(connecteurAControler.ParamEnvoiClients.IdFiltre))
            {
                br.AddError(() => connecteurAControler.ParamEnvoiClients.IdFiltre, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.FiltrePersoClientObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Contrôle le paramétrage du code correspondance.
        /// </summary>
        /// <param name="connecteurAControler">Le connecteur dont on contrôle le paramétrage.</param>
        /// <param name="listZoneLibre">Listes des zones libres alimentées.</param>
        /// <returns>Retourne le résultat du contrôle.</returns>
        public static BusinessResult ControlerParamEnvoisCorrespondance(Connecteur connecteurAControler, List<ArticleZoneLibre> listZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            // Mapping checks apply only to Prestashop connectors that send articles; every other
            // case returns an empty result.
            if (connecteurAControler.TypeConnecteur == TypeConnecteurEnum.Prestashop
                && connecteurAControler.ParamEnvoiArticles != null
                && connecteurAControler.ParamEnvoiArticles.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.Aucun)
            {
                foreach (CorrespondanceProprieteArticleConnecteur cor in connecteurAControler.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
                {
                    if (cor.EstSelectionnee)
                    {
                        // Only selected mappings without an external property are examined. Each
                        // helper reports only the properties it covers, so a mapping whose
                        // property no helper lists produces no error.
                        if (cor.ProprieteArticleExterneConnecteur == null)
                        {
                            br.Merge(ControlerParamEnvoisCorrespondanceCode(cor));
                            br.Merge(ControlerParamEnvoisCorrespondanceDescription(cor));
                            br.Merge(ControlerParamEnvoisCorrespondanceDesignation(cor));
                            br.Merge(ControlerParamEnvoisCorrespondanceDivers(cor));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresTexte(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresDate(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresListe(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresNumerique(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresTexte(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresDate(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresListe(cor, listZoneLibre));
                            br.Merge(ControlerParamEnvoisCorrespondanceZonesLibresNumerique(cor, listZoneLibre));
                        }
                    }
                }

                // Whatever the other mappings, the external Id property must be mapped by a
                // selected mapping; a missing or unselected one adds an error naming it. Only the
                // first mapping that targets Id is looked at.
                CorrespondanceProprieteArticleConnecteur codeEAN = connecteurAControler.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.FirstOrDefault(x => x.ProprieteArticleExterneConnecteur == ProprieteArticleExterneConnecteurEnum.Id);

                // Le code externe est toujours obligatoire
                if (codeEAN == null || !codeEAN.EstSelectionnee)
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(ProprieteArticleExterneConnecteurEnum.Id));
                }

                // Same rule for the external Nom property: it must be the target of a selected
                // mapping.
                CorrespondanceProprieteArticleConnecteur nmae = connecteurAControler.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.FirstOrDefault(x => x.ProprieteArticleExterneConnecteur == ProprieteArticleExterneConnecteurEnum.Nom);
                if (nmae == null || !nmae.EstSelectionnee)
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(ProprieteArticleExterneConnecteurEnum.Nom));
                }
            }

            return br;
        }

        /// <summary>
        /// Each listed internal property adds one error on ProprieteArticleExterneConnecteur, named
        /// by the property's resource text. Any other property adds nothing.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceDivers(CorrespondanceProprieteArticleConnecteur cor)
        {
            BusinessResult br = new BusinessResult();

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PrixHt)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PrixVenteTTC)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.TauxTVA)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PrixRevient)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.Famille)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.QtStock)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PrixExportConnecteur)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            return br;
        }

        /// <summary>
        /// Covers the short and long description properties with the same error as
        /// ControlerParamEnvoisCorrespondanceDivers.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceDescription(CorrespondanceProprieteArticleConnecteur cor)
        {
            BusinessResult br = new BusinessResult();

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.DescriptionCourte)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.DescriptionLongue)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            return br;
        }

        /// <summary>
        /// Covers the short and long designation properties with the same error.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceDesignation(CorrespondanceProprieteArticleConnecteur cor)
        {
            BusinessResult br = new BusinessResult();

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.DesignationCourte)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.DesignationLongue)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            return br;
        }

        /// <summary>
        /// Covers the article code, bar code and short code properties with the same error.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceCode(CorrespondanceProprieteArticleConnecteur cor)
        {
            BusinessResult br = new BusinessResult();

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.CodeArticle)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.CodeBarre)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.CodeCourt)
            {
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, EnumHelper.GetResourceString(cor.ProprieteArticleConnecteur));
            }

            return br;
        }

        /// <summary>
        /// Free-zone errors are named by the zone's label instead of an enum resource. If the zone
        /// is not defined in listeZoneLibre, the label stays empty but the error is still added.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceZonesLibresTexte(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            string nomLibelle = string.Empty;
            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha1)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 1);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha2)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 2);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha3)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 3);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZAlpha4)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && x.Ordre == 4);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            return br;
        }

        /// <summary>
        /// Date zones follow the same rule as text zones, for orders 1 and 2.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceZonesLibresDate(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            string nomLibelle = string.Empty;
            
            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate1)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && x.Ordre == 1);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZDate2)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && x.Ordre == 2);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            return br;
        }

        /// <summary>
        /// List zones follow the same rule, for orders 1 to 4.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceZonesLibresListe(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            string nomLibelle = string.Empty;
            
            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe1)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 1);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe2)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 2);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe3)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 3);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }

                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZListe4)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && x.Ordre == 4);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            return br;
        }

        /// <summary>
        /// Numeric zones follow the same rule, for orders 1 to 4.
        /// </summary>
        private static BusinessResult ControlerParamEnvoisCorrespondanceZonesLibresNumerique(CorrespondanceProprieteArticleConnecteur cor, List<ArticleZoneLibre> listeZoneLibre)
        {
            BusinessResult br = new BusinessResult();

            string nomLibelle = string.Empty;
            
            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum1)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 1);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum2)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 2);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum3)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 3);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            if (cor.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.ZNum4)
            {
                ArticleZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && x.Ordre == 4);
                
                if (zoneLibre != null)
                {
                    nomLibelle = zoneLibre.Libelle;
                }
                
                br.AddError(() => cor.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.ProprietePrestashopObligatoire, nomLibelle);
            }

            return br;
        }

        /// <summary>
        /// Contrôle le paramétrage de la réception des documents.
        /// </summary>
        /// <param name="connecteurAControler">Le connecteur dont on contrôle le paramétrage.</param>
        /// <param name="estAchatActif">Le module Achat est-il actif?</param>
        /// <param name="familleClientACompteCentralisateur">La famille client associée au connecteur a-t-elle un compte centralisateur ?</param>
        /// <param name="familleFourACompteCentralisateur">La famille fournisseur associée au connecteur a-t-elle un compte centralisateur ?</param>
        /// <param name="possedeModuleConnecteurClient">indique si le module Connecteur Client est actif.</param>
        /// <param name="possedeModuleBonLivraisonOuCommande">Indique si le module bon de livraison ou bon de commande (BCResa+BCPrim+Précommande) est actif.</param>
        /// <returns>Retourne le résultat du contrôle.</returns>
        public static BusinessResult ControlerParamReceptions(Connecteur connecteurAControler, bool estAchatActif, bool familleClientACompteCentralisateur, bool familleFourACompteCentralisateur, bool possedeModuleConnecteurClient, bool possedeModuleBonLivraisonOuCommande)
        {
            BusinessResult br = new BusinessResult();

            // Document reception checks apply only when the client connector module is inactive
            // and a delivery or order module is active.
            if (!possedeModuleConnecteurClient && possedeModuleBonLivraisonOuCommande)
            {
                // Prestashop must list at least one state of documents to integrate.
                if (connecteurAControler.TypeConnecteur == TypeConnecteurEnum.Prestashop && EnumerableHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionDocuments.ListeEtatId))
                {
                    br.AddError(() => connecteurAControler.ParamReceptionDocuments.ListeEtatId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.EtatDocAIntegrerObligatoire);
                }

                // A carrier is required for every type except Pgi and Isaweb, and that includes a
                // connector with no type.
                if (connecteurAControler.TypeConnecteur != TypeConnecteurEnum.Pgi && connecteurAControler.TypeConnecteur != TypeConnecteurEnum.Isaweb && GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionDocuments.TransporteurId))
                {
                    br.AddError(() => connecteurAControler.ParamReceptionDocuments.TransporteurId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.TransporteurObligatoire);
                }

                // Inside this branch the assigned depot is required for every type.
                if (GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionDocuments.DepotAffecteId))
                {
                    br.AddError(() => connecteurAControler.ParamReceptionDocuments.DepotAffecteId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.DepotObligatoire);
                }
            }

            // The client family is always required, whatever the modules or the type.
            if (GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionTiers.FamilleClientId))
            {
                br.AddError(() => connecteurAControler.ParamReceptionTiers.FamilleClientId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.FamilleClientObligatoire);
            }

            // The supplier family is required only when the purchase module is active and the
            // connector communicates by Csv.
            if (estAchatActif && connecteurAControler.ModeCommunication == ModeCommunicationConnecteurEnum.Csv)
            {
                if (GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionTiers.FamilleFournisseurId))
                {
                    br.AddError(() => connecteurAControler.ParamReceptionTiers.FamilleFournisseurId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.FamilleFournisseurObligatoire);
                }
            }

            // Any family that is set must have a centralising account, as reported by the caller's
            // flags. An unset family skips this check, so a missing client family gives only the
            // required-field error above.
            if (!GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionTiers.FamilleFournisseurId) && !familleFourACompteCentralisateur)
            {
                br.AddError(() => connecteurAControler.ParamReceptionTiers.FamilleFournisseurId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CompteCentralisateurObligatoire);
            }

            if (!GuidHelper.IsNullOrEmpty(connecteurAControler.ParamReceptionTiers.FamilleClientId) && !familleClientACompteCentralisateur)
            {
                br.AddError(() => connecteurAControler.ParamReceptionTiers.FamilleClientId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.CompteCentralisateurObligatoire);
            }

            return br;
        }

        #endregion Controle Paramétrage

        #region ControlerCorrespondanceReception

        /// <summary>
        /// Contrôler les correspondances de réception
        /// </summary>
        /// <param name="correspondancesReceptionConnecteur">Correspondances de réception</param>
        /// <returns>Retourne le résultat du contrôle.</returns>
        public static BusinessResult ControlerCorrespondancesReception(CorrespondancesReceptionConnecteur correspondancesReceptionConnecteur)
        {
            Requires.NotNull(correspondancesReceptionConnecteur, "correspondancesReceptionConnecteur");
            var resultat = new BusinessResult();
            // This flag is shared by all four lists through ref. Only the very first empty mapping
            // of the whole set becomes an error, in the order payment modes, countries, VAT, sales
            // units; all others become warnings. Example: one empty country and two empty VAT
            // mappings give one country error and two VAT warnings.
            bool estPremiereErreur = true;
            if (!EnumerableHelper.IsNullOrEmpty(correspondancesReceptionConnecteur.ListeCorrespondancesModesReglement))
            {
                // Each block declares its own identical local function, scoped to that block, so
                // the name can be reused. A mapping is flagged when its CodeGC is null or empty.
                bool EstVideCodeGC(ICorrespondanceConnecteurBase f)
                {
                    return EnumerableHelper.IsNullOrEmpty(f.CodeGC);
                }

                foreach (var correspondance in correspondancesReceptionConnecteur.ListeCorrespondancesModesReglement.Where(EstVideCodeGC))
                {
                    // The lambda captures the loop variable, which C# creates afresh for each
                    // iteration, so each error points at its own mapping's CodeGC.
                    AjouterBusinessErreurCorrespondanceReception(() => correspondance.CodeGC,
                                                                      BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                                                      BusinessErrorResGestionCom.Connecteur.CorrespondanceModeReglementObligatoire,
                                                                      resultat,
                                                                      ref estPremiereErreur);
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(correspondancesReceptionConnecteur.ListeCorrespondancesPays))
            {
                bool EstVideCodeGC(ICorrespondanceConnecteurBase f)
                {
                    return EnumerableHelper.IsNullOrEmpty(f.CodeGC);
                }

                foreach (var correspondance in correspondancesReceptionConnecteur.ListeCorrespondancesPays.Where(EstVideCodeGC))
                {
                    AjouterBusinessErreurCorrespondanceReception(() => correspondance.CodeGC,
                                                                  BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                                                  BusinessErrorResGestionCom.Connecteur.CorrespondancePaysObligatoire,
                                                                  resultat,
                                                                  ref estPremiereErreur);
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(correspondancesReceptionConnecteur.ListeCorrespondancesTVA))
            {
                bool EstVideCodeGC(ICorrespondanceConnecteurBase f)
                {
                    return EnumerableHelper.IsNullOrEmpty(f.CodeGC);
                }

                foreach (var correspondance in correspondancesReceptionConnecteur.ListeCorrespondancesTVA.Where(EstVideCodeGC))
                {
                    AjouterBusinessErreurCorrespondanceReception(() => correspondance.CodeGC,
                                                                  BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                                                  BusinessErrorResGestionCom.Connecteur.CorrespondanceTVAObligatoire,
                                                                  resultat,
                                                                  ref estPremiereErreur);
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(correspondancesReceptionConnecteur.ListeCorrespondancesUniteVente))
            {
                bool EstVideCodeGC(ICorrespondanceConnecteurBase f)
                {
                    return EnumerableHelper.IsNullOrEmpty(f.CodeGC);
                }

                foreach (var correspondance in correspondancesReceptionConnecteur.ListeCorrespondancesUniteVente.Where(EstVideCodeGC))
                {
                    AjouterBusinessErreurCorrespondanceReception(() => correspondance.CodeGC,
                                                                  BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                                                  BusinessErrorResGestionCom.Connecteur.CorrespondanceUniteVenteObligatoire,
                                                                  resultat,
                                                                  ref estPremiereErreur);
                }
            }

            return resultat;
        }

        #endregion ControlerCorrespondances

        /// <summary>
        /// Ajoute dans un business result une erreur de correspondance.
        /// </summary>
        /// <typeparam name="TPropertyType">Type du champ dont on veut effectuer un remplacement.</typeparam>
        /// <param name="erreurPremiereFois">root += () => root.xxx.xxx</param>
        /// <param name="kind">Classe de l'erreur.</param>
        /// <param name="message">Message d'erreur associée.</param>
        /// <param name="resultat">Business result</param>
        /// <param name="estPremiereErreur">Est-ce que c'est la première erreur du paramétrage</param>
        private static void AjouterBusinessErreurCorrespondanceReception<TPropertyType>(Expression<Func<TPropertyType>> erreurPremiereFois, int kind, String message, BusinessResult resultat, ref bool estPremiereErreur)
        {
            // The flag is flipped before the error is added, so every later call through the same
            // ref variable adds a warning instead of an error.
            if (estPremiereErreur)
            {
                estPremiereErreur = false;
                resultat.AddError(erreurPremiereFois, kind, message);
            }
            else
            {
                resultat.AddWarning(erreurPremiereFois, kind, message);
            }
        }

        #endregion Méthodes Privées
    }
}
