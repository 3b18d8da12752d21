using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Import;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Classe contenant les règles métier du connecteur Prestashop.
    /// </summary>
    public static class PrestashopRules
    {
        #region Méthodes publiques

        /// <summary>
        /// Comparer les états de documents prestashop récupérés avec les états de documents existants en base.
        /// </summary>
        /// <param name="listeEtatDocConnecteurPrestashop">Liste des états de documents prestashop.</param>
        /// <param name="listeEtatDocConnecteurBase">Liste des états de document existants en base.</param>
        /// <param name="connecteurCourantId">Id du connecteur courant.</param>
        /// <returns>Liste des états de documents connecteur à mettre à jour en base.</returns>
        public static List<EtatDocumentExterneConnecteur> ComparerEtatDocEntrePrestashopEtBase(List<EtatCommandePrestashop> listeEtatDocConnecteurPrestashop, List<EtatDocumentExterneConnecteur> listeEtatDocConnecteurBase, Guid connecteurCourantId)
        {
            Requires.NotNull(listeEtatDocConnecteurPrestashop, "listeEtatDocConnecteurPrestashop");

            List<EtatDocumentExterneConnecteur> listeResultat = new List<EtatDocumentExterneConnecteur>();

            foreach (EtatCommandePrestashop etatDocPresta in listeEtatDocConnecteurPrestashop)
            {
                // States are matched by code, ignoring case. A changed label marks the existing
                // state for update, and an unknown code creates a new state.
                EtatDocumentExterneConnecteur etatDocEnBase = listeEtatDocConnecteurBase.FirstOrDefault(x => string.Equals(x.Code, etatDocPresta.Id, StringComparison.OrdinalIgnoreCase));
                if (etatDocEnBase != null)
                {
                    // The label always comes from the first name entry, whatever its language. A
                    // state with no name throws.
                    if (!Equals(etatDocEnBase.Libelle, etatDocPresta.Noms.First().Valeur))
                    {
                        etatDocEnBase.Libelle = etatDocPresta.Noms.First().Valeur;
                        listeResultat.Add(etatDocEnBase);
                    }
                }
                else
                {
                    listeResultat.Add(TransformerEnEtatDocExterneConnecteur(connecteurCourantId, etatDocPresta));
                }
            }

            return listeResultat;
        }

        /// <summary>
        /// Transformer un etat document prestashop en etat document connecteur.
        /// </summary>
        /// <param name="connecteurIdCourant">Id du connecteur courant.</param>
        /// <param name="etatDocPresta">Etat document prestashop.</param>
        /// <returns>Etat document connecteur convertit.</returns>
        private static EtatDocumentExterneConnecteur TransformerEnEtatDocExterneConnecteur(Guid connecteurIdCourant, EtatCommandePrestashop etatDocPresta)
        {
            EtatDocumentExterneConnecteur EtatDocumentExterneConnecteur = new EtatDocumentExterneConnecteur
            {
                ConnecteurId = connecteurIdCourant,
                Id = Guid.NewGuid(),
                Code = etatDocPresta.Id,
                Libelle = etatDocPresta.Noms.First().Valeur
            };
            return EtatDocumentExterneConnecteur;
        }

        /// <summary>
        /// Déterminer la liste des états de documents connecteurs obsolete.
        /// </summary>
        /// <param name="listeEtatDocConnecteurBase">Liste des états de documents existants en base.</param>
        /// <param name="listeEtatDocConnecteurPrestashop">Liste des états de documents prestashop.</param>
        /// <returns>Liste des états de documents connecteurs obsolete.</returns>
        public static List<Guid> RepererEtatDocObsolete(List<EtatDocumentExterneConnecteur> listeEtatDocConnecteurBase, List<EtatCommandePrestashop> listeEtatDocConnecteurPrestashop)
        {
            List<Guid> listeResultat = new List<Guid>();

            // Base states absent from the shop list are returned as obsolete. An empty or null
            // base list gives an empty result.
            if (!listeEtatDocConnecteurBase.IsNullOrEmpty())
            {
                Requires.NotNull(listeEtatDocConnecteurBase, "listeEtatDocConnecteurBase");
                foreach (EtatDocumentExterneConnecteur etatDocGC in listeEtatDocConnecteurBase)
                {
                    if (listeEtatDocConnecteurPrestashop.FirstOrDefault(x => string.Equals(x.Id, etatDocGC.Code, StringComparison.OrdinalIgnoreCase)) == null)
                    {
                        listeResultat.Add(etatDocGC.Id);
                    }
                }
            }

            return listeResultat;
        }

        /// <summary>
        /// Initialiser les headers des requeêtes prestashop.
        /// </summary>
        /// <param name="clePrestashop">Clé prestashop.</param>
        /// <returns>Headers des requêtes.</returns>
        public static Dictionary<string, string> InitialiserHeadersRequetesPrestashop(string clePrestashop)
        {
            Dictionary<string, string> listeResultat = new Dictionary<string, string>();

            // Basic authentication with the key as the encoded credential, with no user separator
            // added.
            listeResultat.Add("Authorization", string.Format(CultureInfo.InvariantCulture, "Basic {0}", StringHelperGc.EncoderBase64String(clePrestashop)));

            return listeResultat;
        }

        /// <summary>
        /// Créer la requete à envoyer au connecteur Prestashop pour actualiser la liste des clients à partir de leur date de mise à jour.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="dtDerniereReception">Date de la dernière récupération des clients.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour actualiser la liste des clients.</returns>
        public static string CreerRequeteActualiserReceptionClientsPrestashopParDate(string requeteBasePrestashop, string dtDerniereReception)
        {
            if (!dtDerniereReception.IsNullOrEmpty())
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "customers/?display=[id,date_upd,date_add]&filter[date_upd]=[{0}]%&date=1",
                    dtDerniereReception);
            }

            // With no date, every client is requested. The unused date argument does not appear in
            // the format.
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "customers/?display=[id,date_upd,date_add]",
                dtDerniereReception);
        }

        /// <summary>
        /// Créer la requete à envoyer au connecteur Prestashop pour actualiser la liste des documents.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeEtatsCommandes">Liste des etat de commande à récupérer.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour actualiser la liste des documents.</returns>
        public static string CreerRequeteActualiserReceptionDocumentsPrestashop(string requeteBasePrestashop, List<string> listeEtatsCommandes)
        {
            Requires.NotNull(listeEtatsCommandes, "listeEtatsCommandes");

            // The values are joined with "|", which the service reads as an OR inside [..]. For
            // example "2|3|5" gives [2|3|5]. An empty list gives [].
            string listeEtatsCommandesSeparesEnPipe = string.Join("|", listeEtatsCommandes);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "orders/?display=[id,id_customer,current_state,date_upd,date_add]&filter[current_state]=[{0}]",
                listeEtatsCommandesSeparesEnPipe);
        }

        /// <summary>
        /// Créer la requête à envoyer au connecteur Prestashop pour récupérer la liste des états de documents
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des états de documents</returns>
        public static string CreerRequeteRecupererListeEtatsDocumentsPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                 CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "order_states/?display=full");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des clients à partir de leur date de mise à jour.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="dtDerniereReception">Date de la dernière récupération des clients.</param>
        /// <param name="filtre">Filtre sur les listes reçues de Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des clients.</returns>
        public static string CreerRequeteRecupererListeClientsPrestashopParDate(string requeteBasePrestashop, string dtDerniereReception, FiltreReceptionPrestashop filtre)
        {
            Requires.NotNull(filtre, "filtre");

            if (dtDerniereReception.IsNotNullOrEmpty())
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "customers/?display=[id,id_default_group,id_gender,lastname,firstname,date_add,date_upd,email]&filter[date_upd]=[{0}]%&date=1&limit={1},{2}",
                    dtDerniereReception,
                    filtre.RangPileDebut,
                    filtre.NbDonneesMax);
            }
            else
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "customers/?display=[id,id_default_group,id_gender,lastname,firstname,date_add,date_upd,email]&limit={0},{1}",
                    filtre.RangPileDebut,
                    filtre.NbDonneesMax);
            }
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des clients à partir Ids clients.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeIdsClientsPrestashop"> Liste des ids des clients à récupérer.</param>
        /// <param name="filtre">Filtre sur les listes reçues de Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des clients.</returns>
        public static string CreerRequeteRecupererListeClientsPrestashopParIds(string requeteBasePrestashop, List<string> listeIdsClientsPrestashop, FiltreReceptionPrestashop filtre)
        {
            Requires.NotNull(filtre, "filtre");
            Requires.NotNull(listeIdsClientsPrestashop, "listeIdsClientsPrestashop");

            string listeIdsClientsPrestashopSeparesEnPipe = string.Join("|", listeIdsClientsPrestashop);

            return string.Format(
                    CultureInfo.InvariantCulture,
                    requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "customers/?display=[id,id_default_group,id_gender,lastname,firstname,date_add,date_upd,email]&filter[id]=[{0}]&limit={1},{2}",
                    listeIdsClientsPrestashopSeparesEnPipe,
                    filtre.RangPileDebut,
                    filtre.NbDonneesMax);
        }

        /// <summary>
        /// Créer la requete a envoyer au connecteur Prestashop pour récupérer la liste des documents.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeEtatsCommandes">Liste des etat de commande à récupérer.</param>
        /// <param name="filtre">Filtre sur les listes reçues de Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des documents.</returns>
        public static string CreerRequeteRecupererListeDocumentsPrestashop(string requeteBasePrestashop, List<string> listeEtatsCommandes, FiltreReceptionPrestashop filtre)
        {
            Requires.NotNull(listeEtatsCommandes, "listeEtatsCommandes");
            Requires.NotNull(filtre, "filtre");

            string listeEtatsCommandesSeparesEnPipe = string.Join("|", listeEtatsCommandes);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "orders/?display=full&filter[current_state]=[{0}]&limit={1},{2}",
                listeEtatsCommandesSeparesEnPipe,
                filtre.RangPileDebut,
                filtre.NbDonneesMax);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des prodduits
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des produits.</returns>
        public static string CreerRequeteRecupererListeProduitsPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "products/?display=full");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des combinaisons d'un produit.
        /// </summary>        
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="produitPrestashopId">Id du produit prestashop.</param>
        /// <param name="produitPrestashopCombinaisonId">Id de la combinaison ou null pour tout récupérer.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des combinaisons d'un produit.</returns>
        public static string CreerRequeteRecupererListeCombinaisonsProduitPrestashop(string requeteBasePrestashop, string produitPrestashopId, string produitPrestashopCombinaisonId)
        {            
            string url = string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "combinations?display=full&filter[id_product]=[{0}]",
                produitPrestashopId);
            // A combination filter is added only when an id is given. Otherwise all combinations
            // of the product are returned.
            if (!produitPrestashopCombinaisonId.IsNullOrEmpty())
            {
                url += string.Format(
                    CultureInfo.InvariantCulture,
                    "&filter[id]=[{0}]",
                    produitPrestashopCombinaisonId);
            }

            return url;
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des options
        /// </summary>
        /// <param name="listeOptionsIds">Liste des identifiants des options à récupérer.</param>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des options.</returns>
        public static string CreerRequeteRecupererListeOptionsProduitPrestashop(string requeteBasePrestashop, List<string> listeOptionsIds)
        {
            Requires.NotNull(listeOptionsIds, "listeOptionsIds");
            string optionsSeparesEnPipe = string.Join("|", listeOptionsIds);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "product_option_values?display=full&filter[id]=[{0}]",
                optionsSeparesEnPipe);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des stocks d'un produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="produitPrestashopId">Id du produit prestashop.</param>
        /// <param name="produitPrestashopCombinaisonId">Id de la combinaison ou null pour tout récupérer.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des stocks d'un produit.</returns>
        public static string CreerRequeteRecupererListeStocksProduitPrestashop(string requeteBasePrestashop, string produitPrestashopId, string produitPrestashopCombinaisonId)
        {
            string url = string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "stock_availables/?display=full&filter[id_product]=[{0}]",
                produitPrestashopId);
            if (!produitPrestashopCombinaisonId.IsNullOrEmpty())
            {
                url += string.Format(
                    CultureInfo.InvariantCulture,
                    "&filter[id_product_attribute]=[{0}]",
                    produitPrestashopCombinaisonId);
            }

            return url;
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des états des documents.
        /// </summary>        
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des états des documents.</returns>
        public static string CreerRequeteRecupererListeEtatsDocumentPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "order_states/?display=full");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer la liste des langues.
        /// </summary>        
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer la liste des langues.</returns>
        public static string CreerRequeteRecupererListeLanguesPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "languages/?display=full");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer les propriétés d'un produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer les propriétés d'un produit.</returns>
        public static string CreerRequeteRecupererProprietesProduitPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "products/?schema=synopsis");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer un produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idProduitPrestashop">Id Opencommerce du produit à envoyer au connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer un produit.</returns>
        public static string CreerRequeteRecupererProduitPrestashop(string requeteBasePrestashop, string idProduitPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"products/{0}",
                idProduitPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer un stock produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idStockProduitPrestashop">Id Opencommerce du stock du produit à envoyer au connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer un stock produit.</returns>
        public static string CreerRequeteRecupererStockProduitPrestashop(string requeteBasePrestashop, string idStockProduitPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"stock_availables/{0}",
                idStockProduitPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer une déclinaison produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idDeclinaisonPrestashop">Id Opencommerce de la déclinaison produit à envoyer au connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer une déclinaison produit.</returns>
        public static string CreerRequeteRecupererDeclinaisonProduitPrestashop(string requeteBasePrestashop, string idDeclinaisonPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"combinations/{0}",
                idDeclinaisonPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer un client.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idClientPrestashop">Id Opencommerce du client à envoyer au connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer un client.</returns>
        public static string CreerRequeteRecupererClientPrestashop(string requeteBasePrestashop, string idClientPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"customers/{0}",
                idClientPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer un document.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idDocumentPrestashop">Id Opencommerce du document à envoyer au connecteur Prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer un document.</returns>
        public static string CreerRequeteRecupererDocumentPrestashop(string requeteBasePrestashop, string idDocumentPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"orders/{0}",
                idDocumentPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer les propriétés de l'historique d'état de document.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer les propriétés de l'historique d'état de document.</returns>
        public static string CreerRequeteRecupererProprietesHistoriqueEtatDocPrestashop(string requeteBasePrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"order_histories/?schema=synopsis");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer une liste de document.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeIdsProduits">liste des Ids Opencommerce des documents à envoyer au connecteur Prestashop.</param>
        /// <returns>>Requête à envoyer au connecteur Prestashop pour récupérer un document.</returns>
        public static string CreerRequeteRecupererListeProduitAllegePrestashop(string requeteBasePrestashop, List<string> listeIdsProduits)
        {
            Requires.NotNull(listeIdsProduits, "listeIdsProduits");

            string getProduit = string.Join(@"|", listeIdsProduits);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"products/?display=full&filter[id]=[{0}]",
                getProduit);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer une liste des ligne details prestashop par identifiants avec la propriété Taxe.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeIdsLignesDetails">liste des id des ligne details prestashop à récupérer.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer une liste des ligne details prestashop.</returns>
        public static string CreerRequeteRecupererListeLignesDetailsPrestashopPourTaxe(string requeteBasePrestashop, List<string> listeIdsLignesDetails)
        {
            Requires.NotNull(listeIdsLignesDetails, "listeIdsLignesDetails");

            string getLignesDetails = string.Join(@"|", listeIdsLignesDetails);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"order_details/?display=full&filter[id]=[{0}]",
                getLignesDetails);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer tous les taxes.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer tous les taxes.</returns>
        public static string CreerRequeteRecupererListeTaxePrestashop(string requeteBasePrestashop)
        {
             return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"taxes/?display=full");
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer les addresses pour le client donnée.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listeClientsIds">liste des id des clients Prestashop dont il faut récupérer les adresses.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer tous les Adresses donnée.</returns>
        public static string CreerRequeteRecupererListAdressesPrestashop(string requeteBasePrestashop, IEnumerable<string> listeClientsIds)
        {
            Requires.NotNull(listeClientsIds, "listeClientsIds");

            string getAdresses = string.Join(@"|", listeClientsIds);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "addresses/?display=full&filter[id_customer]=[{0}]",
                getAdresses);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer les pays correspondant aux identifiants donnée.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="listePaysIds">Id du pays prestashop.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer les pays.</returns>
        public static string CreerRequeteRecupererListPaysPrestashop(string requeteBasePrestashop, IEnumerable<string> listePaysIds)
        {
            Requires.NotNull(listePaysIds, "listePaysIds");

            string getPays = string.Join(@"|", listePaysIds);

            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "countries/?display=full&filter[id]=[{0}]",
                getPays);            
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer toutes les images d'un produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idProduitPrestashop">id du produit.</param>        
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer les images d'un produit.</returns>
        public static string CreerRequeteRecupererListeImagesProduitPrestashop(string requeteBasePrestashop, string idProduitPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + "images/products/{0}",
                idProduitPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour récupérer l'image d'un produit.
        /// </summary>
        /// <param name="requeteBasePrestashop">Requête de base vers l'URL du connecteur Prestashop.</param>
        /// <param name="idProduitPrestashop">id du produit.</param>
        /// <param name="idImageProduitPrestashop">id de l'image du produit.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour récupérer l'image d'un produit.</returns>
        public static string CreerRequeteRecupererImageProduitPrestashop(string requeteBasePrestashop, string idProduitPrestashop, string idImageProduitPrestashop)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                requeteBasePrestashop + GestionComCst.Connecteur.DebutRequetePrestashop + @"images/products/{0}/{1}",
                idProduitPrestashop,
                idImageProduitPrestashop);
        }

        /// <summary>
        /// Créer la requête a envoyer au connecteur Prestashop pour mettre à jour une image produit.
        /// </summary>
        /// <param name="imageStream">Image à envoyer sur Prestashop.</param>
        /// <param name="boundary">Boundary Content-Type.</param>
        /// <returns>Requête à envoyer au connecteur Prestashop pour mettre à jour une image produit.</returns>
        public static Stream ConstruireContenuRequeteMajImageProduitPrestashop(Stream imageStream, string boundary)
        {
            Requires.NotNull(imageStream, "imageStream");

            Stream stream = new MemoryStream();

            byte[] dataStream;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The whole image is buffered before writing, so the body length is known and the
                // source stream ends up read to its end.
                imageStream.CopyTo(memoryStream);
                dataStream = Lanlavik.GC.Common.StreamHelper.StreamToByteArray(memoryStream);
            }

            byte[] boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

            // Multipart body: header, image bytes, then the closing delimiter. The part header
            // starts with a bare \n where the other breaks use \r\n.
            string formheaderContenu = "--" + boundary + "\nContent-Disposition: form-data; name=\"image\"; filename=\"image.jpg\";\r\nContent-Type: image/pjpeg\r\n\r\n";
            byte[] contenu = Encoding.ASCII.GetBytes(formheaderContenu);

            stream.Write(contenu, 0, contenu.Length);
            stream.Write(dataStream, 0, dataStream.Length);
            stream.Write(boundaryBytes, 0, boundaryBytes.Length);
            // The stream is rewound so the caller reads it from the start. The caller owns and
            // disposes it.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Créer le content-type d'une requête a envoyer au connecteur Prestashop pour mettre à jour une image produit.
        /// </summary>
        /// <param name="boundary">Boundary Content-Type.</param>
        /// <returns>Content-type d'une requête a envoyer au connecteur Prestashop pour mettre à jour une image produit.</returns>
        public static string ConstruireContentTypeMajImageProduitPrestashop(string boundary)
        {
            return "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// Créer le boundary d'une requête pour mettre à jour une image produit.
        /// </summary>
        /// <returns>Boundary d'une requête pour mettre à jour une image produit.</returns>
        public static string ConstruireBoundaryRequeteMajImageProduitPrestashop()
        {
            // The boundary comes from the current time in hexadecimal ticks, so two calls in the
            // same tick give the same boundary.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
            return boundary;
        }

        /// <summary>
        /// Ajouter les erreurs issues du web service Prestashop sur le BusinessResult.
        /// </summary>        
        /// <param name="listeErreurPrestashop">Liste des erreurs issues du web service Prestashop.</param>
        /// <returns>Business result contenant les erreurs Prestashop.</returns>
        public static BusinessResult AjouterErreursWebServicePrestashopSurBusinessResult(ErreursPrestashop listeErreurPrestashop)
        {
            BusinessResult brResultat = new BusinessResult();

            if (listeErreurPrestashop != null)
            {
                foreach (var erreurPrestashop in listeErreurPrestashop.Erreurs)
                {
                    brResultat.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, erreurPrestashop.Message);
                }
            }

            return brResultat;
        }

        /// <summary>
        /// Ajouter les erreurs issues du web service Prestashop sur l'entité Erreur Synchro Connecteur.
        /// </summary>
        /// <param name="erreurSynchro">Erreur Synchro Connecteur.</param>
        /// <param name="listeErreurPrestashop">Liste des erreurs issues du web service Prestashop.</param>
        public static void AjouterErreursSynchroConnecteurDepuisErreursPrestashop(RapportSynchroConnecteur erreurSynchro, ErreursPrestashop listeErreurPrestashop)
        {
            if (listeErreurPrestashop != null)
            {
                Requires.NotNull(erreurSynchro, "erreurSynchro");

                foreach (var erreurPrestashop in listeErreurPrestashop.Erreurs)
                {
                    erreurSynchro.ListeMessages.Add(erreurPrestashop.Message);
                }

                // Any non-null error list marks the report in error, even when it holds no
                // message.
                erreurSynchro.EstEnErreur = true;
            }
        }

        /// <summary>
        /// Ajouter les erreurs issues du web service Prestashop sur l'entité Erreur Synchro Connecteur.
        /// </summary>
        /// <param name="erreurSynchro">Erreur Synchro Connecteur.</param>
        /// <param name="businessResult">Liste des erreurs issues du web service Prestashop.</param>
        public static void AjouterErreursSynchroConnecteurDepuisBusinessResult(RapportSynchroConnecteur erreurSynchro, BusinessResult businessResult)
        {
            if (businessResult != null)
            {
                Requires.NotNull(erreurSynchro, "erreurSynchro");

                if (businessResult.HasViolations(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService))
                {
                    foreach (var erreur in businessResult.AllViolations(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService))
                    {
                        erreurSynchro.ListeMessages.Add(erreur.Message);
                    }

                    erreurSynchro.EstEnErreur = true;
                    // The transferred violations are cleared from the result so the same message
                    // is not reported twice.
                    businessResult.Clear(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService);
                }

                if (businessResult.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
                {
                    foreach (var erreur in businessResult.AllViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
                    {
                        erreurSynchro.ListeMessages.Add(erreur.Message);
                    }

                    erreurSynchro.EstEnErreur = true;
                    businessResult.Clear(BusinessErrorKindsCommon.WebServices.ErreurInattendue);
                }

                // Warnings are copied into the report but do not set the error flag.
                if (businessResult.HasViolations(BusinessViolationLevel.Warning))
                {
                    // Violations are removed while the warnings are enumerated. This depends on
                    // AllWarnings returning a separate collection.
                    foreach (var avertissement in businessResult.AllWarnings())
                    {
                        erreurSynchro.ListeMessages.Add(avertissement.Message);
                        businessResult.Violations.Remove(avertissement);
                    }
                }
            }
        }

        /// <summary>
        /// Initialiser la liste des correspondances entre les propriétés de produits.
        /// </summary>
        /// <param name="listeZonesLibres">Liste des zones libres.</param>
        /// <returns>Liste des correspondances.</returns>
        public static List<CorrespondanceProprieteArticleConnecteur> InitialiserCorrespondance(List<Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre> listeZonesLibres)
        {
            // Default mappings: the fields selected here are the ones exported on a first setup.
            // The others are proposed with no external field and stay unselected until configured.
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = new List<CorrespondanceProprieteArticleConnecteur>();

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.Reference,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Reference,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.CodeBarre,
                ProprieteArticleExterneConnecteur = null,
                EstSelectionnee = false
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.CodeCourt,
                ProprieteArticleExterneConnecteur = null,
                EstSelectionnee = false
            });
            
            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.LibelleCourt,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Nom,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.LibelleLong,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.DescriptionShort,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.DescriptionCourte,
                ProprieteArticleExterneConnecteur = null,
                EstSelectionnee = false
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.DescriptionLongue,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Description,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.Famille,
                ProprieteArticleExterneConnecteur = null,
                EstSelectionnee = false
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.Image,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Images,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.PoidsNet,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Weight,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.PrixRevient,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.WholesalePrice,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.PrixVenteHt,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Price,
                EstSelectionnee = true
            });

            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.QtStockDispo,
                ProprieteArticleExterneConnecteur = ProprieteArticleExterneConnecteurEnum.Quantity,
                EstSelectionnee = true
            });
            
            listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.CodeUniteVente,
                ProprieteArticleExterneConnecteur = null,
                EstSelectionnee = false
            });
                     
            if (listeZonesLibres != null)
            {
                foreach (Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre zoneLibre in listeZonesLibres)
                {
                    // Each free zone adds a proposal only for orders 1 to 4, or 1 to 2 for dates.
                    // Other orders add nothing.
                    switch (zoneLibre.TypeZoneLibre)
                    {
                        case TypeZoneLibreArticleEnum.Alpha:
                            listeCorrespondances.AddRange(InitialiserZonesLibresTexte(zoneLibre));
                            break;
                        case TypeZoneLibreArticleEnum.Date:
                            listeCorrespondances.AddRange(InitialiserZonesLibresDate(zoneLibre));
                            break;
                        case TypeZoneLibreArticleEnum.Liste:
                            listeCorrespondances.AddRange(InitialiserZonesLibresListe(zoneLibre));
                            break;
                        case TypeZoneLibreArticleEnum.Num:
                            listeCorrespondances.AddRange(InitialiserZonesLibresNumerique(zoneLibre));
                            break;
                    }
                }
            }
            
            return listeCorrespondances;
        }

        /// <summary>
        /// Initialiser la liste des correspondances entre les propriétés de produits si l'une des zones libres de type liste !=0 .
        /// </summary>
        /// <param name="zoneLibre">Zone libre pour laquelle il faut proposer une correspondance.</param>
        /// <returns>Liste des correspondances.</returns>
        private static List<CorrespondanceProprieteArticleConnecteur> InitialiserZonesLibresListe(Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre zoneLibre)
        {            
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = new List<CorrespondanceProprieteArticleConnecteur>();

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 1)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlList1,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 2)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlList2,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 3)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlList3,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Liste && zoneLibre.Ordre == 4)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlList4,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            return listeCorrespondances;
        }

        /// <summary>
        /// Initialiser la liste des correspondances entre les propriétés de produits si l'une des zones libres de type date !=0 .
        /// </summary>
        /// <param name="zoneLibre">Zone libre pour laquelle il faut proposer une correspondance.</param>
        /// <returns>Liste des correspondances.</returns>
        private static List<CorrespondanceProprieteArticleConnecteur> InitialiserZonesLibresDate(Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre zoneLibre)
        {
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = new List<CorrespondanceProprieteArticleConnecteur>();

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && zoneLibre.Ordre == 1)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlDate1,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Date && zoneLibre.Ordre == 2)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlDate2,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }
           
            return listeCorrespondances;
        }

        /// <summary>
        /// Initialiser la liste des correspondances entre les propriétés de produits si l'une des zones libres de type texte !=0 .
        /// </summary>
        /// <param name="zoneLibre">Zone libre pour laquelle il faut proposer une correspondance.</param>
        /// <returns>Liste des correspondances.</returns>
        private static List<CorrespondanceProprieteArticleConnecteur> InitialiserZonesLibresTexte(Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre zoneLibre)
        {
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = new List<CorrespondanceProprieteArticleConnecteur>();

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 1)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlAlpha1,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 2)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlAlpha2,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 3)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlAlpha3,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Alpha && zoneLibre.Ordre == 4)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlAlpha4,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }
        
            return listeCorrespondances;
        }

        /// <summary>
        /// Initialiser la liste des correspondances entre les propriétés de produits si l'une des zones libres de type numérique !=0 .
        /// </summary>
        /// <param name="zoneLibre">Zone libre pour laquelle il faut proposer une correspondance.</param>
        /// <returns>Liste des correspondances.</returns>
        private static List<CorrespondanceProprieteArticleConnecteur> InitialiserZonesLibresNumerique(Lanlavik.GC.GestionCom.Produits.ArticleZoneLibre zoneLibre)
        {
            List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = new List<CorrespondanceProprieteArticleConnecteur>();

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 1)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlNum1,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 2)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlNum2,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 3)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlNum3,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }

            if (zoneLibre.TypeZoneLibre == TypeZoneLibreArticleEnum.Num && zoneLibre.Ordre == 4)
            {
                listeCorrespondances.Add(new CorrespondanceProprieteArticleConnecteur
                {
                    ProprieteArticleConnecteur = ProprieteArticleConnecteurEnum.ZlNum4,
                    ProprieteArticleExterneConnecteur = null,
                    EstSelectionnee = false
                });
            }          
       
            return listeCorrespondances;
        }

        /// <summary>
        /// Sélectionner l'image du produit GC à maj.
        /// </summary>
        /// <param name="produitImage">Image du produit GC.</param>
        /// <returns>Image du produit sélectionnée.</returns>
        public static System.IO.Stream SelectionnerImageProduitAMaj(ProduitImage produitImage)
        {
            Requires.NotNull(produitImage, "produitImage");

            System.IO.Stream imageAEnvoyer = null;
            // The largest non-empty image is preferred, then the medium one, then the thumbnail.
            // Null is returned when all three are empty.
            if (produitImage.Grande != null && produitImage.Grande.Length > 0)
            {
                imageAEnvoyer = produitImage.Grande;
            }
            else if (produitImage.Moyenne != null && produitImage.Moyenne.Length > 0)
            {
                imageAEnvoyer = produitImage.Moyenne;
            }
            else if (produitImage.Vignette != null && produitImage.Vignette.Length > 0)
            {
                imageAEnvoyer = produitImage.Vignette;
            }

            return imageAEnvoyer;
        }

        /// <summary>
        /// Gérer le stock produit lorsqu'il est négatif pour l'envoi vers Prestashop
        /// </summary>        
        /// <param name="quantite">Quantité.</param>
        /// <returns>Stock à envoyer sur Prestashop.</returns>
        public static BusinessResult<string> GererStockProduitNegatifEnvoiPrestashop(string quantite)
        {
            BusinessResult<string> brResultat = new BusinessResult<string>();

            brResultat.Value = quantite;
            int valeurQuantite;
            if (int.TryParse(quantite, out valeurQuantite))
            {
                if (valeurQuantite < 0)
                {
                    brResultat.AddWarning(BusinessErrorKindsGestionCom.Connecteur.AvertissementEnvoiPropriete, BusinessErrorResGestionCom.Connecteur.StockProduitNegatif);
                    // A negative stock is sent as "0" with a warning. A non-integer text such as
                    // "3.5" or "" is passed through unchanged with no warning.
                    brResultat.Value = "0";
                }
            }

            return brResultat;
        }

        /// <summary>
        /// Convertir un document XML en une entité typée.
        /// </summary>        
        /// <param name="xmlDocument">Document XML à convertir.</param>
        /// <typeparam name="TEntite">Entité.</typeparam>
        /// <returns>Entité typée.</returns>
        public static TEntite ConvertirXmlDocumentVersEntite<TEntite>(XmlDocument xmlDocument) where TEntite : class
        {
            Requires.NotNull(xmlDocument, "xmlDocument");

            object objetADesérialiser = null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                StreamWriter streamWriter = new StreamWriter(memoryStream);

                streamWriter.Write(xmlDocument.InnerXml);
                streamWriter.Flush();
                memoryStream.Position = 0;
                var serializer = new XmlSerializer(typeof(TEntite));                
                // Deserialisation fails on XML that does not match the type. A root of another
                // type throws instead of returning null.
                objetADesérialiser = serializer.Deserialize(memoryStream);
            }

            return objetADesérialiser as TEntite;
        }

        /// <summary>
        /// Convertir une liste de produit Opencommerce en une liste de produits connecteur.
        /// </summary>
        /// <param name="listeProduits">Liste des produits à convertir.</param>
        /// <param name="listeCorrespondancesProprietes">Liste des correspondances des propriétés.</param>
        /// <param name="connecteur">Connecteur.</param>
        /// <param name="listeCorrespondancesProduits">Liste des correspondances des produits.</param>
        /// <param name="listeFamillesArticle">Liste des familles d'article.</param>
        /// <param name="listeTVA">Liste des TVA.</param>
        /// <param name="envoyerArticlesSansCorrespondance">Inclure les produits sans correspondance dans la liste des produits à envoyer.</param>
        /// <param name="listeProduitPrestashopAvecDeclinaisonSansCorrespondance">Liste des produits prestashop déclinés non correspondants.</param>
        /// <param name="listeRapportSynchroConnecteur">Liste des rapports de synchronisation du connecteur.</param>
        /// <param name="infoDossier">Informations sur le dossier courant.</param>
        /// <returns>Liste des produits connecteur.</returns>
        public static Dictionary<Guid, ProduitPrestashop> ConvertirProduitsGCVersProduitsPrestashop(List<ProduitBase> listeProduits, List<CorrespondanceProprieteArticleConnecteur> listeCorrespondancesProprietes, Connecteur connecteur, List<CorrespondanceProduitConnecteur> listeCorrespondancesProduits, IEnumerable<FamArt> listeFamillesArticle, List<TaxeValeurAjoutee> listeTVA, bool envoyerArticlesSansCorrespondance, List<ProduitPrestashop> listeProduitPrestashopAvecDeclinaisonSansCorrespondance, List<RapportSynchroConnecteur> listeRapportSynchroConnecteur, Lanlavik.GC.Common.InfoDossier infoDossier)
        {
            Requires.NotNull(listeProduits, "listeProduits");
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(listeCorrespondancesProprietes, "listeCorrespondancesProprietes");
            Requires.NotNull(listeRapportSynchroConnecteur, "listeRapportSynchroConnecteur");
            Requires.NotNull(infoDossier, "infoDossier");

            Dictionary<Guid, ProduitPrestashop> resultat = new Dictionary<Guid, ProduitPrestashop>();

            foreach (ProduitBase produitGC in listeProduits)
            {
                ProduitConnecteur produitConnecteur = ConnecteurRules.ConvertirProduitBaseEnProduitConnecteur(produitGC, listeFamillesArticle, listeTVA, connecteur.ParamEnvoiArticles.DepotId, infoDossier.LangueDefaut, connecteur.ParamEnvoiArticles, infoDossier.DateTravail);
                ProduitPrestashop produitPrestashop = ConvertirProduitConnecteurVersProduitPrestashop(produitConnecteur, listeCorrespondancesProprietes, connecteur.CodeLangueExterne);                           
                // The mapping must match both the product and the current connector, so mappings
                // of other connectors are ignored.
                CorrespondanceProduitConnecteur correspondanceProduitConnecteur = listeCorrespondancesProduits.FirstOrDefault(x => x.ProduitId.IsEqual(produitGC.Id) && x.ConnecteurId.IsEqual(connecteur.Id));
                if (correspondanceProduitConnecteur != null)
                {
                    produitPrestashop.Id = correspondanceProduitConnecteur.CodeArticleExterne;
                    if (!correspondanceProduitConnecteur.CodeDeclinaisonArticleExterne.IsNullOrEmpty())
                    {
                        ProduitBase produitPrincipalGC = null;
                        ProduitPrestashop produitPrestashopCharge = null;
                        // The parent product is the mapping with the same external code and no
                        // variation code. Unlike the lookup above, this one does not filter on the
                        // connector.
                        CorrespondanceProduitConnecteur correspondanceProduitPrincipalConnecteur = listeCorrespondancesProduits.FirstOrDefault(x => string.Equals(x.CodeArticleExterne, produitPrestashop.Id, StringComparison.OrdinalIgnoreCase) && x.CodeDeclinaisonArticleExterne == null);

                        if (correspondanceProduitPrincipalConnecteur != null)
                        {
                            produitPrincipalGC = listeProduits.FirstOrDefault(p => p.Id.IsEqual(correspondanceProduitPrincipalConnecteur.ProduitId));
                        }
                        else
                        {
                            // Il peut arriver qu'il n'y ait pas de correspondance, il faut donc rechercher dans les produits sans correspondance
                            produitPrestashopCharge = listeProduitPrestashopAvecDeclinaisonSansCorrespondance.FirstOrDefault(
                                p => string.Equals(p.Id, correspondanceProduitConnecteur.CodeArticleExterne, StringComparison.OrdinalIgnoreCase));
                            if (produitPrestashopCharge == null)
                            {
                                listeRapportSynchroConnecteur.Add(
                                    ConnecteurRules.CreerRapportSynchroConnecteur(
                                        produitGC.Code,
                                        string.Empty,
                                        true,
                                        TypeDonneesSynchroConnecteurEnum.Article,
                                        new List<string> 
                                        { 
                                           ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.Erreur.Connecteur.CorrespondancePrestashopInexistante", correspondanceProduitConnecteur.CodeArticleExterne)
                                        }));
                                // Without a parent the offset cannot be computed, so this product
                                // is reported in error and left out of the result.
                                continue;
                            }
                        }

                        produitPrestashop.Association = new AssociationsPrestashop();
                        produitPrestashop.Association.DeclinaisonsProduit.Add(DeterminerDeclinaisonProduitPrestashop(produitPrincipalGC, produitPrestashopCharge, produitGC, correspondanceProduitConnecteur.CodeDeclinaisonArticleExterne));                           
                    }
                }

                // A product without a mapping is sent only when the option allows it. Otherwise
                // the result holds only products that have an external id.
                if (envoyerArticlesSansCorrespondance || !produitPrestashop.Id.IsNullOrEmpty())
                {
                    // The result is keyed by product id, so a product listed twice keeps only its
                    // last conversion.
                    resultat[produitGC.Id] = produitPrestashop;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Déterminer le prix du produit pour Prestashop
        /// </summary>
        /// <param name="produit">Produit GC.</param>
        /// <returns>Prix du produit.</returns>
        internal static string DeterminerPrixProduitPrestashop(ProduitBase produit)
        {
            double? prix = 0;
            switch (produit.ProduitPublication.TypePrixExportConnecteurId)
            {
                case TypePrixExportConnecteurEnum.PublicHT:
                    // Via le tarif de l'unité de vente
                    ProduitTarif produitTarif = produit.ListeProduitTarifNullable.FirstOrDefault(t => string.Equals(t.UniteVente.Code, produit.UniteVenteCode, StringComparison.OrdinalIgnoreCase));
                    prix = produitTarif == null ? (double?)null : (double)produitTarif.PrixBaseHT;
                    break;

                case TypePrixExportConnecteurEnum.PrixConnecteur:
                    // Via le prix externe sur l'article
                    prix = produit.ProduitPublication.PrixExportConnecteur;
                    break;
            }

            // The price is formatted with the current culture and any comma is then swapped for a
            // point, so a French culture value of 12,5 goes out as 12.5. A null tariff or a null
            // external price gives null, and an unknown price type gives "0".
            return prix.HasValue ? prix.ToString().Replace(',', '.') : null;
        }

        /// <summary>
        /// Déterminer la déclinaison Prestashop.
        /// </summary>
        /// <param name="produitPrincipalGC">Produit parent GC.</param>
        /// <param name="produitPrestashopCharge">Produit Prestashop.</param>
        /// <param name="produitGC">Produit GC dont il faut déterminer la déclinaison.</param>
        /// <param name="idProduitPrestashop">Id du produit côté Prestashop.</param>
        /// <returns>Déclinaison Prestashop.</returns>
        internal static DeclinaisonProduitPrestashop DeterminerDeclinaisonProduitPrestashop(ProduitBase produitPrincipalGC, ProduitPrestashop produitPrestashopCharge, ProduitBase produitGC, string idProduitPrestashop)
        {
            Requires.NotNull(produitGC, "produitGC");
            string prixParent = null;

            // Le produit Prestashop est soit un parent GC soit un produit non chargé
            if (produitPrincipalGC != null)
            {
                prixParent = DeterminerPrixProduitPrestashop(produitPrincipalGC);
            }
            else if (produitPrestashopCharge != null)
            {
                // A parent read from the shop already holds its price as text, and only the
                // decimal separator is made to match the invariant parsing below.
                prixParent = produitPrestashopCharge.PrixVenteHT == null ? null : produitPrestashopCharge.PrixVenteHT.Replace(',', '.');
            }
            else
            {
                // Pas de prix car déclinaison intermédiaire
                prixParent = "0";
            }

            string prix = DeterminerPrixProduitPrestashop(produitGC);

            DeclinaisonProduitPrestashop declinaisonProduitPrestashop = new DeclinaisonProduitPrestashop() { Id = idProduitPrestashop};

            // Le prix sur la déclinaison est un impact par rapport au prix du parent            
            declinaisonProduitPrestashop.Prix = produitGC.ProduitPublication.TypePrixExportConnecteurId == TypePrixExportConnecteurEnum.Aucun || prix.IsNullOrEmpty() || prixParent.IsNullOrEmpty()
                ? null
                : (decimal.Parse(prix, CultureInfo.InvariantCulture) - decimal.Parse(prixParent, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);

            return declinaisonProduitPrestashop;
        }

        /// <summary>
        /// Déterminer la liste des identifiants produit parents qui ont au moins un enfant non sélectionné. 
        /// </summary>
        /// <param name="listeProduit">Liste des produits à synchroniser.</param>
        /// <param name="listeCorrespondancesProduits">Liste des correspondances produits.</param>
        /// <param name="connecteurId">Identifiant du connecteur.</param>
        /// <returns>Liste des identifiants de produit Prestahop parent avec déclinaison non sélectionnées.</returns>
        public static List<string> DeterminerListeProduitPrestashopIdAvecDeclinaisonSansCorrespondance(List<ProduitBase> listeProduit, List<CorrespondanceProduitConnecteur> listeCorrespondancesProduits, Guid connecteurId)
        {
            Requires.NotNull(listeProduit, "listeProduit");
            List<string> idsResultat = new List<string>();
            foreach (ProduitBase produitGC in listeProduit)
            {
                CorrespondanceProduitConnecteur correspondanceProduitConnecteur = listeCorrespondancesProduits.FirstOrDefault(x => x.ProduitId.IsEqual(produitGC.Id) && x.ConnecteurId.IsEqual(connecteurId));
                if (correspondanceProduitConnecteur != null)
                {
                    if (!correspondanceProduitConnecteur.CodeDeclinaisonArticleExterne.IsNullOrEmpty())
                    {
                        // Produit décliné
                        if (listeCorrespondancesProduits.FirstOrDefault(
                            x => string.Equals(x.CodeArticleExterne, correspondanceProduitConnecteur.CodeArticleExterne, StringComparison.OrdinalIgnoreCase) &&
                                x.CodeDeclinaisonArticleExterne.IsNullOrEmpty() && x.ConnecteurId.IsEqual(connecteurId)) == null)
                        {
                            // aucune correspondance avec le parent, ajout dans la liste
                            idsResultat.Add(correspondanceProduitConnecteur.CodeArticleExterne);
                        }
                    }
                }
            }

            return idsResultat;
        }

        /// <summary>
        /// Convertir un produit connecteur en produit prestashop.
        /// </summary>
        /// <param name="produitConnecteur">Produit connecteur à convertir.</param>
        /// <param name="listeCorrespondances">Liste des correspondances.</param>
        /// <param name="langagePrestashopId">Id du langage Prestashop.</param>
        /// <returns>Produit Prestashop.</returns>
        internal static ProduitPrestashop ConvertirProduitConnecteurVersProduitPrestashop(ProduitConnecteur produitConnecteur, List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances, string langagePrestashopId)
        {
            ProduitPrestashop resultatProduitPrestashop = new ProduitPrestashop();

            foreach (CorrespondanceProprieteArticleConnecteur correspondance in listeCorrespondances)
            {
                resultatProduitPrestashop = ConvertirProprieteProduitGCVersProprieteProduitPrestashop(correspondance, produitConnecteur, resultatProduitPrestashop, langagePrestashopId);
            }

            // Code and active state are set only when at least one mapping exists. An empty
            // mapping list gives an empty product.
            if (listeCorrespondances.Any())
            {
                resultatProduitPrestashop.CodeGc = produitConnecteur.Code;
                resultatProduitPrestashop.Etat = "1";
            }

            return resultatProduitPrestashop;
        }

        /// <summary>
        /// Convertir les propriétés d'un produit connecteur en un propriétés d'un produit prestashop.
        /// </summary>
        /// <param name="correspondance">Correspondance entre les propriétés.</param>
        /// <param name="produitConnecteur">Produit connecteur à convertir.</param>
        /// <param name="produitPretashop">Produit Prestashop résultat.</param>
        /// <param name="langagePrestashopId">Id du langage Prestashop.</param>
        /// <returns>Produit Prestashop converti.</returns>
        private static ProduitPrestashop ConvertirProprieteProduitGCVersProprieteProduitPrestashop(CorrespondanceProprieteArticleConnecteur correspondance, ProduitConnecteur produitConnecteur, ProduitPrestashop produitPretashop, string langagePrestashopId)
        {                        
            // A mapping is applied only when it is selected and has an external field. The same
            // value can be written to several external fields.
            if (correspondance.ProprieteArticleExterneConnecteur.HasValue && correspondance.EstSelectionnee)
            {
                switch (correspondance.ProprieteArticleConnecteur)
                {
                    case ProprieteArticleConnecteurEnum.Reference:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.Code, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.CodeBarre:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.CodeBarre, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.CodeCourt:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.CodeCourt, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.DescriptionCourte:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.Description, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.DescriptionLongue:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.DescriptionDetaillee, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.LibelleCourt:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.LibelleCourt, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.LibelleLong:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.LibelleLong, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.Famille:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.LibelleFamille, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.Image:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.Image, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.PoidsNet:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.PoidsNet, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.PrixVenteHt:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.PrixVenteHt, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.PrixRevient:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.PrixRevient, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.QtStockDispo:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.QtStockDispo, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.CodeUniteVente:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.CodeUniteVente, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlAlpha1:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlAlpha1, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlAlpha2:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlAlpha2, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlAlpha3:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlAlpha3, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlAlpha4:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlAlpha4, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlDate1:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlDate1, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlDate2:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlDate2, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlList1:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlList1, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlList2:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlList2, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlList3:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlList3, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlList4:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlList4, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlNum1:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlNum1, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlNum2:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlNum2, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlNum3:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlNum3, langagePrestashopId);
                        break;
                    case ProprieteArticleConnecteurEnum.ZlNum4:
                        produitPretashop = AlimenterProprieteProduitPrestashop(correspondance.ProprieteArticleExterneConnecteur.Value, produitPretashop, produitConnecteur.ZlNum4, langagePrestashopId);
                        break;
                }
            }

            return produitPretashop;
        }

        /// <summary>
        /// Alimenter les propriétés d'un produit Prestashop.
        /// </summary>
        /// <param name="proprieteProduitPrestashop">Propriétés du produit connecteur.</param>
        /// <param name="produitPretashop">Produit Prestashop résultat.</param>
        /// <param name="proprieteProduit">Propriété à convertir.</param>
        /// <param name="langagePrestashopId">Id du langage Prestashop.</param>
        /// <returns>Produit Prestashop converti.</returns>
        internal static ProduitPrestashop AlimenterProprieteProduitPrestashop(ProprieteArticleExterneConnecteurEnum proprieteProduitPrestashop, ProduitPrestashop produitPretashop, string proprieteProduit, string langagePrestashopId)
        {            
            switch (proprieteProduitPrestashop)
            {
                case ProprieteArticleExterneConnecteurEnum.Reference:
                    produitPretashop.Reference = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Nom:
                    produitPretashop.ListeNoms.Add(
                                                   new LangagePrestashop
                                                   {
                                                       Id = langagePrestashopId, 
                                                       Valeur = proprieteProduit
                                                   });                  
                    break;

                case ProprieteArticleExterneConnecteurEnum.DescriptionShort:
                    produitPretashop.ListeResumes.Add(
                                                    new LangagePrestashop
                                                    {
                                                        Id = langagePrestashopId, 
                                                        Valeur = proprieteProduit
                                                    });
                    break;
                
                case ProprieteArticleExterneConnecteurEnum.Weight:
                    produitPretashop.Poids = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.WholesalePrice:
                    produitPretashop.PrixAchatHT = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Quantity:
                    produitPretashop.Quantite = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Description:
                    produitPretashop.ListeDescriptions.Add(
                                                        new LangagePrestashop
                                                        {
                                                            Id = langagePrestashopId, 
                                                            Valeur = proprieteProduit
                                                        });
                    break;

                case ProprieteArticleExterneConnecteurEnum.Price:
                    produitPretashop.PrixVenteHT = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Width:
                    produitPretashop.Largeur = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Height:
                    produitPretashop.Hauteur = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Depth:
                    produitPretashop.Profondeur = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.SupplierReference:
                    produitPretashop.ReferenceFournisseur = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Ean13:
                    produitPretashop.Ean13 = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.Upc:
                    produitPretashop.UPC = proprieteProduit;
                    break;

                case ProprieteArticleExterneConnecteurEnum.MetaDescription:
                    produitPretashop.ListeMetaDescriptions.Add(
                                                            new LangagePrestashop
                                                            {
                                                                Id = langagePrestashopId, 
                                                                Valeur = proprieteProduit
                                                            });
                    break;

                case ProprieteArticleExterneConnecteurEnum.ListeBaliseTitre:
                    produitPretashop.ListeBalisesTitre.Add(
                                                        new LangagePrestashop
                                                        {
                                                            Id = langagePrestashopId, 
                                                            Valeur = proprieteProduit
                                                        });
                    break;
                case ProprieteArticleExterneConnecteurEnum.Keywords:
                    // On rend la propriété non sélectionnable, elle est présente dans revalmatique prestashop
                    break;
                case ProprieteArticleExterneConnecteurEnum.Images:
                    // On rend la propriété non sélectionnable, elle est traitée séparément               
                    break;
                case ProprieteArticleExterneConnecteurEnum.Online_only:
                    // On rend la propriété non sélectionnable, elle est présente dans revalmatique prestashop
                    break;
                case ProprieteArticleExterneConnecteurEnum.Active: 
                    // On rend la propriété non sélectionnable, elle est présente dans revalmatique prestashop
                    break;
                case ProprieteArticleExterneConnecteurEnum.Visibability:
                    // On rend la propriété non sélectionnable, elle est présente dans revalmatique prestashop
                    break;
            }

            return produitPretashop;
        }

        /// <summary>
        /// Alimenter le fichier XML servant de base lors de la sauvegarde des produits.
        /// </summary>
        /// <param name="xmlBaseProduits">Document XML récupéré depuis le connecteur.</param>
        /// <param name="produitPrestashop">Produit Prestashop à sauvegarder.</param>
        /// <param name="estEnCreation">Spécifie si le produit est en création ou en modfification.</param>
        /// <returns>Document XML prêt à être envoyé au connecteur.</returns>
        public static XmlDocument AlimenterXmlSauvegardeProduitPrestashop(XmlDocument xmlBaseProduits, ProduitPrestashop produitPrestashop, bool estEnCreation)
        {
            Requires.NotNull(xmlBaseProduits, "xmlBaseProduits");

            // The base document is cloned so that the template received from the shop is left
            // untouched and can be reused.
            XmlDocument xmlAjoutProduit = (XmlDocument)xmlBaseProduits.Clone();
            XmlNodeList xmlNodeListe = xmlAjoutProduit.SelectNodes("/prestashop/product");

            // Every non-null property of the product is written. Null properties keep the value
            // already present in the base XML.
            foreach (PropertyInfo proprieteProduitPrestashop in typeof(ProduitPrestashop).GetProperties())
            {
                object propriete = proprieteProduitPrestashop.GetValue(produitPrestashop, null);
                if (propriete != null)
                {
                    AlimenterXmlSauvegardeProduitPrestashop(estEnCreation, xmlAjoutProduit, xmlNodeListe, proprieteProduitPrestashop, propriete);
                }
            }

            // On supprime les éléments non utilisés avant la sauvegarde
            XmlNode nodePositionInCategory = xmlAjoutProduit.SelectSingleNode(@"/prestashop/product/position_in_category");
            // These nodes must exist in the base XML. A missing one makes SelectSingleNode return
            // null and the removal throws.
            nodePositionInCategory.ParentNode.RemoveChild(nodePositionInCategory);
            XmlNode nodeManufacturerName = xmlAjoutProduit.SelectSingleNode(@"/prestashop/product/manufacturer_name");
            nodeManufacturerName.ParentNode.RemoveChild(nodeManufacturerName);
            XmlNode nodeQuantity = xmlAjoutProduit.SelectSingleNode(@"/prestashop/product/quantity");
            nodeQuantity.ParentNode.RemoveChild(nodeQuantity);
            XmlNode nodeAsssociations = xmlAjoutProduit.SelectSingleNode(@"/prestashop/product/associations");
            nodeAsssociations.ParentNode.RemoveChild(nodeAsssociations);
            
            return xmlAjoutProduit;
        }

        /// <summary>
        /// Alimenter le fichier XML servant de base lors de la sauvegarde des produits.
        /// </summary>        
        /// <param name="estEnCreation">Spécifie si le produit est en création ou en modfification.</param>
        /// <param name="xmlAjoutProduit">Xml d'ajout de produit Prestashop.</param>
        /// <param name="xmlNodeliste">Liste des noeuds xml.</param>
        /// <param name="proprieteProduitPrestashop">Propriété du produit Prestashop.</param>
        /// <param name="propriete">Propriété du produit connecteur.</param>
        private static void AlimenterXmlSauvegardeProduitPrestashop(bool estEnCreation, XmlDocument xmlAjoutProduit, XmlNodeList xmlNodeliste, PropertyInfo proprieteProduitPrestashop, object propriete)
        {
            // The XML tag name is read from the serialisation attribute on the property:
            // XmlElement first, then XmlArray. A property with neither is skipped.
            var attributsMappingXmlAvecValeurFounie = proprieteProduitPrestashop.CustomAttributes.FirstOrDefault(x => string.Equals(x.AttributeType.Name, @"XmlElementAttribute", StringComparison.OrdinalIgnoreCase));
            if (attributsMappingXmlAvecValeurFounie == null)
            {
                attributsMappingXmlAvecValeurFounie = proprieteProduitPrestashop.CustomAttributes.FirstOrDefault(x => string.Equals(x.AttributeType.Name, @"XmlArrayAttribute", StringComparison.OrdinalIgnoreCase));
            }                        

            CustomAttributeNamedArgument? nomBaliseXml = null;

            if (attributsMappingXmlAvecValeurFounie != null)
            {
                nomBaliseXml = attributsMappingXmlAvecValeurFounie.NamedArguments.FirstOrDefault(x => string.Equals(x.MemberName, "ElementName", StringComparison.OrdinalIgnoreCase));
            }

            if (nomBaliseXml != null)
            {
                if (!nomBaliseXml.Value.TypedValue.Value.ToString().IsNullOrEmpty())
                {
                    switch (nomBaliseXml.Value.TypedValue.Value.ToString())
                    {
                        case "description":
                        case "meta_description":
                        case "description_short":
                        case "meta_title":
                            RenseignerValeurSousNoeudPossedeLangue(xmlNodeliste, propriete, nomBaliseXml.Value.TypedValue.Value.ToString(), false);
                            break;
                        case "name":
                            // The name is treated as a create-or-update value. On creation the
                            // first value goes into every language node, and the other
                            // multilingual fields always match by language id.
                            RenseignerValeurSousNoeudPossedeLangue(xmlNodeliste, propriete, nomBaliseXml.Value.TypedValue.Value.ToString(), estEnCreation);
                            break;
                        default:
                            XmlNode existant = xmlAjoutProduit.SelectSingleNode(@"/prestashop/product/" + nomBaliseXml.Value.TypedValue.Value);
                            if (existant != null)
                            {
                                string valeurProperite = propriete.ToString();
                                // An empty string never overwrites an existing value, so a field
                                // cannot be cleared through this path.
                                if (!valeurProperite.IsNullOrEmpty())
                                {
                                    existant.InnerText = valeurProperite;
                                }
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter le fichier XML servant de base lors de la sauvegarde du stock produit.
        /// </summary>
        /// <param name="xmlBaseStockProduit">Document XML récupéré depuis le connecteur.</param>
        /// <param name="quantite">Quantité.</param>
        /// <returns>Document XML prêt à être envoyé au connecteur.</returns>
        public static XmlDocument AlimenterXmlSauvegardeStockProduitPrestashop(XmlDocument xmlBaseStockProduit, string quantite)
        {
            Requires.NotNull(xmlBaseStockProduit, "xmlBaseStockProduit");

            XmlDocument xmlAjoutStockProduit = (XmlDocument)xmlBaseStockProduit.Clone();
            XmlNode existantQuantite = xmlAjoutStockProduit.SelectSingleNode(@"/prestashop/stock_available/quantity");
            if (existantQuantite != null)
            {                
                existantQuantite.InnerText = quantite;
            }
            
            return xmlAjoutStockProduit;
        }

        /// <summary>
        /// Alimenter le fichier XML servant de base lors de la sauvegarde du tarif de la déclinaison.
        /// </summary>
        /// <param name="xmlBaseDeclinaison">Document XML récupéré depuis le connecteur.</param>
        /// <param name="prix">Prix de la déclinaison.</param>
        /// <returns>Document XML prêt à être envoyé au connecteur.</returns>
        public static XmlDocument AlimenterXmlSauvegardeTarifDeclinaisonPrestashop(XmlDocument xmlBaseDeclinaison, string prix)
        {
            Requires.NotNull(xmlBaseDeclinaison, "xmlBaseDeclinaison");

            XmlDocument xmlAjoutDeclinaison = (XmlDocument)xmlBaseDeclinaison.Clone();
            XmlNode existantTarif = xmlAjoutDeclinaison.SelectSingleNode(@"/prestashop/combination/price");
            if (existantTarif != null)
            {
                existantTarif.InnerText = prix;
            }

            return xmlAjoutDeclinaison;
        }

        /// <summary>
        /// Alimenter le fichier XML servant de base lors de la sauvegarde de l'historique d'état de document.
        /// </summary>
        /// <param name="xmlBaseEtatDocumentPrestashop">Document XML récupéré depuis le connecteur.</param>
        /// <param name="idDocumentPrestashop">Idendifiant du document Prestashop.</param>
        /// <param name="idEtatDocument">Idendifiant du nouvel etat de document.</param>
        /// <returns>Document XML prêt à être envoyé au connecteur.</returns>
        public static XmlDocument AlimenterXmlSauvegardeHistoriqueEtatDocumentPrestashop(XmlDocument xmlBaseEtatDocumentPrestashop, string idDocumentPrestashop, string idEtatDocument)
        {
            Requires.NotNull(xmlBaseEtatDocumentPrestashop, "xmlBaseEtatDocumentPrestashop");

            XmlDocument xmlAjoutEtatDocument = (XmlDocument)xmlBaseEtatDocumentPrestashop.Clone();
            XmlNode idDocumentEtatBalise = xmlAjoutEtatDocument.SelectSingleNode(@"/prestashop/order_history/id_order");
            XmlNode idEtatDocumentEtatBalise = xmlAjoutEtatDocument.SelectSingleNode(@"/prestashop/order_history/id_order_state");

            if (idDocumentEtatBalise != null)
            {
                idDocumentEtatBalise.InnerText = idDocumentPrestashop;
            }

            if (idEtatDocumentEtatBalise != null)
            {
                idEtatDocumentEtatBalise.InnerText = idEtatDocument;
            }
            
            return xmlAjoutEtatDocument;
        }

        /// <summary>
        /// Renseigner la valeur sous noeud possedant la langue 
        /// <example>
        /// <name>
        ///     <language id="1"><![CDATA[APCCLAVIER16]]></language> // C'est le sous noeud qui doit posséder la valeur
        /// </name>
        /// </example> 
        /// </summary>
        /// <param name="listeXmlNode">Liste des nodes XML.</param>
        /// <param name="propriete">Propriété du produit Prestashop.</param>
        /// <param name="nomElement">Nom de l'élement.</param>
        /// <param name="estEnCreation">Spécifie si nous sommes dans le cadre d'une cration ou sauvegarde d'un produit.</param>
        private static void RenseignerValeurSousNoeudPossedeLangue(XmlNodeList listeXmlNode, object propriete, string nomElement, bool estEnCreation)
        {
            foreach (object nodeLevelBase in listeXmlNode)
            {
                foreach (XmlNode nodeLevelCritere in (XmlNode)nodeLevelBase)
                {
                    if (string.Equals(nodeLevelCritere.Name.ToString(CultureInfo.InvariantCulture), nomElement, StringComparison.OrdinalIgnoreCase))
                    {
                        // The value is expected to be a list of language values. Any other type
                        // gives null here, and it fails only when a value is read.
                        var valeurListe = propriete as List<LangagePrestashop>;
                        foreach (XmlNode nodeLevelCritere2 in nodeLevelCritere)
                        {
                            // Only child nodes that carry an attribute (the language id) are
                            // filled. The first attribute is taken to be that id.
                            var attributeNode = nodeLevelCritere2.Attributes.Item(0);
                            if (attributeNode != null)
                            {
                                if (estEnCreation)
                                {
                                    var valeur = valeurListe.FirstOrDefault();
                                    if (valeur != null && !valeur.Valeur.IsNullOrEmpty())
                                    {
                                        nodeLevelCritere2.InnerText = valeur.Valeur;
                                    }
                                }
                                else
                                {
                                    var valeur = valeurListe.FirstOrDefault(x => string.Equals(x.Id, attributeNode.Value, StringComparison.OrdinalIgnoreCase));
                                    if (valeur != null && !valeur.Valeur.IsNullOrEmpty())
                                    {
                                        nodeLevelCritere2.InnerText = valeur.Valeur;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Définir le code pays de taxation à partir de la liste des correspondances pays lors de la réception client.
        /// </summary>
        /// <param name="adresses">Liste des adresses prestashop.</param>
        /// <param name="clientPrestashopId">Id client prestashop.</param>
        /// <param name="listeCorrespondancesPays">Liste correspondance pays entre prestashop et GC.</param>
        /// <param name="paysDefaut">Pays par défaut de la société courante.</param>
        /// <returns>Le code pays de taxation attendu par OpenCommerce</returns>
        public static string DefinirPaysTaxationPourClientPrestashopImporte(List<AdressePrestashop> adresses, string clientPrestashopId, List<CorrespondancePaysConnecteur> listeCorrespondancesPays, string paysDefaut)
        {
            Requires.NotNull(adresses, "adresses");
            Requires.NotNull(listeCorrespondancesPays, "listeCorrespondancesPays");

            // Only the first address of the client is considered. With no address, or no mapped
            // country, the default country is returned.
            AdressePrestashop adressePrestashop = adresses.FirstOrDefault(a => string.Equals(a.IdClient, clientPrestashopId, StringComparison.OrdinalIgnoreCase));
            CorrespondancePaysConnecteur correspondancePays = listeCorrespondancesPays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adressePrestashop == null ? null : adressePrestashop.IdPays, StringComparison.OrdinalIgnoreCase));
            if (correspondancePays == null)
            {
                return paysDefaut;
            }

            return correspondancePays.CodeGC;            
        }

        /// <summary>
        /// Trier et compléter les tiers a récupérer lors de la synchronisation.
        /// </summary>
        /// <param name="listeClientOrigine">Liste des clients récupéré.</param>
        /// <param name="dateDebut">La date de l'import immédiat précédent.</param>
        /// <param name="listeClientRecuperee">Liste des clients prestashop.</param>
        public static void TrierTiersConnecteurARecuperer(List<ClientPrestashop> listeClientOrigine, DateTime? dateDebut, List<ClientPrestashop> listeClientRecuperee)
        {
            Requires.NotNull(listeClientRecuperee, "listeClientRecuperee");
            Requires.NotNull(listeClientOrigine, "listeClientOrigine");

            foreach (var clientPrestashop in listeClientRecuperee)
            {
                // Clients already in the origin list are skipped, so there are no duplicates by
                // id.
                if (!listeClientOrigine.Exists(x => string.Equals(x.Id, clientPrestashop.Id, StringComparison.OrdinalIgnoreCase)))
                {
                    DateTime? valeurDateModification = null;
                    if (!StringHelperGc.IsNullOrEmptyWithTrim(clientPrestashop.DateMiseAJour))
                    {
                        // The update date is parsed with the current culture. A format that
                        // culture cannot read throws.
                        valeurDateModification = Convert.ToDateTime(clientPrestashop.DateMiseAJour, CultureInfo.CurrentCulture);
                    }

                    if (dateDebut != null)
                    {
                        // Si on a une date de modification et que le client n'est pas à jour
                        if (valeurDateModification != null && DateTime.Compare(valeurDateModification.Value, dateDebut.Value) >= 0)
                        {
                            listeClientOrigine.Add(clientPrestashop);
                        }
                    }
                    else
                    {
                        // si aucune date on prend tout
                        listeClientOrigine.Add(clientPrestashop);
                    }
                }
            }
        }

        /// <summary>
        /// convertir la liste des documents Prestashop en document connecteur.
        /// </summary>
        /// <param name="prestashopBase">liste des documents Prestashop.</param>
        /// <param name="listeCorrespondanceModeReglement">liste des mode de réglement corresspondants.</param>
        /// <param name="listeCorrespondanceTVA">liste des corrspodancces de TVA.</param>
        /// <param name="listeProduitPrestashop">liste des produits Prestashop.</param>
        /// <param name="listeCorrespondancesPays">liste des correspondances des pays.</param>
        /// <returns>liste des document convertit en document connecteur.</returns>
        public static List<BusinessResult<DocumentConnecteur>> ConvertirListeDocumentPrestashopEnListeDocumentConnecteur(PrestashopBase prestashopBase, IEnumerable<CorrespondanceModeReglementConnecteur> listeCorrespondanceModeReglement, IEnumerable<CorrespondanceTVAConnecteur> listeCorrespondanceTVA, IEnumerable<ProduitPrestashop> listeProduitPrestashop, IEnumerable<CorrespondancePaysConnecteur> listeCorrespondancesPays)
        {
            List<BusinessResult<DocumentConnecteur>> listeResultat = new List<BusinessResult<DocumentConnecteur>>();

            // The zero tax mapping is the one with external id "0". EtablirCorrespondancesTVA
            // always adds this entry.
            CorrespondanceTVAConnecteur tauxTVAAZero = listeCorrespondanceTVA.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, "0", StringComparison.OrdinalIgnoreCase));           

            Requires.NotNull(prestashopBase, "prestashopBase");
            foreach (CommandePrestashop documentPrestashop in prestashopBase.Commandes)
            {
                BusinessResult<DocumentConnecteur> brDocumentconnecteur = new BusinessResult<DocumentConnecteur>();
                brDocumentconnecteur.Value = new DocumentConnecteur();
                brDocumentconnecteur.Value.Id = Guid.NewGuid();

                DateTime dateDocument;

                // The date is parsed with the current culture. An unreadable date leaves the
                // external date at its default.
                if (DateTime.TryParse(documentPrestashop.DateAjout, out dateDocument))
                {
                    brDocumentconnecteur.Value.DateDocumentExterne = dateDocument;
                }
                
                CorrespondanceModeReglementConnecteur correspondanceModeReglement = listeCorrespondanceModeReglement.FirstOrDefault(x => string.Equals(x.LibelleExterne, documentPrestashop.ModeReglement, StringComparison.OrdinalIgnoreCase));                
                if (correspondanceModeReglement != null)
                {
                    brDocumentconnecteur.Value.ModeDeReglement = correspondanceModeReglement.CodeGC;
                }

                brDocumentconnecteur.Value.RistournePied = documentPrestashop.RistournePied;
                brDocumentconnecteur.Value.RistournePiedHT = documentPrestashop.RistournePiedHT;
                brDocumentconnecteur.Value.MontantDocument = documentPrestashop.MontantDocument;
                brDocumentconnecteur.Value.MontantHTDocument = documentPrestashop.MontantHtDocument;
                // The remaining amount is the total minus what has been paid. An amount of 100
                // with 30 paid leaves 70.
                brDocumentconnecteur.Value.MontantRestantDu = documentPrestashop.MontantDocument - documentPrestashop.MontantVerse;
                brDocumentconnecteur.Value.FraisPort = documentPrestashop.FraisPort;
                brDocumentconnecteur.Value.FraisPortHT = documentPrestashop.FraisPortHT;

                if (brDocumentconnecteur.Value.FraisPort != 0)
                {
                    // Frais à prévoir
                    brDocumentconnecteur.Value.ModeFraisPort = "A";
                }

                brDocumentconnecteur.Value.NumeroDocumentExterne = documentPrestashop.Id;
                brDocumentconnecteur.Value.CodeClient = documentPrestashop.IdClient;
                
                GererAdressesTiersDocumentPrestashop(prestashopBase, documentPrestashop, brDocumentconnecteur.Value, listeCorrespondancesPays);

                ConvertirDetailsCommandePrestashopEnDetailDocumentConnecteur(prestashopBase, listeCorrespondanceTVA, listeProduitPrestashop, tauxTVAAZero, documentPrestashop, brDocumentconnecteur);

                listeResultat.Add(brDocumentconnecteur);
            }

            return listeResultat;
        }

        /// <summary>
        /// Convertir les détails de commande Prestashop en détail de document connecteur.
        /// </summary>        
        /// <param name="prestashopBase">liste des documents Prestashop.</param>        
        /// <param name="listeCorrespondanceTVA">liste des corrspodancces de TVA.</param>
        /// <param name="listeProduitPrestashop">liste des produits Prestashop.</param>
        /// <param name="tauxTVAAZero">Le taux de TVA à zero.</param>
        /// <param name="documentPrestashop">Document Prestashop à convertir.</param>
        /// <param name="brDocumentconnecteur">Le business result avec le document connecteur converti.</param>
        private static void ConvertirDetailsCommandePrestashopEnDetailDocumentConnecteur(PrestashopBase prestashopBase, IEnumerable<CorrespondanceTVAConnecteur> listeCorrespondanceTVA, IEnumerable<ProduitPrestashop> listeProduitPrestashop, CorrespondanceTVAConnecteur tauxTVAAZero, CommandePrestashop documentPrestashop, BusinessResult<DocumentConnecteur> brDocumentconnecteur)
        {
            foreach (DetailCommandePrestashop detailCommandePrestashop in documentPrestashop.Associations.Details)
            {
                DetailDocumentConnecteur detailCommandeConnecteur = new DetailDocumentConnecteur();
                detailCommandeConnecteur.CodeArticle = detailCommandePrestashop.ProduitId;
                detailCommandeConnecteur.CodeDeclinaison = detailCommandePrestashop.CodeDeclinaison;
                detailCommandeConnecteur.QuantiteUnitaire = detailCommandePrestashop.Quantite;
                detailCommandeConnecteur.DesignationArticle = detailCommandePrestashop.Designation;
                detailCommandeConnecteur.PUArticle = detailCommandePrestashop.MontantUnitaire;
                detailCommandeConnecteur.PUArticleHT = detailCommandePrestashop.MontantHTLigne;
                // The line amounts are unit amounts times quantity. A unit of 12.5 with a quantity
                // of 3 gives 37.5, incl. tax and excl. tax alike.
                detailCommandeConnecteur.Montant = detailCommandePrestashop.MontantUnitaire * detailCommandePrestashop.Quantite;
                detailCommandeConnecteur.MontantHT = detailCommandePrestashop.MontantHTLigne * detailCommandePrestashop.Quantite;
                RenseignerVolumeSurDetailCommandeConnecteur(listeProduitPrestashop, detailCommandePrestashop, detailCommandeConnecteur);
                RenseignerTVASurDetailCommandeConnecteur(prestashopBase, listeCorrespondanceTVA, tauxTVAAZero, brDocumentconnecteur, detailCommandePrestashop, detailCommandeConnecteur);

                brDocumentconnecteur.Value.Details.Add(detailCommandeConnecteur);
            }
        }

        /// <summary>
        /// Renseigner la TVA sur le détail de commande connecteur.
        /// </summary>        
        /// <param name="prestashopBase">liste des documents Prestashop.</param>        
        /// <param name="listeCorrespondanceTVA">liste des corrspodancces de TVA.</param>
        /// <param name="tauxTVAAZero">Le taux de TVA à zero.</param>
        /// <param name="brDocumentconnecteur">Le business result avec le document connecteur converti.</param>
        /// <param name="detailCommandePrestashop">Détail de commande Prestashop.</param>
        /// <param name="detailCommandeConnecteur">Le business result avec le détail document connecteur converti.</param>        
        private static void RenseignerTVASurDetailCommandeConnecteur(PrestashopBase prestashopBase, IEnumerable<CorrespondanceTVAConnecteur> listeCorrespondanceTVA, CorrespondanceTVAConnecteur tauxTVAAZero, BusinessResult<DocumentConnecteur> brDocumentconnecteur, DetailCommandePrestashop detailCommandePrestashop, DetailDocumentConnecteur detailCommandeConnecteur)
        {
            // The taxes are read from the separately fetched details, matched by id, not from the
            // order's own details. A detail not found there gets no VAT at all.
            DetailCommandePrestashop detailConsulté = prestashopBase.DetailsCommandes.FirstOrDefault(x => string.Equals(x.Id, detailCommandePrestashop.Id, StringComparison.OrdinalIgnoreCase));
            if (detailConsulté != null)
            {
                if (detailConsulté.Associations != null && !detailConsulté.Associations.Taxes.IsNullOrEmpty())
                {
                    // Only the first tax of a detail is used.
                    TaxePrestashop taxePrestashopASurcharger = detailConsulté.Associations.Taxes.FirstOrDefault();

                    if (taxePrestashopASurcharger != null)
                    {
                        CorrespondanceTVAConnecteur correspondanceTVATrouvée = listeCorrespondanceTVA.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, taxePrestashopASurcharger.Id, StringComparison.OrdinalIgnoreCase));
                        if (correspondanceTVATrouvée != null)
                        {
                            detailCommandeConnecteur.TauxTVA = correspondanceTVATrouvée.Taux;
                            detailCommandeConnecteur.CodeTVA = correspondanceTVATrouvée.CodeGC;
                        }
                        else
                        {
                            // A missing VAT mapping adds an error to that document's result, and
                            // the line is still added without VAT.
                            brDocumentconnecteur.AddError(BusinessErrorKindsGestionCom.Connecteur.CorrespondanceTVAManquante, BusinessErrorResGestionCom.Connecteur.CorrespondanceTVAManquante, taxePrestashopASurcharger.Id, detailCommandeConnecteur.DesignationArticle);
                        }
                    }
                }
                else
                {
                    // Les taxes peuvent être à 0 côté Prestashop sans être une balise dans le détail de commande
                    if (tauxTVAAZero != null)
                    {
                        detailCommandeConnecteur.TauxTVA = tauxTVAAZero.Taux;
                        detailCommandeConnecteur.CodeTVA = tauxTVAAZero.CodeGC;
                    }
                }
            }
        }

        /// <summary>
        /// Renseigner le volume sur le détail de commande connecteur.
        /// </summary>
        /// <param name="listeProduitPrestashop">liste des produits Prestashop.</param>
        /// <param name="detailCommandePrestashop">Détail de commande Prestashop.</param>
        /// <param name="detailCommandeConnecteur">Le business result avec le détail document connecteur converti.</param>
        private static void RenseignerVolumeSurDetailCommandeConnecteur(IEnumerable<ProduitPrestashop> listeProduitPrestashop, DetailCommandePrestashop detailCommandePrestashop, DetailDocumentConnecteur detailCommandeConnecteur)
        {
            var produit = listeProduitPrestashop.FirstOrDefault(x => string.Equals(x.Id, detailCommandePrestashop.ProduitId, StringComparison.OrdinalIgnoreCase));
            decimal hauteur;
            decimal profondeur;
            decimal largeur;
            // All three dimensions must parse. Height 2, depth 3 and width 4 give a volume of 24,
            // and a volume of zero leaves the line unset.
            if (produit != null && decimal.TryParse(produit.Hauteur, out hauteur) && decimal.TryParse(produit.Profondeur, out profondeur) && decimal.TryParse(produit.Largeur, out largeur))
            {
                decimal volume = hauteur * profondeur * largeur;
                if (volume != 0)
                {
                    detailCommandeConnecteur.Volume = volume;
                }
            }
        }

        /// <summary>
        /// Gérer les adresses du tiers  dans le document prestashop.
        /// </summary>        
        /// <param name="prestashopBase">liste des documents Prestashop.</param>        
        /// <param name="documentPrestashop">Document Prestashop à convertir.</param>        
        /// <param name="documentConnecteur">Document connecteur à alimenter.</param>
        /// <param name="listeCorrespondancesPays">liste des correspondances des pays.</param>        
        private static void GererAdressesTiersDocumentPrestashop(PrestashopBase prestashopBase, CommandePrestashop documentPrestashop, DocumentConnecteur documentConnecteur, IEnumerable<CorrespondancePaysConnecteur> listeCorrespondancesPays)
        {
            AdressePrestashop adresseFacturation = prestashopBase.Adresses.FirstOrDefault(x => string.Equals(x.Id, documentPrestashop.IdAdresseFacturation, StringComparison.OrdinalIgnoreCase));
            if (adresseFacturation != null)
            {
                documentConnecteur.NomClientFacturation = adresseFacturation.Nom;
                documentConnecteur.PrenomClientFacturation = adresseFacturation.Prenom;
                documentConnecteur.AdresseFacturation = adresseFacturation.Libelle;
                documentConnecteur.CommuneFacturation = adresseFacturation.Commune;
                documentConnecteur.CPFacturation = adresseFacturation.CodePostal;
                // Telephone1 is set from the billing address and then overwritten by the delivery
                // address when that one exists.
                documentConnecteur.Telephone1 = adresseFacturation.TelephoneFixe;

                // Unlike the other country lookups, these comparisons are case sensitive.
                CorrespondancePaysConnecteur correspondancePaysFacturation = listeCorrespondancesPays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adresseFacturation.IdPays));

                if (correspondancePaysFacturation != null)
                {
                    documentConnecteur.PaysFacturation = correspondancePaysFacturation.CodeGC;
                }
            }

            AdressePrestashop adresseLivraison = prestashopBase.Adresses.FirstOrDefault(x => string.Equals(x.Id, documentPrestashop.IdAdresseLivraison, StringComparison.OrdinalIgnoreCase));
            if (adresseLivraison != null)
            {
                documentConnecteur.NomClientLivraison = adresseLivraison.Nom;
                documentConnecteur.PrenomClientLivraison = adresseLivraison.Prenom;
                documentConnecteur.AdresseLivraison = adresseLivraison.Libelle;
                documentConnecteur.CommuneLivraison = adresseLivraison.Commune;
                documentConnecteur.CPLivraison = adresseLivraison.CodePostal;
                documentConnecteur.Telephone1 = adresseLivraison.TelephoneFixe;

                CorrespondancePaysConnecteur correspondancePaysLivraison = listeCorrespondancesPays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adresseLivraison.IdPays));

                if (correspondancePaysLivraison != null)
                {
                    documentConnecteur.PaysLivraison = correspondancePaysLivraison.CodeGC;
                }
            }            
        }

        /// <summary>
        /// convertir la liste des clients Prestashop en tiers connecteur.
        /// </summary>
        /// <param name="listeClientPrestashop">liste des client Prestashop.</param>
        /// <param name="listeAdressesPrestashop">Liste des adresses du tiers</param>
        /// <returns>liste des clients Prestashop convertit.</returns>
        public static List<TiersConnecteur> ConvertirListeClientPrestashopEnListeTiersConnecteur(List<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop> listeClientPrestashop, List<AdressePrestashop> listeAdressesPrestashop)
        {
            List<TiersConnecteur> listeResultat = new List<TiersConnecteur>();

            Requires.NotNull(listeClientPrestashop, "listeClientPrestashop");

            foreach (Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop clientPrestashop in listeClientPrestashop)
            {                
                // Converti le client Prestashop en tiers connecteur.
                TiersConnecteur tiersConnecteur = new TiersConnecteur();
                tiersConnecteur.TypeTiers = TypeTiersEnum.Client;
                tiersConnecteur.Nom = clientPrestashop.Nom;
                tiersConnecteur.Prenom = clientPrestashop.Prenom;
                tiersConnecteur.Code = clientPrestashop.Id;
                tiersConnecteur.Email = clientPrestashop.Mail;

                var adressePrestashop = listeAdressesPrestashop.FirstOrDefault(x => string.Equals(x.IdClient, clientPrestashop.Id, StringComparison.OrdinalIgnoreCase));
                if (adressePrestashop != null)
                {
                    tiersConnecteur.Commune = adressePrestashop.Commune;
                    tiersConnecteur.TelFixe = adressePrestashop.TelephoneFixe;
                    tiersConnecteur.TelMobile = adressePrestashop.TelephonePortable;
                    tiersConnecteur.CodePostal = adressePrestashop.CodePostal;
                }

                listeResultat.Add(tiersConnecteur);
            }
            return listeResultat;
        }

        /// <summary>
        /// Convertir un client Prestashop en un client GC a importer.
        /// </summary>
        /// <param name="connecteur">Le connecteur courant.</param>
        /// <param name="clientPrestashop">Le client Prestashop à convertir.</param>
        /// <param name="listeTitre">Liste des titres.</param>
        /// <param name="prestashopBase">Liste des document importés.</param>
        /// <param name="paysTaxation">Pays de taxation.</param>
        /// <param name="listeCorrespondancePays">Liste des correspondances des pays.</param>
        /// <param name="paysSocieteCourante">Code pays de la société courant.</param>
        /// <param name="familleTiersDefaut">Famille tiers par défaut.</param>
        /// <returns>Le client GC a importer.</returns>
        public static Lanlavik.GC.GestionCom.Import.ClientAImporter ConvertirClientPrestashopEnClientAImporter(Connecteur connecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop clientPrestashop, IEnumerable<Titre> listeTitre, PrestashopBase prestashopBase, string paysTaxation, List<CorrespondancePaysConnecteur> listeCorrespondancePays, string paysSocieteCourante, FamilleTiers familleTiersDefaut)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(familleTiersDefaut, "familleTiersDefaut");
            Requires.NotNull(clientPrestashop, "clientPrestashop");

            // Création et initialisation du client  à importer            
            Lanlavik.GC.GestionCom.Import.ClientAImporter clientAImporter = new Lanlavik.GC.GestionCom.Import.ClientAImporter();
            clientAImporter.PersonnePhysique = new Lanlavik.CFGIP.General.Tiers.PersonnePhysique();
            clientAImporter.PersonnePhysique.Description = new Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueDescription();            
            clientAImporter.PersonnePhysique.TiersExport = new Lanlavik.CFGIP.General.Tiers.TiersExport();            
            clientAImporter.InformationsComptables = new InformationsComptables();
            clientAImporter.InformationsGRC = new InformationsGRC();
            clientAImporter.PersonnePhysique.ComptesBancaires = new List<Lanlavik.CFGIP.General.Tiers.CompteBancaire>();
            clientAImporter.InformationsAccises = new InformationsAccises();
            clientAImporter.InformationsEDI = new InformationsEDI();
            clientAImporter.InformationsFacturation = new InformationsFacturation();
            clientAImporter.Entreprise = new Lanlavik.CFGIP.General.Tiers.Entreprise();
            clientAImporter.Entreprise.Description = new Lanlavik.CFGIP.General.Tiers.EntrepriseDescription();
            clientAImporter.Entreprise.TiersExport = new Lanlavik.CFGIP.General.Tiers.TiersExport();

            // Initialisation de l'id
            clientAImporter.Id = Guid.NewGuid();
            clientAImporter.PersonnePhysique.Id = clientAImporter.Id;
            clientAImporter.PersonnePhysique.TiersExport.Id = clientAImporter.Id;
            clientAImporter.PersonnePhysique.Description.PersonnePhysiqueId = clientAImporter.Id;
            clientAImporter.Entreprise.Id = clientAImporter.Id;
            clientAImporter.Entreprise.TiersExport.Id = clientAImporter.Id;

            // Initialisation des propriétés libres par défaut
            clientAImporter.Visibilite = true;
            clientAImporter.FamilleTiersId = connecteur.ParamReceptionTiers.FamilleClientId;
            clientAImporter.TypeTiers = TypeTiersEnum.Client;

            switch (familleTiersDefaut.IdentificationParDefaut)
            {
                case TiersCst.IdentificationParDefautEnum.PME:
                    clientAImporter.TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PME;
                    clientAImporter.Entreprise.Description.TypeEntreprise = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PME;
                    break;
                case TiersCst.IdentificationParDefautEnum.PMI:
                    clientAImporter.TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PMI;
                    clientAImporter.Entreprise.Description.TypeEntreprise = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PMI;
                    break;
                case TiersCst.IdentificationParDefautEnum.Particulier:
                default:
                    clientAImporter.TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Particulier;
                    clientAImporter.Entreprise.Description.TypeEntreprise = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Particulier;
                    break;
            }

            clientAImporter.InformationsFacturation.PaysTaxationId = paysTaxation;

            // Compte comptable centralisateur
            clientAImporter.InformationsComptables.CompteCentralisateur = clientPrestashop.CompteCentralisateur;
            
            // Date d'ajout du client
            clientAImporter.InformationsGRC.DtCreation = DateTime.Parse(clientPrestashop.DateAjout, CultureInfo.CurrentCulture);

            // Titre du client            
            Titre titreMonsieur = listeTitre.FirstOrDefault(x => string.Equals(x.Libelle, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.Monsieur")));
            Titre titreMadame = listeTitre.FirstOrDefault(x => string.Equals(x.Libelle, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.Madame")));

            // The title is set only when the shop value matches and a title with the localised
            // label exists. Otherwise it stays unset.
            if (string.Equals(clientPrestashop.Titre, GestionComCst.Connecteur.Monsieur, StringComparison.OrdinalIgnoreCase) && titreMonsieur != null)
            {                
                clientAImporter.PersonnePhysique.Description.Titre = titreMonsieur.Id;
            }
            else if (string.Equals(clientPrestashop.Titre, GestionComCst.Connecteur.Madame, StringComparison.OrdinalIgnoreCase) && titreMadame != null)
            {                
                clientAImporter.PersonnePhysique.Description.Titre = titreMadame.Id;
            }

            // Converti les coordonées du client
            ConvertirCoordonees(clientPrestashop, prestashopBase, listeCorrespondancePays, paysSocieteCourante, familleTiersDefaut, clientAImporter);

            return clientAImporter;
        }

        /// <summary>
        /// Convertir les coordonnées d'un client prestashop en client GC à importer.       
        /// </summary>
        /// <param name="clientPrestashop">Client Prestashop.</param>
        /// <param name="prestashopBase">Liste des document importés.</param>
        /// <param name="listeCorrespondancePays">Liste des correspondances des pays.</param>
        /// <param name="paysSocieteCourante">Code pays de la société courant.</param>
        /// <param name="familleTiersDefaut">Famille tiers par défaut.</param>
        /// <param name="clientAImporter">Le client à importer.</param>        
        private static void ConvertirCoordonees(Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop clientPrestashop, PrestashopBase prestashopBase, List<CorrespondancePaysConnecteur> listeCorrespondancePays, string paysSocieteCourante, FamilleTiers familleTiersDefaut, Lanlavik.GC.GestionCom.Import.ClientAImporter clientAImporter)
        {
            Requires.NotNull(prestashopBase, "prestashopBase");
            IEnumerable<AdressePrestashop> adressesDuClientPrestashop = prestashopBase.Adresses.Where(x => string.Equals(clientPrestashop.Id, x.IdClient, StringComparison.OrdinalIgnoreCase));            
            // Each address of the client becomes a delivery address. Only the first one fills the
            // default contact details, because the checks below look for coordinates that are
            // still null.
            if (adressesDuClientPrestashop.Any())
            {
                foreach (var adresse in adressesDuClientPrestashop)
                {
                    Lanlavik.GC.GestionCom.Tiers.AdresseLivraison adresseLivraison = new AdresseLivraison();
                    adresseLivraison.Adresse = new Adresse();
                    adresseLivraison.Adresse.Id = Guid.NewGuid();
                    adresseLivraison.Adresse.LibelleAdresse = adresse.Libelle;
                    adresseLivraison.Adresse.Complement = adresse.Complement;
                    adresseLivraison.Adresse.CodePostal = adresse.CodePostal;
                    adresseLivraison.Adresse.Commune = adresse.Commune;
                    adresseLivraison.NomNaissance = clientPrestashop.Nom;
                    adresseLivraison.Prenom = clientPrestashop.Prenom;
                    CorrespondancePaysConnecteur paysTrouvé = listeCorrespondancePays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adresse.IdPays, StringComparison.OrdinalIgnoreCase));
                    if (paysTrouvé != null)
                    {
                        adresseLivraison.Adresse.Pays = paysTrouvé.CodeGC;
                    }

                    adresseLivraison.Coordonnees = new Coordonnees();
                    adresseLivraison.Coordonnees.Id = Guid.NewGuid();
                    adresseLivraison.Coordonnees.TelephoneFixe = adresse.TelephoneFixe;
                    adresseLivraison.Coordonnees.TelephonePortable = adresse.TelephonePortable;
                    
                    ConvertirListeEmailTelephone(clientPrestashop, clientAImporter, adresse);
                    ConvertirCoordoneesSelonEntrepriseOuParticulier(clientPrestashop, listeCorrespondancePays, familleTiersDefaut, clientAImporter, adresse, adresseLivraison);

                    clientAImporter.AdressesLivraisons.Add(adresseLivraison);
                }
            }

            // Mettre à jour l'adresse si existante par defaut
            if (clientAImporter.PersonnePhysique.Description.Adresse != null)
            {
                clientAImporter.Adresse = clientAImporter.PersonnePhysique.Description.Adresse;
            }
            else
            {
                clientAImporter.Adresse = new Adresse();
                clientAImporter.Adresse.Pays = paysSocieteCourante;
            }

            // Mettre à jours les propriétes vides avec les données métiers venant de prestashop
            clientAImporter.PersonnePhysique.Prenom = clientPrestashop.Prenom;
            clientAImporter.PersonnePhysique.Description.NomUsage = clientPrestashop.Nom;
            clientAImporter.PersonnePhysique.Description.DateDescription = DateTime.Today;
            if (clientAImporter.PersonnePhysique.Description.Adresse == null)
            {
                clientAImporter.PersonnePhysique.Description.Adresse = new Adresse();
                clientAImporter.PersonnePhysique.Description.Adresse.Id = Guid.NewGuid();
                clientAImporter.PersonnePhysique.Description.Adresse.Pays = paysSocieteCourante;
            }

            // These run after the loop, so existing coordinates are not replaced here. They only
            // give a client with no address a contact record holding its e-mail.
            if (clientAImporter.PersonnePhysique.Coordonnees == null)
            {
                clientAImporter.PersonnePhysique.Coordonnees = new Coordonnees();
                clientAImporter.PersonnePhysique.Coordonnees.Id = Guid.NewGuid();
                clientAImporter.PersonnePhysique.Coordonnees.Email = clientPrestashop.Mail;
            }

            clientAImporter.Entreprise.Description.Prenom = clientPrestashop.Prenom;
            clientAImporter.Entreprise.Description.Nom = clientPrestashop.Nom;
            clientAImporter.Entreprise.Description.Denomination = clientPrestashop.Nom;
            clientAImporter.Entreprise.Description.DateDescription = DateTime.Today;
            clientAImporter.Etablissement = new Lanlavik.CFGIP.General.Tiers.Etablissement();
            clientAImporter.Etablissement.Id = Guid.NewGuid();
            clientAImporter.Etablissement.Description = new EtablissementDescription();
            clientAImporter.Etablissement.Description.Denomination = clientPrestashop.Nom;

            if (clientAImporter.Entreprise.Description.AdresseSiegeSocial == null)
            {
                clientAImporter.Entreprise.Description.AdresseSiegeSocial = new Adresse();
                clientAImporter.Entreprise.Description.AdresseSiegeSocial.Id = Guid.NewGuid();
                clientAImporter.Entreprise.Description.AdresseSiegeSocial.Pays = paysSocieteCourante;
            }

            if (clientAImporter.Entreprise.Coordonnees == null)
            {
                clientAImporter.Entreprise.Coordonnees = new Coordonnees();
                clientAImporter.Entreprise.Coordonnees.Id = Guid.NewGuid();
                clientAImporter.Entreprise.Coordonnees.Email = clientPrestashop.Mail;
            }
        }

        /// <summary>
        /// Convertir les coordonnées selon entreprise ou particulier.
        /// </summary>
        /// <param name="clientPrestashop">Client Prestashop.</param>
        /// <param name="listeCorrespondancePays">Liste des correspondances des pays.</param>
        /// <param name="familleTiersDefaut">Famille tiers par défaut.</param>
        /// <param name="clientAImporter">Le client à importer.</param>
        /// <param name="adresse">Adresse Prestashop.</param>
        /// <param name="adresseLivraison">Adresse GC.</param>
        private static void ConvertirCoordoneesSelonEntrepriseOuParticulier(Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop clientPrestashop, List<CorrespondancePaysConnecteur> listeCorrespondancePays, FamilleTiers familleTiersDefaut, Lanlavik.GC.GestionCom.Import.ClientAImporter clientAImporter, AdressePrestashop adresse, Lanlavik.GC.GestionCom.Tiers.AdresseLivraison adresseLivraison)
        {
            if (familleTiersDefaut.IdentificationParDefaut == TiersCst.IdentificationParDefautEnum.Particulier)
            {
                // Mettre à jour l'adresse si pas d'adresse livraison déjà présente
                if (clientAImporter.PersonnePhysique.Coordonnees == null)
                {                    
                    adresseLivraison.AdresseParDefaut = true;
                    clientAImporter.PersonnePhysique.Coordonnees = new Coordonnees();
                    clientAImporter.PersonnePhysique.Coordonnees.Id = Guid.NewGuid();
                    clientAImporter.PersonnePhysique.Coordonnees.TelephoneFixe = adresse.TelephoneFixe;
                    clientAImporter.PersonnePhysique.Coordonnees.TelephonePortable = adresse.TelephonePortable;                    
                    clientAImporter.PersonnePhysique.Coordonnees.Email = clientPrestashop.Mail;
                    
                    // Mettre à jour l'adresse de la personne physique si pas d'adresses livraison
                    clientAImporter.PersonnePhysique.Description.Adresse = new Adresse();
                    clientAImporter.PersonnePhysique.Description.Adresse.Id = Guid.NewGuid();
                    clientAImporter.PersonnePhysique.Description.Adresse.LibelleAdresse = adresse.Libelle;
                    clientAImporter.PersonnePhysique.Description.Adresse.Complement = adresse.Complement;
                    clientAImporter.PersonnePhysique.Description.Adresse.CodePostal = adresse.CodePostal;
                    clientAImporter.PersonnePhysique.Description.Adresse.Commune = adresse.Commune;
                    CorrespondancePaysConnecteur paysTrouvé = listeCorrespondancePays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adresse.IdPays, StringComparison.OrdinalIgnoreCase));
                    if (paysTrouvé != null)
                    {
                        clientAImporter.PersonnePhysique.Description.Adresse.Pays = paysTrouvé.CodeGC;
                    }
                }
            }
            else
            {
                // Mettre à jour l'adresse de l'entreprise
                if (clientAImporter.Entreprise.Coordonnees == null)
                {                    
                    adresseLivraison.AdresseParDefaut = true;
                    clientAImporter.Entreprise.Coordonnees = new Coordonnees();
                    clientAImporter.Entreprise.Coordonnees.Id = Guid.NewGuid();
                    clientAImporter.Entreprise.Coordonnees.TelephoneFixe = adresse.TelephoneFixe;
                    clientAImporter.Entreprise.Coordonnees.TelephonePortable = adresse.TelephonePortable;
                    clientAImporter.Entreprise.Coordonnees.Email = clientPrestashop.Mail;
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial = new Adresse();
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial.Id = Guid.NewGuid();
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse = adresse.Libelle;
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial.Complement = adresse.Complement;
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial.CodePostal = adresse.CodePostal;
                    clientAImporter.Entreprise.Description.AdresseSiegeSocial.Commune = adresse.Commune;
                    CorrespondancePaysConnecteur paysTrouvé = listeCorrespondancePays.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, adresse.IdPays, StringComparison.OrdinalIgnoreCase));
                    if (paysTrouvé != null)
                    {
                        clientAImporter.Entreprise.Description.AdresseSiegeSocial.Pays = paysTrouvé.CodeGC;
                    }
                }
            }
        }

        /// <summary>
        /// Convertir les list email/telephone.
        /// </summary>
        /// <param name="clientPrestashop">Client Prestashop.</param>        
        /// <param name="clientAImporter">Le client à importer.</param>
        /// <param name="adresse">Adresse Prestashop.</param>
        private static void ConvertirListeEmailTelephone(Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ClientPrestashop clientPrestashop, ClientAImporter clientAImporter, AdressePrestashop adresse)
        {
            if (!string.IsNullOrEmpty(adresse.TelephoneFixe))
            {
                var telephone = new Telephone { Id = Guid.NewGuid(), Numero = adresse.TelephoneFixe, DefautFixe = true, DefautFax = false, DefautMobile = false };

                // Si la taille du telephone est supérieure à  15, on le tronque
                if (telephone.Numero.Length > 15)
                {
                    telephone.Numero = telephone.Numero.Substring(0, 15);
                }

                clientAImporter.Telephones.Add(telephone);
            }

            if (!string.IsNullOrEmpty(adresse.TelephonePortable))
            {
                var telephone = new Telephone { Id = Guid.NewGuid(), Numero = adresse.TelephonePortable, DefautFixe = false, DefautFax = false, DefautMobile = true };

                // Si la taille du telephone est supérieure à  15, on le tronque
                if (telephone.Numero.Length > 15)
                {
                    telephone.Numero = telephone.Numero.Substring(0, 15);
                }

                clientAImporter.Telephones.Add(telephone);
            }

            // The e-mail is added once per address, so a client with several addresses gets
            // several default e-mails.
            if (!string.IsNullOrEmpty(clientPrestashop.Mail))
            {
                var email = new Email { Id = Guid.NewGuid(), Adresse = clientPrestashop.Mail, Defaut = true };
                clientAImporter.Emails.Add(email);
            }
        }

        /// <summary>
        /// convertir la liste des Articles Prestashop en ReceptionArticleConnecteur.
        /// </summary>
        /// <param name="listeProduitPrestashop">liste d'articles Prestashop.</param>
        /// <returns>Liste des Article Prestahop convertit.</returns>
        public static List<ReceptionArticleConnecteur> ConvertirListeArticlePrestashopEnListeReceptionArticleConnecteur(IEnumerable<ProduitPrestashop> listeProduitPrestashop)
        {
            Requires.NotNull(listeProduitPrestashop, "listeProduitPrestashop");

            List<ReceptionArticleConnecteur> listeResultat = new List<ReceptionArticleConnecteur>();

            foreach (Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop produitPrestashop in listeProduitPrestashop)
            {
                // A product with variations gives one line per variation, all sharing the product
                // id and first name. A product without variations gives a single line.
                if (produitPrestashop.Association != null && !produitPrestashop.Association.DeclinaisonsProduit.IsNullOrEmpty())
                {
                    foreach (DeclinaisonProduitPrestashop declinaisonProduitPrestashop in produitPrestashop.Association.DeclinaisonsProduit)
                    {
                        ReceptionArticleConnecteur receptionArticleConnecteur = new ReceptionArticleConnecteur();
                        receptionArticleConnecteur.CodeArticleExterne = produitPrestashop.Id;
                        LangagePrestashop langageDeNom = produitPrestashop.ListeNoms.FirstOrDefault();
                        // The paragraph tags are removed so the label is plain text. Only the
                        // exact lowercase "<p>" and "</p>" are stripped.
                        receptionArticleConnecteur.LibelleArticleExterne = langageDeNom != null ? langageDeNom.Valeur.Replace("<p>", "").Replace("</p>", "") : string.Empty;
                        receptionArticleConnecteur.CodeDeclinaisonArticleExterne = declinaisonProduitPrestashop.Id;
                        listeResultat.Add(receptionArticleConnecteur);
                    }
                }
                else
                {
                    ReceptionArticleConnecteur receptionArticleConnecteur = new ReceptionArticleConnecteur();
                    receptionArticleConnecteur.CodeArticleExterne = produitPrestashop.Id;            
                    var nom = produitPrestashop.ListeNoms.FirstOrDefault();
                    if (nom != null)
                    {
                        receptionArticleConnecteur.LibelleArticleExterne = nom.Valeur.Replace("<p>", "").Replace("</p>", "");
                    }

                    listeResultat.Add(receptionArticleConnecteur);
                }
            }

            return listeResultat;
        }

        /// <summary>
        /// Établir les correspondances de TVA entre GC et Prestashop.
        /// </summary>
        /// <param name="connecteur">Connecteur.</param>
        /// <param name="listeTaxesPrestashop">Liste des taxes Prestashop.</param>
        /// <param name="listeDetailsCommandePrestashop">Liste des détails de commande Prestashop.</param>        
        /// <returns>Liste des correspondances de TVA.</returns>
        public static List<CorrespondanceTVAConnecteur> EtablirCorrespondancesTVA(Connecteur connecteur, List<TaxePrestashop> listeTaxesPrestashop, List<DetailCommandePrestashop> listeDetailsCommandePrestashop)
        {
            Requires.NotNull(listeTaxesPrestashop, "listeTaxesPrestashop");
            Requires.NotNull(listeDetailsCommandePrestashop, "listeDetailsCommandePrestashop");

            List<CorrespondanceTVAConnecteur> resultat = new List<CorrespondanceTVAConnecteur>();

            foreach (Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.TaxePrestashop taxePrestashop in listeTaxesPrestashop)
            {
                foreach (Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.DetailCommandePrestashop detailCommandePrestashop in listeDetailsCommandePrestashop)
                {
                    if (detailCommandePrestashop.Associations != null)
                    {
                        // Only the first tax of each detail is matched. The inner loop stops at
                        // the first line that yields a label, so each shop tax is added at most
                        // once.
                        var taxeASurcharger = detailCommandePrestashop.Associations.Taxes.FirstOrDefault();

                        if (taxeASurcharger != null && string.Equals(taxeASurcharger.Id, taxePrestashop.Id, StringComparison.OrdinalIgnoreCase))
                        {
                            // A tax whose label has no entry in the connector language gets no
                            // mapping, even when it is used.
                            var libelleTVA = taxePrestashop.ListeLibelle.FirstOrDefault(x => string.Equals(x.Id, connecteur.CodeLangueExterne, StringComparison.OrdinalIgnoreCase));
                            if (libelleTVA != null)
                            {
                                resultat.Add(new CorrespondanceTVAConnecteur { Id = Guid.NewGuid(), ConnecteurId = connecteur.Id, LibelleExterne = libelleTVA.Valeur, IdentifiantExterne = taxePrestashop.Id, Taux = taxePrestashop.Taux });
                                break;
                            }
                        }
                    }
                }
            }
            
            // Cas particulier : Ajout d'un TVA à zero systématique            
            resultat.Add(new CorrespondanceTVAConnecteur { Id = Guid.NewGuid(), ConnecteurId = connecteur.Id, LibelleExterne = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.AucuneTVA"), IdentifiantExterne = "0", Taux = 0 });

            return resultat;
        }

        /// <summary>
        /// Construire le libelle de déclinaison.
        /// </summary>
        /// <param name="filtre">Filtre du connecteur.</param>
        /// <param name="listeOptionsProduitPrestashop">Liste des options produit prestashop</param>
        /// <returns>libellé de déclinaison.</returns>
        public static string ConstruireLibelleDeclinaisonProduit(PrestashopFiltre filtre, List<OptionProduitPrestashop> listeOptionsProduitPrestashop)
        {
            Requires.NotNull(listeOptionsProduitPrestashop, "listeOptionsProduitPrestashop");

            StringBuilder sb = new StringBuilder(@"");
            string resultat = string.Empty;
            foreach (OptionProduitPrestashop optionProduitPrestashop in listeOptionsProduitPrestashop)
            {
                if (!optionProduitPrestashop.Noms.IsNullOrEmpty())
                {
                    // Only option names in the filter's language are kept, each followed by a
                    // space. The result therefore ends with a trailing space, for example "Red XL
                    // ".
                    LangagePrestashop langageDeNom = optionProduitPrestashop.Noms.FirstOrDefault(x => string.Equals(x.Id, filtre.CodeLangueExterne, StringComparison.OrdinalIgnoreCase));
                    if (langageDeNom != null)
                    {
                        sb.Append(langageDeNom.Valeur);
                        sb.Append(" ");
                    }
                }
            }

            // With no matching name the result stays an empty string.
            if (sb.Length > 0)
            {
                resultat = sb.ToString();
            }

            return resultat;
        }

        /// <summary>
        /// Contrôler le stock sans décimales.
        /// </summary>
        /// <param name="quantite">quantite.</param>
        /// <param name="rapportSynchroConnecteur">Rapport Synchro Connecteur.</param>        
        /// <returns>Vrai si la quantité ne comporte pas de décimales.</returns>
        public static bool ControlerStockSansDecimales(string quantite, RapportSynchroConnecteur rapportSynchroConnecteur)
        {
            if (!string.IsNullOrEmpty(quantite))
            {
                // The point is turned into a comma and the text is then parsed with the current
                // culture. This only reads "2.5" as 2.5 under a culture whose decimal separator is
                // a comma. Text that cannot be parsed throws.
                double doubleQuantite = Convert.ToDouble(quantite.Replace('.', ','), CultureInfo.CurrentCulture);
                // Any fractional part, for example 2.5 - 2 = 0.5, counts as decimals and rejects
                // the stock.
                double testIncludeDecimal = doubleQuantite - Math.Truncate(doubleQuantite);

                if (testIncludeDecimal != 0)
                {
                    BusinessResult businessResult = new BusinessResult();
                    // The error is raised under the web service kind so that the helper below
                    // copies it into the report and marks the report as in error.
                    businessResult.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.StockAvecDecimales);
                    PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(rapportSynchroConnecteur, businessResult);
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
