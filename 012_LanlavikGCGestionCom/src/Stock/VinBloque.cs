using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe des vins bloqués
    /// </summary>
    [DataContract]
    public class VinBloque
    {
        /// <summary>
        /// Identifiant du vin bloqué
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du tiers
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Identifiant du lieu
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise fiscale
        /// </summary>
        [DataMember]
        public Guid DomaineId { get; set; }

        /// <summary>
        /// Identifiant du millesime
        /// </summary>
        [DataMember]
        public Guid? MillesimeId { get; set; }

        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Type de blocage
        /// </summary>
        [DataMember]
        public TypeDeBlocageEnum TypeDeBlocageId { get; set; }

        /// <summary>
        /// Type d'opération
        /// </summary>
        [DataMember]
        public TypeActionEnum TypeActionId { get; set; }

        /// <summary>
        /// Date Mvt
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Date d'echéance
        /// </summary>
        [DataMember]
        public DateTime? DtEcheance { get; set; }

        /// <summary>
        /// Volume
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }

        /// <summary>
        /// Référence
        /// </summary>
        [DataMember]
        public string Reference { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// Numéro de pièce
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// Identifiant du mouvement de compta matière
        /// </summary>
        [DataMember]
        public Guid VinBloqueComptaMatId { get; set; }

        /// <summary>
        /// Identifiant du mouvement de gestion commerciale
        /// </summary>
        [DataMember]
        public Guid? VinBloqueGestComId { get; set; }

        /// <summary>
        /// Blocage accessible
        /// </summary>
        [DataMember]
        public bool EstAccessible { get; set; }
        /// <summary>
        /// Volume accessible
        /// </summary>
        [DataMember]
        public bool EstAccessibleVolume { get; set; }
    }
}
