// Missing from the first commit, written from its caller (InterventionDAL1270), modelled on InterventionLookupFilter: the criteria
// of a search of 1270 interventions.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class InterventionLookupFilter1270
    {
        public DateTime? DtDebut { get; set; }
        public DateTime? DtFin { get; set; }
        public DateTime? DtHeureSaisieDebut { get; set; }
        public DateTime? DtHeureSaisieFin { get; set; }
        public string NrApport { get; set; }
        public bool OrdonneeParDate { get; set; }
        public bool ChargerEcartsUniquement { get; set; }
        public bool ChargerOperationsUniquement { get; set; }
        private List<string> _TypesMvts = new List<string>();
        public List<string> TypesMvts { get { return _TypesMvts ?? (_TypesMvts = new List<string>()); } set { _TypesMvts = value; } }
        private List<Guid> _Contenants = new List<Guid>();
        public List<Guid> Contenants { get { return _Contenants ?? (_Contenants = new List<Guid>()); } set { _Contenants = value; } }
        private List<Guid> _GroupesContenants = new List<Guid>();
        public List<Guid> GroupesContenants { get { return _GroupesContenants ?? (_GroupesContenants = new List<Guid>()); } set { _GroupesContenants = value; } }
        private List<Guid> _Produits = new List<Guid>();
        public List<Guid> Produits { get { return _Produits ?? (_Produits = new List<Guid>()); } set { _Produits = value; } }
        private List<Guid> _Millesimes = new List<Guid>();
        public List<Guid> Millesimes { get { return _Millesimes ?? (_Millesimes = new List<Guid>()); } set { _Millesimes = value; } }
        private List<Guid> _TypesEcarts = new List<Guid>();
        public List<Guid> TypesEcarts { get { return _TypesEcarts ?? (_TypesEcarts = new List<Guid>()); } set { _TypesEcarts = value; } }
        private List<Guid> _TypesOperations = new List<Guid>();
        public List<Guid> TypesOperations { get { return _TypesOperations ?? (_TypesOperations = new List<Guid>()); } set { _TypesOperations = value; } }
        private List<Guid> _Materiels = new List<Guid>();
        public List<Guid> Materiels { get { return _Materiels ?? (_Materiels = new List<Guid>()); } set { _Materiels = value; } }
        private List<Guid> _ProduitsOenologiques = new List<Guid>();
        public List<Guid> ProduitsOenologiques { get { return _ProduitsOenologiques ?? (_ProduitsOenologiques = new List<Guid>()); } set { _ProduitsOenologiques = value; } }
        private List<Guid> _Prestataires = new List<Guid>();
        public List<Guid> Prestataires { get { return _Prestataires ?? (_Prestataires = new List<Guid>()); } set { _Prestataires = value; } }
        private List<Guid> _Collaborateurs = new List<Guid>();
        public List<Guid> Collaborateurs { get { return _Collaborateurs ?? (_Collaborateurs = new List<Guid>()); } set { _Collaborateurs = value; } }
        private List<Guid> _ModelesInterventions = new List<Guid>();
        public List<Guid> ModelesInterventions { get { return _ModelesInterventions ?? (_ModelesInterventions = new List<Guid>()); } set { _ModelesInterventions = value; } }
    }
}
