// Missing from the first commit, written from its callers (InterventionDAL1270's reader, TempsPassageRules1270), modelled on
// Intervention: a 1270 intervention (header, places, people, gap, operations before/after) and its movement, one of whose
// kinds is set after TypeMvtId.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Intervention1270
    {
        public Guid Id { get; set; }
        public int Nr { get; set; }
        public DateTime Dt { get; set; }
        public DateTime? Heure { get; set; }
        public Guid EntrepriseId { get; set; }
        public string Observations { get; set; }
        public Guid? ModeleInterventionId { get; set; }
        public string TypeMvtId { get; set; }
        public DateTime DtHeureSaisie { get; set; }
        public Guid? MvtComptaMatId { get; set; }
        public Ecart1270 Ecart { get; set; }
        private List<Guid> _Lieux = new List<Guid>();
        public List<Guid> Lieux { get { return _Lieux ?? (_Lieux = new List<Guid>()); } set { _Lieux = value; } }
        private List<Guid> _Collaborateurs = new List<Guid>();
        public List<Guid> Collaborateurs { get { return _Collaborateurs ?? (_Collaborateurs = new List<Guid>()); } set { _Collaborateurs = value; } }
        private List<Guid> _Prestataires = new List<Guid>();
        public List<Guid> Prestataires { get { return _Prestataires ?? (_Prestataires = new List<Guid>()); } set { _Prestataires = value; } }
        private List<Operation1270> _OperationsAvantMouvement = new List<Operation1270>();
        public List<Operation1270> OperationsAvantMouvement { get { return _OperationsAvantMouvement ?? (_OperationsAvantMouvement = new List<Operation1270>()); } set { _OperationsAvantMouvement = value; } }
        private List<Operation1270> _OperationsApresMouvement = new List<Operation1270>();
        public List<Operation1270> OperationsApresMouvement { get { return _OperationsApresMouvement ?? (_OperationsApresMouvement = new List<Operation1270>()); } set { _OperationsApresMouvement = value; } }
        public Apport1270 Apport { get; set; }
        public Assemblage1270 Assemblage { get; set; }
        public Degorgement1270 Degorgement { get; set; }
        public EntreeStock1270 EntreeStock { get; set; }
        public FonteSucre1270 FonteSucre { get; set; }
        public InventaireDepart1270 InventaireDepart { get; set; }
        public MiseBt1270 MiseBt { get; set; }
        public Perte1270 Perte { get; set; }
        public Remplissage1270 Remplissage { get; set; }
        public Sortie1270 Sortie { get; set; }
        public Transfert1270 Transfert { get; set; }
    }
}
