using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// This class has no [DataContract], so when sent inside EvenementGRC all its public read/write
    /// properties are serialized.
    /// </summary>
    public class PieceJointe
    {
        #region Clef primaire

        /// <summary>
        /// Identifiant de la pièce jointe
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        #endregion

        #region Autre attributs

        /// <summary>
        /// Nom de la pièce jointe
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Chemin de la pièce jointe
        /// </summary>
        public string Chemin { get; set; }

        #endregion
    }
}
