/*
 * Describes one stock line of a product. It carries flat ids together with the related Produit,
 * Conditionnement, Millesime, Cuvee and Lot objects, plus two lists of container and content
 * Guids. The technical key IdTech, not Id, identifies the line, so several lines may share the
 * same Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    #region Entities


    [DataContract]	
    public class StockProduit
    {
        /// <summary>
        /// This is the key. A new instance gets a fresh Guid from its field initializer,
        /// independent of Id.
        /// </summary>
        [Key]
        [DataMember]
        public Guid  IdTech
		{
			get { return _idTech; }
			set { _idTech = value; }
		}
		
	    [DataMember]
		public Guid  Id { get; set; } 

		[DataMember]
		public Guid  CondiId { get; set; } 

		[DataMember]
		public String  EtatFiscalId { get; set; } 

		[DataMember]
		public Guid?  LotId { get; set; } 

		[DataMember]
		public Guid?  MillesimeId { get; set; } 

		[DataMember]
		public Guid?  CuveeId { get; set; } 

		[DataMember]
		public String  UniteStockId { get; set; }
        
        [DataMember]
        public String UniteVenteCode { get; set; }		
		
		[DataMember]
		public Produit Produit { get; set; }
		
		[DataMember]
		public Conditionnement Conditionnement { get; set; }
		
		[DataMember]
		public Millesime Millesime { get; set; }

        [DataMember]
        public Cuvee Cuvee { get; set; }

        [DataMember]
        public Lot Lot { get; set; }

        [DataMember]
        public String DetentionDroitId { get; set; }

		/// <summary>
		/// The setter is private, so the list is filled in place. A new instance starts with an
		/// empty list.
		/// </summary>
		[DataMember]		
        public List<Guid> ListeContenantId
        {
            get { return _listeContenantId; }
            private set { _listeContenantId = value; }
        }
		
		[DataMember]		
        public List<Guid> ListeContenuId
        {
            get { return _listeContenuId; }
            private set { _listeContenuId = value; }
        }
		
		[DataMember]
        public double? Degre { get; set; }      		

		/// <summary>
		/// A new Guid is generated for each object built with new. A deserialized object takes the
		/// value from the payload instead.
		/// </summary>
		private Guid _idTech = Guid.NewGuid();
		
		/// <summary>
		/// Both lists start empty on construction, so callers can add to them without a null check.
		/// </summary>
		private List<Guid> _listeContenantId = new List<Guid>();
		private List<Guid> _listeContenuId = new List<Guid>();
    }
    #endregion
}
