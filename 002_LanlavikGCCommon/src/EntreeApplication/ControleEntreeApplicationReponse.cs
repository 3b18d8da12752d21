using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Protection;

namespace Lanlavik.GC.Common.EntreeApplication
{
    /// <summary>
    /// Contient l'ensemble des infos relatives au controle à l'entrée de l'application.
    /// </summary>
    [DataContract]
    public class ControleEntreeApplicationReponse
    {
        /// <summary>
        /// Indique si une fusion de compta est en cours.
        /// </summary>
        [DataMember]
        public bool EstFusionComptaEnCours { get; set; }

        /// <summary>
        /// indique si on doit envoyer les paramètres SD au niveau de la couche service.
        /// </summary>
        [DataMember]
        public bool DoitEnvoyerParamSD { get; set; }

        /// <summary>
        /// Id de l'entreprise de clôture.
        /// </summary>
        [DataMember]
        public Guid? EntrepriseClotureId { get; set; }

        /// <summary>
        /// Id de l'exercice de clôture.
        /// </summary>
        [DataMember]
        public Guid? ExerciceClotureId { get; set; }

        /// <summary>
        /// indique si une harmonisation est en attente sur l'un des sites de la société courante.
        /// </summary>
        [DataMember]
        public bool ExisteHarmonisationEnAttente { get; set; }

        /// <summary>
        /// Indique s'il existe un nouvel exercice.
        /// </summary>
        [DataMember]
        public bool ExisteNouveauExercice { get; set; }

        /// <summary>
        /// Indique si une nouvelle harmonisation a été réalisée.
        /// </summary>
        [DataMember]
        public bool ExisteNouvelleHarmonisationRealisee { get; set; }

        /// <summary>
        /// Liste du résultat des modules d'options.
        /// </summary>
        [DataMember]
        public List<ModuleOption> ModulesOption
        {
            // The list starts empty and is never null after construction, so callers can add
            // results without first checking it.
            get { return _modulesOption; }
            // The private setter still lets the data contract serializer fill the list on receipt,
            // while callers cannot swap it out.
            private set { _modulesOption = value; }
        }
        /// <summary>
        /// Data contract deserialization skips field initializers, so the serializer's setter
        /// supplies the list on the receiving side.
        /// </summary>
        private List<ModuleOption> _modulesOption = new List<ModuleOption>();
    }
}
