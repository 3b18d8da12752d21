using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe des vins bloqués pour la liste
    /// </summary>
    [DataContract]
    public class VinBloqueListe
    {
        /// <summary>
        /// Identifiant du bloc
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro de pièce
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// Date Mvt
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Mouvement
        /// </summary>
        [DataMember]
        public TypeActionEnum TypeActionId { get; set; }
    }
}
