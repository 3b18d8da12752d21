using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Classe contenant les champs d'impression commun à tous les registres
    /// </summary>
    [DataContract]
    public class ImpressionRegistreCommun
    {
        #region Propriétés publiques
        /// <summary>
        /// Date de début
        /// </summary>
        [DataMember]
        public DateTime DateDebut
        {
            get;
            set;
        }

        /// <summary>
        /// Date de fin
        /// </summary>
        [DataMember]
        public DateTime DateFin
        {
            get;
            set;
        }

        /// <summary>
        /// Identifiant de l'établissement
        /// </summary>
        [DataMember]
        public Guid EntrFiscId
        {
            get;
            set;
        }

        /// <summary>
        /// Filtre enregistrement en attente ou non
        /// </summary>
        [DataMember]
        public bool MouvementsEnAttente
        {
            get;
            set;
        }

        /// <summary>
        /// Filtre enregistrement inscrit ou non
        /// </summary>
        [DataMember]
        public bool MouvementsInscrits
        {
            get;
            set;
        }

        /// <summary>
        /// Indique le type d'affichage des volumes de vins traités pour les embouteillages
        /// </summary>
        [DataMember]
        public Parametre.ParametreCst.UnitesVolumes Volumes
        {
            get;
            set;
        }

        #endregion
    }
}
