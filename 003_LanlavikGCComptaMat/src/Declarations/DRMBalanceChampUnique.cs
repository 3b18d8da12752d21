/*
 * Data contract holding a DRM balance's single-value fields: an Id key, an InfoBase block, and a
 * provisional flag. It also holds four Exemplaire flags, a cave-register output nature and a
 * tax-period flag.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceChampUnique
    {
        #region Variables
        /// <summary>
        /// A new instance starts with a non-null InfoBase. On deserialization the serializer skips
        /// this initializer and assigns the value through the private setter.
        /// </summary>
        private ImpressionComptaMatChampUniqueRG _InfoBase = new ImpressionComptaMatChampUniqueRG();
        #endregion

        #region Constructeur

        public DRMBalanceChampUnique()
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
        public bool EditionProvisoire { get; set; }

        /// <summary>
        /// The four Exemplaire flags are independent; nothing here prevents any combination,
        /// including all false.
        /// </summary>
        [DataMember]
        public bool ExemplaireDouane { get; set; }

        [DataMember]
        public bool ExemplaireDeclarant { get; set; }

        [DataMember]
        public bool ExemplaireInterprof1 { get; set; }

        [DataMember]
        public bool ExemplaireInterprof2 { get; set; }

        [DataMember]
        public string RegistreCaveNatureSortie { get; set; }

        [DataMember]
        public bool PeriodDeclImpot { get; set; }
        #endregion
    }
}
