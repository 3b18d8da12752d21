// Missing from the first commit, written from its callers (Cuverie intervention rules, InterventionDAL loaders/savers):
// a cellar intervention: number, date and hour, company, notes, movement type and the movement it carries.
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class Intervention
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Nr { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime? Heure { get; set; }

        [DataMember]
        public Guid EntrepriseId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public Guid? ModeleInterventionId { get; set; }

        /// <summary>Code of the movement type (null for an intervention made of operations only).</summary>
        [DataMember]
        public string TypeMvtId { get; set; }

        [DataMember]
        public DateTime DtHeureSaisie { get; set; }

        [DataMember]
        public Guid? MvtComptaMatId { get; set; }

        [DataMember]
        public ERPApplicationEnum AppliOrigineSaisie { get; set; }

        [DataMember]
        public Ecart Ecart { get; set; }

        [DataMember]
        public Assemblage Assemblage { get; set; }

        [DataMember]
        public InventaireDepart InventaireDepart { get; set; }

        [DataMember]
        public Perte Perte { get; set; }

        [DataMember]
        public Remplissage Remplissage { get; set; }

        [DataMember]
        public Sortie Sortie { get; set; }

        [DataMember]
        public Transfert Transfert { get; set; }
    }
}
