using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Utilitaires.Lookup
{
    /// <summary>
    /// Carried as a data contract so the lookup can receive the company, the Cuverie settings and
    /// both exercise lists as one parameter object.
    /// </summary>
    [DataContract]
    public class ExerciceLookupParam
    {
        /// <summary>
        /// Identifiant de l'entreprise
        /// </summary>
        [DataMember]
        public Guid EntrepriseId { get; set; }

        /// <summary>
        /// Indique si l'exercice est un exercice sur la période de Cuverie
        /// </summary>
        [DataMember]
        public bool CuverieActive { get; set; }

        /// <summary>
        /// Date d'active de la Cuverie pour l'entreprise
        /// </summary>
        [DataMember]
        public DateTime? DateActivationCuverie { get; set; }

        /// <summary>
        /// Les exercices
        /// </summary>
        [DataMember]
        public List<ExoComptaSocie> ListeExercices { get; set; }

        /// <summary>
        /// Les exercices dont les purges ont déjà été réalisés
        /// </summary>
        [DataMember]
        public List<ExoComptaSocie> ListeExercicesPurgesOK { get; set; }
    }
}
