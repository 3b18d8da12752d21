using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Entreprise;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.Edition;
using Lanlavik.GC.GestionCom.Encours;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Tools.IP.GC;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet permettant de passer les données nécessaires au déchargement des documents
    /// </summary>
    public class FournisseurDonneesDocumentConnecteur 
    {
        /// <summary>
        /// Every list starts empty and its setter is private. Code outside this class can therefore
        /// fill the lists but cannot replace them or set them to null.
        /// </summary>
        private List<Transporteur> _listeTransporteur = new List<Transporteur>();
        private List<Emballage> _listeEmballage = new List<Emballage>();
        private List<Lot> _listeLot = new List<Lot>();
        private List<ClientListe> _listeClient = new List<ClientListe>();
        private List<Conditionnement> _listeConditionnement = new List<Conditionnement>();
        /// <summary>
        /// Used to turn GC products into external article codes for each connector.
        /// </summary>
        private List<CorrespondanceProduitConnecteur> _listeCorrespondanceProduitConnecteur = new List<CorrespondanceProduitConnecteur>();
        /// <summary>
        /// Holds incoterms for orders, and payment modes and countries for invoices, according to
        /// the summary of ListeTiersConnecteur.
        /// </summary>
        private List<TiersConnecteur> _listeTiersConnecteur = new List<TiersConnecteur>();
        private List<Article> _listeArticle = new List<Article>();
        private List<Depot> _listeDepot = new List<Depot>();
        private List<ModeReglement> _listeModeReglement = new List<ModeReglement>();
        private List<Titre> _listeTitre = new List<Titre>();
        /// <summary>
        /// Tiers mappings used to give the external code of the client on each document.
        /// </summary>
        private List<CorrespondanceTiersConnecteur> _listeCorrespondanceTiers = new List<CorrespondanceTiersConnecteur>();
        /// <summary>
        /// Liste des transporteurs récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Transporteur> ListeTransporteur
        {
            // Only the getter is public, so this list is never null from outside.
            get { return _listeTransporteur; }
            private set { _listeTransporteur = value; }
        }
        /// <summary>
        /// Liste des emballages récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Emballage> ListeEmballage
        {
            get { return _listeEmballage; }
            private set { _listeEmballage = value; }
        }
        /// <summary>
        /// Liste des lots récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Lot> ListeLot
        {
            get { return _listeLot; }
            private set { _listeLot = value; }
        }
        /// <summary>
        /// Liste des clients récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<ClientListe> ListeClient
        {
            get { return _listeClient; }
            private set { _listeClient = value; }
        }
        /// <summary>
        /// Liste des conditionnements récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Conditionnement> ListeConditionnement
        {
            get { return _listeConditionnement; }
            private set { _listeConditionnement = value; }
        }
        /// <summary>
        /// Liste des correspondances produits de connecteur récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<CorrespondanceProduitConnecteur> ListeCorrespondanceProduitConnecteur
        {
            // Each entry links one ProduitId to one ConnecteurId. Look it up by both.
            get { return _listeCorrespondanceProduitConnecteur; }
            private set { _listeCorrespondanceProduitConnecteur = value; }
        }
        /// <summary>
        /// Liste des tiersConnecteur (incotermes pour les commandes, modereglement et pays pour les factures ) récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<TiersConnecteur> ListeTiersConnecteur
        {
            // What this list holds depends on the type of document being sent.
            get { return _listeTiersConnecteur; }
            private set { _listeTiersConnecteur = value; }
        }

        /// <summary>
        /// Liste des articles récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Article> ListeArticle
        {
            get { return _listeArticle; }
            private set { _listeArticle = value; }
        }

        /// <summary>
        /// Liste des dépôts récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Depot> ListeDepot
        {
            get { return _listeDepot; }
            private set { _listeDepot = value; }
        }

        /// <summary>
        /// Liste des modes de réglement récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<ModeReglement> ListeModeReglement
        {
            get { return _listeModeReglement; }
            private set { _listeModeReglement = value; }
        }

        /// <summary>
        /// Liste des titres récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<Titre> ListeTitre
        {
            get { return _listeTitre; }
            private set { _listeTitre = value; }
        }
        /// <summary>
        /// Liste des correspondance de tiers de connecteur récupérés de la BDD pour les documents à envoyer
        /// </summary>
        public List<CorrespondanceTiersConnecteur> ListeCorrespondanceTiers
        {
            // Same type as CorrespondancesEnvoiConnecteur.ListeCorrespondanceTiers, but here it
            // cannot be replaced from outside.
            get { return _listeCorrespondanceTiers; }
            private set { _listeCorrespondanceTiers = value; }
        }
    }
}
