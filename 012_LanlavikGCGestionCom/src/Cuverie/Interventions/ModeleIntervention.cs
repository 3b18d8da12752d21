// Missing from the first commit, written from its callers (ModeleInterventionRules, ModeleInterventionDAL loaders/savers):
// an intervention template: code, label, movement type, notes, retirement date, the people, providers and colours
// it applies to, and the operation templates before and after the movement.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class ModeleIntervention
    {
        public ModeleIntervention()
        {
            Collaborateurs = new List<Guid>();
            Prestataires = new List<Guid>();
            Couleurs = new List<string>();
            ModelesOperationsAvantMouvement = new List<ModeleOperation>();
            ModelesOperationsApresMouvement = new List<ModeleOperation>();
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        /// <summary>Code of the movement type.</summary>
        [DataMember] public string TypeMvtId { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public DateTime? DtReforme { get; set; }
        [DataMember] public List<Guid> Collaborateurs { get; set; }
        [DataMember] public List<Guid> Prestataires { get; set; }
        [DataMember] public List<string> Couleurs { get; set; }
        [DataMember] public List<ModeleOperation> ModelesOperationsAvantMouvement { get; set; }
        [DataMember] public List<ModeleOperation> ModelesOperationsApresMouvement { get; set; }
    }
}
