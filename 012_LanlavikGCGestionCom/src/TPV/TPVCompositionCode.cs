/*
 * Describes one part of a code composition in a till's general settings: its code, colour, order,
 * and the ProduitCst notion it refers to.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVCompositionCode
    {
        #region Properties

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public string Couleur { get; set; }

        /// <summary>
        /// Four properties carry Key: Id, Objet, and the two TPVParamGenCaisse ids that name a till
        /// settings record by its id and site.
        /// </summary>
        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        [Key()]
        [DataMember()]
        public ProduitCst.CompoCodeNotion Objet { get; set; }

        [DataMember()]
        public int Ordre { get; set; }

        [Key()]
        [DataMember()]
        public Guid TPVParamGenCaisseId { get; set; }

        [Key()]
        [DataMember()]
        public Guid TPVParamGenCaisseSiteId { get; set; }

        #endregion
    }
}
