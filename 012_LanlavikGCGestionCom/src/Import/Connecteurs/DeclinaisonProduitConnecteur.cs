using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant une déclinaison produit du connecteur courant
    /// </summary>
    [DataContract]
    public class DeclinaisonProduitConnecteur
    {
        /// <summary>
        /// Obtient ou définit le code de la déclinaison
        /// </summary>
        [DataMember, Key]
        public string Code
        {
            // Marked Key on its own, with no ConnecteurId. Codes are therefore expected to be
            // unique across connectors.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du produit
        /// </summary>
        [DataMember]
        public string CodeProduit
        {
            // Code of the parent product this variant belongs to.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du connecteur de la déclinaison
        /// </summary>
        [DataMember]
        public Guid ConnecteurId
        {
            // Connector that the variant comes from.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le libellé de la déclinaison
        /// </summary>
        [DataMember]
        public string Libelle
        {
            get;
            set;
        }
    }
}
