using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Analyses;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
    /// <summary>
    /// Filtre pour la récupération des mesures historiques.
    /// </summary>
    public class DonnerMesureFiltre
    {
        /// <summary>
        /// Read-only reference, created once. Callers add ids to this list and cannot replace it.
        /// </summary>
        private readonly List<Guid> _critereMesureIds = new List<Guid>();

        /// <summary>
        /// Liste des identifiants de CritereMesures.
        /// </summary>
        public List<Guid> CritereMesureIds
        {
            get { return _critereMesureIds; }
        }

        /// <summary>
        /// Same as CritereMesureIds: callers fill this list and never replace it, so it is never
        /// null.
        /// </summary>
        private readonly List<Guid> _contenuIds = new List<Guid>();

        /// <summary>
        /// Liste des identifiants de contenus.
        /// </summary>
        public List<Guid> ContenuIds
        {
            get { return _contenuIds; }
        }

        /// <summary>
        /// L'identifiant du groupe de contenants.
        /// </summary>
        public Guid? GroupeContenantsId { get; set; }

        /// <summary>
        /// La date limite pour charger les mesures pour tous les contenus.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// L'heure pour charger les mesures pour tous les contenus.
        /// </summary>
        public DateTime? Heure { get; set; }

        /// <summary>
        /// Définit si on veut récupérer des mesures d'analyse.
        /// </summary>
        public bool MesureAnalyse { get; set; }

        /// <summary>
        /// Définit si on veut récupérer des mesures de fermentation.
        /// </summary>
        public bool MesureFermentation { get; set; }
    }
}
