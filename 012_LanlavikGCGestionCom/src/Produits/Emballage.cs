#region using
using System;
using System.Runtime.Serialization;
#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe Emballage
    /// </summary>
    [DataContract]
    public class Emballage
    {
        #region prop
        /// <summary>
        /// Indique si l'emballage est consigné
        /// </summary>
        [DataMember]
        public bool AConsigner
        {
            // Boolean flag for whether the packaging is returnable (consigned).
            get;
            set;
        }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Id Condi
        /// </summary>
        [DataMember]
        public Guid? CondiId
        {
            // Nullable, so the packaging may have no linked packaging condition.
            get;
            set;
        }

        /// <summary>
        /// Id
        /// </summary>
        [Data.Key]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Libelle court
        /// </summary>
        [DataMember]
        public string LibCourt
        {
            get;
            set;
        }

        /// <summary>
        /// Quantité par colis
        /// </summary>
        [DataMember]
        public double QtColis
        {
            // The quantity per parcel is a double, while Tare below is a decimal. Converting
            // between the two is explicit.
            get;
            set;
        }

        /// <summary>
        /// Tare
        /// </summary>
        [DataMember]
        public decimal Tare
        {
            get;
            set;
        }

        /// <summary>
        /// Id UniteStock
        /// </summary>
        [DataMember]
        public string UniteStockId
        {
            // The stock unit is referenced by a string code, not by a Guid like CondiId.
            get;
            set;
        }
        #endregion
    }
}
