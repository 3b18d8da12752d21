using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe décrivant les fournitures ajoutées lors d'un degorgement
    /// </summary>
    [DataContract]
    public class DegorgementFourniture
    {
        /// <summary>
        /// Id de la fourniture (Stock commercialisable ou BVD)
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Quantité voulue
        /// </summary>
        [DataMember]
        public double Quantite
        {
            get;
            set;
        }

        /// <summary>
        /// Quantité disponible
        /// </summary>
        [DataMember]
        public double QuantiteDispo
        {
            // QuantiteDispo is carried alongside Quantite. Nothing in this type keeps Quantite
            // within it.
            get;
            set;
        }

        /// <summary>
        /// LotId
        /// </summary>
        [DataMember]
        public Guid? LotId
        {
            get;
            set;
        }

        /// <summary>
        /// ProduitId
        /// </summary>
        [DataMember]
        public Guid ProduitId
        {
            get;
            set;
        }

        /// <summary>
        /// DepotId
        /// </summary>
        [DataMember]
        public Guid DepotId
        {
            get;
            set;
        }

        /// <summary>
        /// Fournisseur
        /// </summary>
        [DataMember]
        public Guid? FournisseurId
        {
            get;
            set;
        }

        /// <summary>
        /// UniteStockId
        /// </summary>
        [DataMember]
        public string UniteStockId
        {
            get;
            set;
        }

        /// <summary>
        /// Pmpa
        /// </summary>
        [DataMember]
        public double? Pmpa
        {
            get;
            set;
        }
    }
}
