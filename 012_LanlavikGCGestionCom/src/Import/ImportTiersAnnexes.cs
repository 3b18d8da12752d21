/*
 * Carries, as one serializable object, the reference tables that an import of third parties works
 * from. Most are dictionaries keyed by a code string; the rest are lists of company depots,
 * contacts, first names, countries and third-party codes, plus a viticulture flag and the
 * third-party type. Every collection is created empty by its field initializer and has a private
 * setter, so callers fill the existing instance rather than swap it. Each dictionary uses the
 * default string comparer, so a code only matches with identical case: "FAM1" does not find an
 * entry stored as "fam1".
 */
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.CentreAnalyse;
using Lanlavik.GC.Gamma.Referentiel.General;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class ImportTiersAnnexes
    {
        /// <summary>
        /// Adding a code that is already present with Add throws ArgumentException, while the
        /// indexer silently replaces the earlier value. Loaders that may meet the same code twice
        /// have to choose between the two.
        /// </summary>
        [DataMember]        
        public Dictionary<String, FamilleTiers> DicoFamilleTiersParCode 
        { 
            get { return _dicoFamilleTiersParCode; }
            // The setter is private, so code outside the class can only mutate the dictionary it
            // gets back, never replace it. A serializer can still write through it.
            private set { _dicoFamilleTiersParCode = value; }
        }
        /// <summary>
        /// The initializer runs on normal construction. DataContractSerializer creates instances
        /// without running constructors or initializers, so after deserialization this field holds
        /// only what the payload supplied and is null if the member was absent.
        /// </summary>
        private Dictionary<String, FamilleTiers> _dicoFamilleTiersParCode = new Dictionary<String, FamilleTiers>();

        [DataMember]        
        public Dictionary<String, Titre> DicoTitresParCode 
        { 
            get { return _dicoTitresParCode; }
            private set { _dicoTitresParCode = value; }
        }
        private Dictionary<String, Titre> _dicoTitresParCode = new Dictionary<String, Titre>();

        [DataMember]        
        public Dictionary<String, SituationTVA> DicoSituationTVAParCode 
        { 
            get { return _dicoSituationTVAParCode; }
            private set { _dicoSituationTVAParCode = value; }
        }
        private Dictionary<String, SituationTVA> _dicoSituationTVAParCode = new Dictionary<String, SituationTVA>();

        [DataMember]        
        public Dictionary<String, TypeTelephone> DicoTypeTelParCode 
        { 
            get { return _dicoTypeTelParCode; }
            private set { _dicoTypeTelParCode = value; }
        }
        private Dictionary<String, TypeTelephone> _dicoTypeTelParCode = new Dictionary<String, TypeTelephone>();

        [DataMember]
        public Dictionary<String, Representant> DicoRepresentantParCode 
        { 
            get { return _dicoRepresentantParCode; }
            private set { _dicoRepresentantParCode = value; }
        }
        private Dictionary<String, Representant> _dicoRepresentantParCode = new Dictionary<String, Representant>();

        [DataMember]
        public Dictionary<String, Depot> DicoDepotParCode 
        { 
            get { return _dicoDepotParCode; }
            private set { _dicoDepotParCode = value; }
        }
        private Dictionary<String, Depot> _dicoDepotParCode = new Dictionary<String, Depot>();

        [DataMember]        
        public Dictionary<String, ProfilCommercial> DicoProfilCommercialParCode 
        { 
            get { return _dicoProfilCommercialParCode; }
            private set { _dicoProfilCommercialParCode = value; }
        }
        private Dictionary<String, ProfilCommercial> _dicoProfilCommercialParCode = new Dictionary<String, ProfilCommercial>();

        [DataMember]   
        public Dictionary<String, MoyenContact> DicoMoyenContactParCode 
        { 
            get { return _dicoMoyenContactParCode; }
            private set { _dicoMoyenContactParCode = value; }
        }
        private Dictionary<String, MoyenContact> _dicoMoyenContactParCode = new Dictionary<String, MoyenContact>();

        /// <summary>
        /// Unlike the collections, this flag and TypeTiers have public setters and no backing
        /// field, and the flag is false until set.
        /// </summary>
        [DataMember]
        public bool EstLogicielViticole { get; set; }        

        /// <summary>
        /// Holds the same value type as the supplier dictionary below, but in a separate instance.
        /// A code added here is not visible there, so each side must be loaded on its own.
        /// </summary>
        [DataMember]        
        public Dictionary<String, TiersZoneLibre> DicoZoneLibreClientParCode 
        { 
            get { return _dicoZoneLibreClientParCode; }
            private set { _dicoZoneLibreClientParCode = value; }
        }
        private Dictionary<String, TiersZoneLibre> _dicoZoneLibreClientParCode = new Dictionary<String, TiersZoneLibre>();

        [DataMember]        
        public Dictionary<String, TiersZoneLibre> DicoZoneLibreFournParCode 
        { 
            get { return _dicoZoneLibreFournParCode; }
            private set { _dicoZoneLibreFournParCode = value; }
        }
        private Dictionary<String, TiersZoneLibre> _dicoZoneLibreFournParCode = new Dictionary<String, TiersZoneLibre>();

        /// <summary>
        ///  Liste des taxes pour les codes correspondants de la table Tiers
        /// </summary>
        [DataMember]        
        public Dictionary<String, Taxe> DicoTaxesParCode 
        { 
            get { return _dicoTaxesParCode; }
            private set { _dicoTaxesParCode = value; }
        }
        private Dictionary<String, Taxe> _dicoTaxesParCode = new Dictionary<String, Taxe>();

        /// <summary>
        ///  Liste des foires pour les codes correspondants de la table Tiers
        /// </summary>
        [DataMember]        
        public Dictionary<String, FoireSalon> DicoFoiresParCode 
        { 
            get { return _dicoFoiresParCode; }
            private set { _dicoFoiresParCode = value; }
        }
        private Dictionary<String, FoireSalon> _dicoFoiresParCode = new Dictionary<String, FoireSalon>();

        /// <summary>
        /// This is a list rather than a dictionary, so entries keep insertion order and duplicates
        /// are not rejected. Finding a depot means scanning the list.
        /// </summary>
        [DataMember]        
        public List<DepotSociete> ListeDepotSociete 
        { 
            get { return _listeDepotSociete; }
            private set { _listeDepotSociete = value; }
        }
        private List<DepotSociete> _listeDepotSociete = new List<DepotSociete>();

        /// <summary>
        /// Liste d'objet a importer
        /// </summary>
        [DataMember]        
        public List<ContactTiersGC> ListeContactsTiersGC 
        { 
            get { return _listeContactsTiersGC; }
            private set { _listeContactsTiersGC = value; }
        }
        private List<ContactTiersGC> _listeContactsTiersGC = new List<ContactTiersGC>();

        /// <summary>
        /// Contains on this list compares with case and walks every element, so checking n first
        /// names against it costs n times its length.
        /// </summary>
        [DataMember]        
        public List<String> ListePrenom 
        { 
            get { return _listePrenom; }
            private set { _listePrenom = value; }
        }
        private List<String> _listePrenom = new List<String>();

        /// <summary>
        /// This holds the enum member with value 0 until a caller assigns another.
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Countries are kept as a list with no code key, unlike most tables here, so a lookup by
        /// code has to scan it.
        /// </summary>
        [DataMember]        
        public List<Pays> ListePays 
        { 
            get { return _listePays; }
            private set { _listePays = value; }
        }
        private List<Pays> _listePays = new List<Pays>();

        /// <summary>
        /// Payment terms, carriers, payment modes and price categories below follow the same
        /// pattern: code-keyed, created empty, private setter.
        /// </summary>
        [DataMember]        
        public Dictionary<String, DelaiReglement> DicoDelaisReglementParCode 
        { 
            get { return _dicoDelaisReglementParCode; }
            private set { _dicoDelaisReglementParCode = value; }
        }
        private Dictionary<String, DelaiReglement> _dicoDelaisReglementParCode = new Dictionary<String, DelaiReglement>();

        [DataMember]        
        public Dictionary<String, Transporteur> DicoTransporteurParCode 
        { 
            get { return _dicoTransporteurParCode; }
            private set { _dicoTransporteurParCode = value; }
        }
        private Dictionary<String, Transporteur> _dicoTransporteurParCode = new Dictionary<String, Transporteur>();

        [DataMember]        
        public Dictionary<String, ModeReglement> DicoModeReglementParCode 
        { 
            get { return _dicoModeReglementParCode; }
            private set { _dicoModeReglementParCode = value; }
        }
        private Dictionary<String, ModeReglement> _dicoModeReglementParCode = new Dictionary<String, ModeReglement>();

        [DataMember]        
        public Dictionary<String, CategorieTarifaire> DicoCategorieTarifaireParCode 
        { 
            get { return _dicoCategorieTarifaireParCode; }
            private set { _dicoCategorieTarifaireParCode = value; }
        }
        private Dictionary<String, CategorieTarifaire> _dicoCategorieTarifaireParCode = new Dictionary<String, CategorieTarifaire>();       

        /// <summary>
        /// Adding the same code twice keeps both copies. Counting this list therefore gives the
        /// number of additions, not the number of distinct codes.
        /// </summary>
        [DataMember]        
        public List<String> ListeCodeTiers 
        { 
            get { return _listeCodeTiers; }
            private set { _listeCodeTiers = value; }
        }
        private List<String> _listeCodeTiers = new List<String>();
    }
}
