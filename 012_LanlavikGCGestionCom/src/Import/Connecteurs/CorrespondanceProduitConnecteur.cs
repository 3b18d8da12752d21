using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant une correspondance de produit de connecteur
    /// </summary>
    [DataContract]
    public class CorrespondanceProduitConnecteur
    {
        /// <summary>
        /// Obtient ou définit le code article externe
        /// </summary>
        [DataMember]
        public string CodeArticleExterne
        {
            // External article code of the product. Used with CodeDeclinaisonArticleExterne when
            // the product has variants.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du connecteur
        /// </summary>
        [DataMember]
        public string CodeConnecteur
        {
            // A copy of the connector code next to ConnecteurId. Both are meant to name the same
            // connector.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code déclinaison article externe
        /// </summary>
        [DataMember]
        public string CodeDeclinaisonArticleExterne
        {
            // Null or empty when the external article has no variant.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code d'image externe
        /// </summary>
        [DataMember]
        public string CodeImageExterne
        {
            // Reference of the product's image on the connector side.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember, Key]
        public Guid ConnecteurId
        {
            // Key together with ProduitId, so one product has at most one mapping per connector.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du produit
        /// </summary>
        [DataMember, Key]
        public Guid ProduitId
        {
            // Second half of the key.
            get;
            set;
        }

        #region Karnott

        /// <summary>
        /// Id du modèle d'équipement Karnott
        /// </summary>
        [DataMember]
        public int EquipementModeleIdKarnott
        {
            // Used only for this connector type. An int, so 0 means it is not set.
            get;
            set;
        }

        /// <summary>
        /// Taille attendue
        /// </summary>
        [DataMember]
        public double TailleKarnott
        {
            // A double, unlike the decimal amounts elsewhere. It holds the expected size that is
            // compared for this equipment.
            get;
            set;
        }

        /// <summary>
        /// Méthode de facturation
        /// </summary>
        [DataMember]
        public TypeFacturationKarnottEnum TypeFacturationKarnott
        {
            // Billing method. If it is never set, it holds the enum's default value.
            get;
            set;
        }

        #endregion
    }
}
