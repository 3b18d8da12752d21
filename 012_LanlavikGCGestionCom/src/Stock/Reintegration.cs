/*
 * Header and line records for a reintegration movement. Reintegration implements IEnteteMvt and
 * carries the date, system date, depot, optional location, company, piece number and Guid links to
 * the stock and material-accounting movements. Its Details list holds ReintegrationDetail lines,
 * each with its own depot, company, optional location and capsule, a quantity, a unit entry price
 * and a StockProduit. Every property is a data member, so the whole graph travels through the data
 * contract serializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Reintegration : IEnteteMvt
    {
        #region infos dejà dans la commande
        
        [DataMember]
        public bool AvecCompensation { get; set; }

        [DataMember]
        public string Commentaire { get;set; }

        [DataMember]
        public Guid DepotId { get; set; }
        
        [DataMember]
        public string DetentionDroitId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime DtSysteme { get; set; }
        
        /// <summary>
        /// Optional at header level, while DepotId and SocieteId are required.
        /// </summary>
        [DataMember]
        public Guid? EmplacementId { get; set; }
        
        [Key]
        [DataMember]
        public Guid Id { get; set; }//PK
        
        [DataMember]
        public DateTime? MoisPaiementTaxe { get; set; }
        
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        
        [DataMember]
        public Guid MvtStockId { get; set; }
        
        [DataMember]
        public int NrPiece { get; set; }
        
        [DataMember]
        public string Observations { get; set; }

        /// <summary>
        /// Taxes preleves en Acquittee
        /// </summary>
        [DataMember]
        public bool PreleveEnAcquitte { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        #endregion

        #region Details

        private List<ReintegrationDetail> _details = new List<ReintegrationDetail>();

        /// <summary>
        /// Callers add lines to the list the field initializer creates; on deserialization the data
        /// contract serializer skips that initializer and assigns the list through the private
        /// setter, so a payload without Details leaves it null.
        /// </summary>
        [DataMember]
        public List<ReintegrationDetail> Details
        {
            get { return _details; }
            private set { _details = value; }
        }
        #endregion
    }

    [DataContract]
    public class ReintegrationDetail
    {
        [DataMember]
        public Guid? CapsuleId { get; set; }

        /// <summary>
        /// Each line repeats depot, company and location, so lines can differ from the header
        /// values; nothing in these classes keeps them in step.
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid? EmplacementId { get; set; }

        [DataMember]
        public bool EstCRDTiers { get; set; }


        [Key]
        [DataMember]
        public Guid Id { get; set; }//PK

       
        /// <summary>
        /// Price and quantity are both double, so any total computed from them is floating-point.
        /// </summary>
        [DataMember]
        public double PrixUnitaireEntree { get; set; }
        
        [DataMember]
        public double Quantite { get; set; }
        
        [DataMember]
        public StockProduit Produit { get; set; }
    }
}
