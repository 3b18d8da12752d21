using System;

using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Referentiel;

using Lanlavik.Data;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe DRMLiquidation
    /// </summary>
    [DataContract]
    public class DRMLiquidation 
    {
        /// <summary>
        /// Write a description of Id property here.
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of DRMId property here.
        /// </summary>
        [DataMember]
        public Guid DRMId { get; set; }



        /// <summary>
        /// Write a description of CategPdtImposableId property here.
        /// </summary>
        [DataMember]
        public string CategPdtImposableId { get; set; }

        /// <summary>
        /// Write a description of TypeDroitId property here.
        /// </summary>
        [DataMember]
        public string TypeDroitId { get; set; }
        /// <summary>
        /// Write a description of DroitTaxeDouaneBaseId property here.
        /// </summary>
        [DataMember]
        public string DroitTaxeDouaneBaseId { get; set; }


        /// <summary>
        /// Write a description of Taux property here.
        /// </summary>
        [DataMember]
        public decimal Taux { get; set; }

        /// <summary>
        /// Write a description of Montant property here.
        /// </summary>
        [DataMember]
        public decimal Montant { get; set; }

        /// <summary>
        /// Write a description of Volume property here.
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }

    }
}
