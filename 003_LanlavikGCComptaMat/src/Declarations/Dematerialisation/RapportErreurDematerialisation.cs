using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe qui stocke les erreurs
    /// </summary>
    [DataContract]
    public class RapportErreurDematerialisation
    {
        /// <summary>
        /// Starts empty rather than null, so a report with no errors serialises an empty list.
        /// </summary>
        private List<ErreurDematerialisation> _erreurs = new List<ErreurDematerialisation>();

        /// <summary>
        /// Erreurs de demat
        /// </summary>
        [DataMember]
        public List<ErreurDematerialisation> Erreurs { get { return _erreurs; } private set { _erreurs = value; } }

        /// <summary>
        /// Indique si le controle est fait par rapport aux paramètres du fichier json
        /// </summary>
        [DataMember]
        public bool EstControleParametres { get; set; }
        
        /// <summary>
        /// Indique si le contrôle côté exécutable est fait en litre ou centilisation.
        /// </summary>
        [DataMember]
        public bool EstVolumeEnLitre { get; set; }
    }
}
