using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Configuration;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe contenant des informations de données de référence (uniquement en lecture) spécifiques aux tiers
    /// </summary>
    [DataContract]
    public class TiersDonneesRef : DonneesRefBase
    {
        #region Propriétés

        /// <summary>
        /// Liste des types de regroupement
        /// </summary>
        private List<TypeRegroupementDocument> _listeTypeRegroupementDocument = new List<TypeRegroupementDocument>();
        /// <summary>
        /// Reference data starts with an empty list of grouping types, so code reading it never
        /// gets null.
        /// </summary>
        [DataMember]
        public List<TypeRegroupementDocument> ListeTypeRegroupementDocument
        {
            // Callers get the stored list itself.
            get { return _listeTypeRegroupementDocument; }
            // The setter is private so the list instance is replaced only when a message is read.
            private set { _listeTypeRegroupementDocument = value; }
        }

        /// <summary>
        /// Paramètres généraux  de comptabilité  
        /// </summary>
        [DataMember]
        public ParamGenCompta ParamGenCompta { get; set; }
        #endregion
    }
}
