/*
 * Carries one detail line of a starting inventory. The line is keyed by Id and tied to a product
 * and a depot, with optional conditioning, cuvee, emplacement, family, lot and vintage links. It
 * also holds the counted quantity, volume and degree.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class AssistantInventaireDemarrageDetail
    {
        /// <summary>
        /// This is the key; a non-nullable Guid, so it is Guid.Empty until assigned.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public Guid? CondiProduitId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? CuveeId
        {
            get;
            set;
        }

        [DataMember]
        public Double? DegreInventaire
        {
            get;
            set;
        }

        /// <summary>
        /// DepotId and ProduitId are non-nullable Guids, so an unset value stays Guid.Empty rather
        /// than null.
        /// </summary>
        [DataMember]
        public Guid DepotId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? EmplacementId
        {
            get;
            set;
        }

        /// <summary>
        /// EtatFiscalId is a string code rather than a Guid and may be null.
        /// </summary>
        [DataMember]
        public String EtatFiscalId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? FamPdtId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? LotId
        {
            get;
            set;
        }

        [DataMember]
        public Guid? MillesimeId
        {
            get;
            set;
        }

        [DataMember]
        public Guid ProduitId
        {
            get;
            set;
        }

        /// <summary>
        /// QtInventaire is a non-nullable double, so it is 0 when unset. VolInventaire and
        /// DegreInventaire are nullable and may be absent.
        /// </summary>
        [DataMember]
        public Double QtInventaire
        {
            get;
            set;
        }

        /// <summary>
        /// Volume uses decimal while quantity and degree use double, so mixing them in arithmetic
        /// needs an explicit conversion.
        /// </summary>
        [DataMember]
        public decimal? VolInventaire
        {
            get;
            set;
        }    
    }
}
