using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// <para>Donnees références de la gestion Commerciale</para>
    /// </summary>
    [DataContract]
    public class GestionComDonneesRef : DonneesRefBase
    {
        /// <summary>
        /// <para>Accés à la liste des entreprises</para>
        /// </summary>
        [DataMember]
        public List<EntrepriseFacturante> Entreprise
        {
            // Each list is created when the object is built, so code running on the server side
            // never gets null from these getters.
            get { return _entreprise; }
            // The setter is private but still lets the data contract serializer replace the whole
            // list during deserialization.
            private set { _entreprise = value; }
        }
        /// <summary>
        /// The DataContractSerializer does not run field initializers when it deserializes, so a
        /// list whose member is missing from the message can arrive as null.
        /// </summary>
        private List<EntrepriseFacturante> _entreprise = new List<EntrepriseFacturante>();

        /// <summary>
        /// <para>Accés à la liste des dépots</para>
        /// </summary>
        [DataMember]
        public List<Depot> Depots
        {
            get { return _depots; }
            private set { _depots = value; }
        }
        private List<Depot> _depots = new List<Depot>();

        /// <summary>
        /// <para>Accés à la liste des dépots sociétés</para>
        /// </summary>
        [DataMember]
        public List<DepotSociete> DepotsSocietes
        {
            get { return _depotsSocietes; }
            private set { _depotsSocietes = value; }
        }
        private List<DepotSociete> _depotsSocietes = new List<DepotSociete>();

        /// <summary>
        /// <para>Accés à la liste des cuvées.</para>
        /// </summary>
        [DataMember]
        public List<Cuvee> Cuvees
        {
            get { return _cuvees; }
            private set { this._cuvees = value; }
        }
        private List<Cuvee> _cuvees = new List<Cuvee>();

        /// <summary>
        /// <para>Accés à la liste des unités de stockage</para>
        /// </summary>
        [DataMember]
        public List<UniteStock> UnitesStock
        {
            get { return _unitesStock; }
            private set { _unitesStock = value; }
        }
        private List<UniteStock> _unitesStock = new List<UniteStock>();

        /// <summary>
        /// <para>Accés à la liste des conditionnements</para>
        /// </summary>
        [DataMember]
        public List<Conditionnement> Conditionnements
        {
            get { return _conditionnements; }
            private set { _conditionnements = value; }
        }
        private List<Conditionnement> _conditionnements = new List<Conditionnement>();

        /// <summary>
        /// <para>Accés à la liste des notions de cuvée</para>
        /// </summary>
        [DataMember]
        public List<NotionCuvee> NotionsCuvee
        {
            get { return _notionsCuvee; }
            private set { _notionsCuvee = value; }
        }
        private List<NotionCuvee> _notionsCuvee = new List<NotionCuvee>();

        /// <summary>
        /// <para>Accés aux infos donnés réfs Gestion Com propres à un onglet.</para>
        /// </summary>
        [DataMember]
        public CommonDonneesRef CommonDonneesRef { get; set; }

        /// <summary>
        /// <para>Données Références Compta Matière</para>
        /// </summary>
        [DataMember]
        public ComptaMatDonneesRef ComptaMatDonneesRef { get; set; }


        /// <summary>
        /// <para>Accés aux paramètres du stock</para>
        /// </summary>
        [DataMember]
        public ParamStock ParamStock{ get; set; }

        /// <summary>
        /// <para>Accés à la liste des paramétrages propre à chaque caisse du TPV</para>
        /// </summary>
        [DataMember]
        public List<ParamGenCaisse> ParamGenCaisses
        {
            // Unlike the other lists, this setter is public, so callers can replace the whole
            // list, including with null.
            get { return _paramGenCaisses; }
            set { _paramGenCaisses = value; }
        }
        private List<ParamGenCaisse> _paramGenCaisses = new List<ParamGenCaisse>();

        /// <summary>
        /// <para>Accés à la liste des capsules</para>
        /// </summary>
        [DataMember]
        public List<Capsule> Capsules
        {
            get { return _capsules; }
            private set { _capsules = value; }
        }
        private List<Capsule> _capsules = new List<Capsule>();

        /// <summary>
        /// <para>Accés à la liste des modes d'apposions</para>
        /// </summary>
        [DataMember]
        public List<AppositionMode> AppositionModes
        {
            get { return _appositionModes; }
            private set { _appositionModes = value; }
        }
        private List<AppositionMode> _appositionModes = new List<AppositionMode>();

        /// <summary>
        /// <para>Accès à la liste des CompoCodeElement</para>
        /// </summary>
        [DataMember]
        public List<CompoCodeElement> CompoCodeElements
        {
            get { return _compoCodeElements; }
            private set { _compoCodeElements = value; }
        }
        private List<CompoCodeElement> _compoCodeElements = new List<CompoCodeElement>();

        /// <summary>
        /// <para>Accès à la liste des FamArt</para>
        /// </summary>
        [DataMember]
        public List<FamArt> FamArt
        {
            get { return _famArt; }
            private set { _famArt = value; }
        }
        private List<FamArt> _famArt = new List<FamArt>();

        /// <summary>
        /// <para>Accés à la liste des emballages</para>
        /// </summary>
        [DataMember]
        public List<Emballage> Emballages
        {
            get { return _emballages; }
            private set { _emballages = value; }
        }
        private List<Emballage> _emballages = new List<Emballage>();

        /// <summary>
        /// <para>Accés à la liste des gratuités</para>
        /// </summary>
        [DataMember]
        public List<Gratuite> Gratuites
        {
            get { return _gratuites; }
            private set { _gratuites = value; }
        }
        private List<Gratuite> _gratuites = new List<Gratuite>();

        /// <summary>
        /// <para>Paramètres généraux des tiers</para>
        /// </summary>
        [DataMember]
        public ParamGenTiers ParamGenTiers { get; set; }

        /// <summary>
        /// <para>Accés à la liste des familles de tiers</para>
        /// </summary>
        public List<FamilleTiers> Familles
        {
            // This property has no DataMember attribute, so it is not serialized and clients
            // always see it empty or null.
            get { return _familleTiers; }
            private set { _familleTiers = value; }
        }
        private List<FamilleTiers> _familleTiers = new List<FamilleTiers>();

        /// <summary>
        /// <para>Accés à la liste des langues</para>
        /// </summary>
        public List<Langue> ListeLangues
        {
            // This property has no DataMember attribute, so the list is never sent to clients.
            get { return _listeLangues; }
            private set { _listeLangues = value; }
        }
        private List<Langue> _listeLangues = new List<Langue>();

        /// <summary>
        /// <para>Accés à la liste des regroupement de document</para>
        /// </summary>
        public List<TypeRegroupementDocument> ListeRegroupements
        {
            // This property has no DataMember attribute, so it stays on the side where it was
            // filled.
            get { return _listeRegroupements; }
            private set { _listeRegroupements = value; }
        }
        private List<TypeRegroupementDocument> _listeRegroupements = new List<TypeRegroupementDocument>();

        /// <summary>
        /// <para>Accés à la liste des foires et salons</para>
        /// </summary>
        public List<FoireSalon> ListeFoires
        {
            // This property has no DataMember attribute, so it is not part of the data contract.
            get { return _listeFoires; }
            private set { _listeFoires = value; }
        }
        private List<FoireSalon> _listeFoires = new List<FoireSalon>();

        /// <summary>
        /// <para>Accés à la liste des sites du TPV.</para>
        /// </summary>
        [DataMember]
        public List<Site> ListeSites
        {
            get { return _listeSite; }
            private set { _listeSite = value; }
        }
        private List<Site> _listeSite = new List<Site>();

        /// <summary>
        /// <para>Accés à la liste de tous les emplacements</para>
        /// </summary>
        [DataMember]
        public List<Emplacement> ListeEmplacement
        {
            get { return _listeEmplacement; }
            private set { _listeEmplacement = value; }
        }
        private List<Emplacement> _listeEmplacement = new List<Emplacement>();

        /// <summary>
        /// <para>Données références du tiers</para>
        /// </summary>
        [DataMember]
        public TiersDonneesRef TiersDonneesRef { get; set; }

        /// <summary>
        /// <para>Accés à la liste des ListeTPVJourneeCaisse.</para>
        /// </summary>
        [DataMember]
        public List<TPVJourneeCaisse> ListeTPVJourneeCaisse
        {
            get { return _listeTPVJourneeCaisse; }
            private set { _listeTPVJourneeCaisse = value; }
        }
        private List<TPVJourneeCaisse> _listeTPVJourneeCaisse = new List<TPVJourneeCaisse>();

        // Liste des Produits Références pour la chaptalisation.
        [DataMember]
        public List<ProduitReferenceChaptalisation> ListeProduitReferenceChaptalisation
        {
            // This property is serialized even though it has a plain comment rather than an XML
            // doc summary.
            get { return _listeProduitReferenceChaptalisation; }
            private set { _listeProduitReferenceChaptalisation = value; }
        }
        private List<ProduitReferenceChaptalisation> _listeProduitReferenceChaptalisation = new List<ProduitReferenceChaptalisation>();

        /// <summary>
        /// <para>Accés à la liste des Collaborateurs GC</para>
        /// </summary>
        [DataMember]
        public List<CollaborateurGC> ListeCollaborateur { get { return _listeCollaborateur; } private set { _listeCollaborateur = value; } }
        /// <summary>
        /// The property above is declared on one line but follows the same pattern as the others: a
        /// private setter and a list created when the object is built.
        /// </summary>
        private List<CollaborateurGC> _listeCollaborateur = new List<CollaborateurGC>();

        /// <summary>
        /// <para>Liste des emplacements par défaut par dépots.</para>
        /// </summary>
        [DataMember]
        public List<EmplacementDepotDefaut> ListeEmplacementParDefaut
        {
            get { return _listeEmplacementParDefaut; }
            private set { _listeEmplacementParDefaut = value; }
        }
        private List<EmplacementDepotDefaut> _listeEmplacementParDefaut = new List<EmplacementDepotDefaut>();

        /// <summary>
        /// <para>Liste des taux BVD lies du référentiel paramètres.</para>
        /// </summary>
        [DataMember]
        public List<DegorgementTauxBVDLiesReferentiel> ListeTauxBVDLiesDefaut
        {
            get { return _listeTauxBVDLiesDefaut; }
            private set { _listeTauxBVDLiesDefaut = value; }
        }
        private List<DegorgementTauxBVDLiesReferentiel> _listeTauxBVDLiesDefaut = new List<DegorgementTauxBVDLiesReferentiel>();
    }
}
