/*
 * One line of a NomencConso. It names a product with a required Condi, optional capsule, capsule
 * lot, client and nomenclature ids, and a quantity, and it owns its NomencConsoFourniture
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class NomencConsoLigne
    {
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public Guid CondiId { get; set; }

        /// <summary>
        /// CondiId is required, but both capsule ids are nullable, so a line may have no capsule.
        /// </summary>
        [DataMember]
        public Guid? CapsuleId { get; set; }

        [DataMember]
        public Guid? CapsuleLotId { get; set; }

        [DataMember]
        public Guid? ClientId { get; set; } 
        //conserver l'ID du client si sous-traitance 
        //(null bien entendu pour une vente facturée sur place

        [DataMember]
        public Guid? NomencId { get; set; }

        [DataMember]
        public double Qt { get; set; }
        
        /// <summary>
        /// Starts empty, and only this class can replace it; callers add supplies through the
        /// Fourniture getter.
        /// </summary>
        private List<NomencConsoFourniture> _Fourniture = new List<NomencConsoFourniture>();

        [DataMember]
        public List<NomencConsoFourniture> Fourniture { get { return _Fourniture; } private set { _Fourniture = value; } }
    }
}
