#region using
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;
#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Description d'un composant d'un code-barres
    /// </summary>
    [DataContract]
    public class CodeBarreInfoMultElementDescription
    {
        /// <summary>
        /// Id de l'entité
        /// </summary>
        [Data.KeyAttribute]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Index du début du composant au sein du code-barres finalisé
        /// </summary>
        [DataMember]
        public byte IndexDebut
        {
            // IndexDebut and Longueur locate the component inside the finished barcode. For
            // example, start 2 with length 5 covers the five positions that begin at position 2.
            get;
            set;
        }

        /// <summary>
        /// Longueur du composant au sein du code-barres finalisé
        /// </summary>
        [DataMember]
        public byte Longueur
        {
            // Being a byte, the length is limited to 255. It is meant to fit within the total
            // length held by CodeBarreInfoMultDescription.
            get;
            set;
        }

        /// <summary>
        /// Type du composant
        /// <see cref="CodeBarreInfoMultTypeElementDescriptionEnum"/>
        /// </summary>
        [DataMember]
        public CodeBarreInfoMultTypeElementDescriptionEnum TypeElementDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Code de l'unité du composant
        /// </summary>
        [DataMember]
        public string UniteCode
        {
            get;
            set;
        }
    }
}
