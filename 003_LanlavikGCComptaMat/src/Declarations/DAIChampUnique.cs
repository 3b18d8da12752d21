/*
 * Data contract holding a DAI's single-value fields: an Id key, an InfoBase block, a bottling loss
 * rate, a provisional-edition flag and a loss-inscription mode.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DAIChampUnique
    {
        #region Variables
        /// <summary>
        /// The initializer gives a new instance a non-null InfoBase. DataContractSerializer does
        /// not run initializers when it deserializes, so it fills the value through the private
        /// setter.
        /// </summary>
        private ImpressionComptaMatChampUniqueRG _InfoBase = new ImpressionComptaMatChampUniqueRG();
        #endregion

        #region Constructeur

        public DAIChampUnique()
        {
        }
        #endregion

        #region Propriétés
        [DataMember()]
        [Key]
        public Int32 Id
        { get; set; }

        [DataMember()]
        public ImpressionComptaMatChampUniqueRG InfoBase
        { get { return this._InfoBase; } private set { this._InfoBase = value; } }

        [DataMember]
        public decimal TauxPerteEmbouteillage { get; set; }

        [DataMember]
        public bool EditionProvisoire { get; set; }

        [DataMember]
        public ParametreCst.InscrPertesComptaMatEnum InscriptionPerte { get; set; }

        #endregion
    }
}
