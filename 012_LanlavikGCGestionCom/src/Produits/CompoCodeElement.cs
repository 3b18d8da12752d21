#region using
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;
#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe CompoCodeElement
    /// </summary>
    [DataContract]
    public class CompoCodeElement
    {
        #region prop
        /// <summary>
        /// Id
        /// </summary>
        [Data.KeyAttribute]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Position de l'élément dans le code
        /// </summary>
        [DataMember]
        public int NrOrdre
        {
            // Gives the element's place in the composed code. Elements are assembled by this
            // value, not by list order.
            get;
            set;
        }

        /// <summary>
        /// Type de l'élément
        /// </summary>
        [DataMember]
        public ProduitCst.CompoCodeNotion TypeElt
        {
            get;
            set;
        }

        /// <summary>
        /// Libelle de l'élément
        /// </summary>
        [DataMember]
        public string Libelle
        {
            get;
            set;
        }

        /// <summary>
        /// Nb caractères 
        /// </summary>
        [DataMember]
        public int NbCar
        {
            // Number of characters this element contributes to the composed code.
            get;
            set;
        }
        #endregion
    }
}
