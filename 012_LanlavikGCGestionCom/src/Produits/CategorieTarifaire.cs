/*
 * Data contract for a price category that carries an Id, a Code and a Libelle. All three are
 * serialized as data members, and Id is marked as the key through Data.KeyAttribute.
 */
#region using
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;
#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe CategorieTarifaire
    /// </summary>
    [DataContract]
    public class CategorieTarifaire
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
        /// Code
        /// </summary>
        [DataMember]
        public string Code
        {
            // Code and Libelle are plain auto-properties with no checks, so null or empty values
            // are kept as given.
            get;
            set;
        }

        /// <summary>
        /// Libelle
        /// </summary>
        [DataMember]
        public string Libelle
        {
            get;
            set;
        }
        #endregion
    }
}
