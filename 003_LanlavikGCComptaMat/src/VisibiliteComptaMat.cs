using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Pairs one access-controlled concept with its visibility flag, giving one entry per concept.
    /// </summary>
    [DataContract]
    public class VisibiliteComptaMat
    {
        #region Propriétés
        /// <summary>
        /// Concept soumis aux Droits d'accès
        /// </summary>
        [DataMember]
        public VisibiliteComptaMatEnum Concept { get; set; }

        /// <summary>
        /// Drapeau de VISIBILITE accordée sur le concept
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        #endregion
    }
}
