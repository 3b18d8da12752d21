/*
 * Defines the product entity and the product family list types exchanged as data contracts.
 * Produit is a flat record keyed by Id. Its links CondiProduitId, CuveeId, MillesimeId, FamPdtId,
 * PaletteId, EmballageId and DepotDefautId are nullable Guids, so a product can exist without any
 * of them. FamArtListe rows are held in FamArtListeCollection, which
 * FamArtListeCollectionContainer exposes as its serialized Items. All three family types use the
 * empty namespace, so their elements are written unqualified.
 */
using System;
using Lanlavik.Data;

using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs;

namespace Lanlavik.GC.GestionCom.Produits
{
#region Entities

    /// <summary>
    /// Every member is an auto-property with no logic. Unset nullable members stay null, unset
    /// bools stay false and unset strings stay null.
    /// </summary>
    [DataContract]
    public class Produit
    {
        #region Members
		[DataMember]
		public bool AConsigner { get; set; } 

		[DataMember]
		public bool AVis { get; set; } 

		/// <summary>
		/// Car1 to Car9 are nine independent free string slots with no validation or length limit
		/// here.
		/// </summary>
		[DataMember]
		public String Car1 { get; set; } 

		[DataMember]
		public String Car2 { get; set; } 

		[DataMember]
		public String Car3 { get; set; } 

		[DataMember]
		public String Car4 { get; set; } 

		[DataMember]
		public String Car5 { get; set; } 

		[DataMember]
		public String Car6 { get; set; } 

		[DataMember]
		public String Car7 { get; set; } 

		[DataMember]
		public String Car8 { get; set; } 

		[DataMember]
		public String Car9 { get; set; } 

		[DataMember]
		public String Code { get; set; } 

		[DataMember]
		public String CodeBarre { get; set; } 

		[DataMember]
		public String CodeCourt { get; set; } 

		[DataMember]
		public Guid? CondiProduitId { get; set; } 

		[DataMember]
		public decimal? Cubage { get; set; } 

		[DataMember]
		public Guid? CuveeId { get; set; } 

		[DataMember]
		public Double? Degre { get; set; } 

		[DataMember]
		public Guid? EmballageId { get; set; } 

		[DataMember]
		public bool EstBib { get; set; } 

		[DataMember]
		public bool EstCompoModifiable { get; set; } 

		[DataMember]
		public bool EstDisponible { get; set; } 

		[DataMember]
		public bool EstPublieBalance { get; set; }
        
		[DataMember]
		public bool EstPublieExportConnecteur {
            get; 
            set; 
        }

		/// <summary>
		/// Unlike the other flags, this one is nullable. Null is a third state, distinct from
		/// false, that readers must handle.
		/// </summary>
		[DataMember]
		public bool? EstRemisable { get; set; } 

		[DataMember]
		public Guid? FamPdtId { get; set; } 

		[DataMember]
		public bool GestionEmplacement { get; set; } 
        
		[DataMember]
		public bool GestionStockLot { get; set; } 

		/// <summary>
		/// Marked as the key. It is a non-nullable Guid, so an unset product carries Guid.Empty
		/// rather than null.
		/// </summary>
		[Key]
	    [DataMember]
		public Guid  Id
		{
			get; 
            set;
        }

		[DataMember]
		public bool IndicationLot { get; set; } 

		[DataMember]
		public bool Inutilisable { get; set; } 

		[DataMember]
		public String LibCourt { get; set; } 

		[DataMember]
		public Guid? MillesimeId { get; set; } 

		[DataMember]
		public Guid? PaletteId { get; set; } 

		[DataMember]
		public decimal? PoidsNet { get; set; } 

		[DataMember]
		public Double? PrixExportConnecteur { get; set; } 

		/// <summary>
		/// The name ends in Id, but the value is held as a string rather than a Guid, unlike the
		/// other links.
		/// </summary>
		[DataMember]
		public String ProduitDeriveId { get; set; } 

		[DataMember]
		public bool SortirVracAuto { get; set; } 

		[DataMember]
		public bool Structure { get; set; } 

		[DataMember]
		public decimal? Tare { get; set; } 
		
		/// <summary>
		/// Nullable enum, so absence of an export price type is represented by null rather than by
		/// an enum member.
		/// </summary>
		[DataMember]
        public TypePrixExportConnecteurEnum? TypePrixExportConnecteurId { get; set; } 
		
		[DataMember]
        public String TypeProduitId { get; set; } 
        
		[DataMember]
        public String UniteExportConnecteur { get; set; } 

		[DataMember]
		public String UniteStockId { get; set; } 
        
		[DataMember]
        public String UniteVenteCode { get; set; } 

		[DataMember]
		public bool Visibilite { get; set; } 

		[DataMember]
		public decimal? Volume { get; set; } 

		[DataMember]
		public bool EstPublieCodeOnLine { get; set; } 

		[DataMember]
		public Guid? DepotDefautId { get; set; } 
        #endregion
	}

    /// <summary>
    /// Serializes as a plain list of FamArtListe in the empty namespace, with no extra members of
    /// its own.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class FamArtListeCollection : List<FamArtListe>
    {        
    }

    /// <summary>
    /// Wraps the collection so it travels as a single named Items member.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FamArtListeCollectionContainer
    {
        [DataMember]
        public FamArtListeCollection Items
        {
            get { return _items; }
            // The setter is private, so callers fill the existing list in place and cannot swap it
            // out.
            private set { _items = value; }
        }

        /// <summary>
        /// A newly constructed container starts with an empty list, not null.
        /// </summary>
        private FamArtListeCollection _items = new FamArtListeCollection();
    }

    /// <summary>
    /// Implements IVisibiliteEntite and adds a Visibilite flag alongside its identity and label
    /// fields.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FamArtListe : IVisibiliteEntite
    {
        /// <summary>
        /// Order values 0 to 4 fix the element sequence Id, Code, Libelle, Visibilite,
        /// EstFamilleVCI in the serialized form. Renumbering them changes what readers of the
        /// contract receive.
        /// </summary>
        [DataMember(Order = 0)]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string Libelle { get; set; }

        [DataMember(Order = 3)]
        public bool Visibilite { get; set; }

        [DataMember(Order = 4)]
        public bool EstFamilleVCI { get; set; }
    }
# endregion
}
