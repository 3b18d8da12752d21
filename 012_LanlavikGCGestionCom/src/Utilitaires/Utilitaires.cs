/*
 * Two data contracts: EntrepriseExercice pairs two Guid ids, both marked Key, and PurgeHistorique
 * holds a list of such pairs.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

#endregion Using

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Both ids carry Key, so the two together make up a composite key.
    /// </summary>
    [DataContract]
    public class EntrepriseExercice
    {
        /// <summary> EntrepriseId / PK </summary>
        [Key]
        [DataMember]
        public Guid EntrepriseId { get; set; }

        /// <summary> ExerciceId / PK </summary>
        [Key]
        [DataMember]
        public Guid ExerciceId { get; set; }
    }

    [DataContract]
    public class PurgeHistorique
    {
        /// <summary>
        /// Starts empty; the private setter leaves replacement of the list to the class itself or
        /// to serialization.
        /// </summary>
        private List<EntrepriseExercice> _listeEntrepriseExercice = new List<EntrepriseExercice>();
        [DataMember]
        public List<EntrepriseExercice> ListeEntrepriseExercice
        {
            get { return _listeEntrepriseExercice; }
            private set { _listeEntrepriseExercice = value; }
        }
    }
}
