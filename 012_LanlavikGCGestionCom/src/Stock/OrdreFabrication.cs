/*
 * Data contracts for a manufacturing order that crosses a WCF service boundary. OrdreFabrication
 * holds the order header. It nests the OrdreFabricationCommentaire instruction texts and a list of
 * OrdreFabricationFourniture supply lines. OrdreFabricationListeFiltre and OrdreFabricationListe
 * are the criteria and result rows of a list query. The message contracts wrap the streamed calls,
 * and OrdreFabricationStreamParameters names the order in a message header. None of these types
 * holds logic; they only shape what is serialized.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Each member is serialized under the one-letter name given in Name, not under its property
    /// name. A C# property can be renamed without touching the wire format. Changing or reusing a
    /// Name letter breaks exchange with any peer built on the current contract.
    /// </summary>
    [DataContract]
    public class OrdreFabrication
    {
        // Private
        private List<Guid> _collaborateurs = new List<Guid>();
        private List<Guid> _habillages = new List<Guid>();
        private List<Guid> _misesBt = new List<Guid>();
        private List<OrdreFabricationFourniture> _fournitures = new List<OrdreFabricationFourniture>(); 

        // Propriétés

        [DataMember(Name = "A")]
        public Guid? ClientId { get; set; }

        [DataMember(Name = "B")]
        public List<Guid> Collaborateurs
        {
            get { return _collaborateurs; }
            private set { _collaborateurs = value; }
        }

        [DataMember(Name = "C")]
        public Guid ConditionnementId { get; set; }

        [DataMember(Name = "D")]
        public Guid? CuveeId { get; set; } 

        [DataMember(Name = "E")]
        public Guid DepotId { get; set; }

        [DataMember(Name = "F")]
        public DateTime Dt { get; set; }

        [DataMember(Name = "G")]
        public Guid? EmballageId { get; set; }

        [DataMember(Name = "H")]
        public Guid? EmplacementId { get; set; }

        [DataMember(Name = "I")]
        public bool EstTermine { get; set; }

        [DataMember(Name = "J")]
        public StockCst.EtatOrdreFabrication Etat { get; set; } 

        [DataMember(Name = "K")]
        public List<Guid> Habillages
        {
            get { return _habillages; }
            private set { _habillages = value; }
        }

        [Key]
        [DataMember(Name = "L")]
        public Guid Id { get; set; }

        [DataMember(Name = "M")]
        public Guid? LotId { get; set; }

        [DataMember(Name = "N")]
        public Guid MillesimeId { get; set; }

        [DataMember(Name = "O")]
        public List<Guid> MisesBt
        {
            get { return _misesBt; }
            private set { _misesBt = value; }
        }

        [DataMember(Name = "P")]
        public MvtStockInstruction MvtStockInstruction { get; set; }

        /// <summary>
        /// Nomenclature de fabrication
        /// </summary>      
        [DataMember(Name = "Q")]
        public Guid? NomenclatureId { get; set; } 

        [DataMember(Name = "R")]
        public string NrOrdre { get; set; }

        [DataMember(Name = "S")]
        public string Observations { get; set; }

        [DataMember(Name = "T")]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Quantities to make and quantities made are whole numbers (int), whereas each supply
        /// line's Qt is a double and can hold fractions.
        /// </summary>
        [DataMember(Name = "U")]
        public int QtAFabriquer { get; set; }

        [DataMember(Name = "V")]
        public int QtFabriquee { get; set; }

        [DataMember(Name = "W")]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Nothing initializes Commentaires, so it is null until a caller or the payload sets it.
        /// </summary>
        [DataMember(Name = "X")]
        public OrdreFabricationCommentaire Commentaires { get; set; }

        /// <summary>
        /// Each supply line has its own Id, DepotId, ProduitId and optional lot and location,
        /// independent of the order's own DepotId and ProduitId.
        /// </summary>
        [DataMember(Name = "Y")]
        public List<OrdreFabricationFourniture> Fournitures
        {
            get { return _fournitures; }
            private set { _fournitures = value; }
        } 
    }

    /// <summary>
    /// Three free-text instructions attached to an order through its Commentaires member,
    /// serialized under the names AA to AC.
    /// </summary>
    [DataContract]
    public class OrdreFabricationCommentaire
    {
        [DataMember(Name = "AA")]
        public string InstructionCommentaire { get; set; }

        [DataMember(Name = "AB")]
        public string InstructionFournitures { get; set; }

        [DataMember(Name = "AC")]
        public string InstructionVinVrac { get; set; }
    }

    [DataContract]
    public class OrdreFabricationFourniture
    {
        [DataMember(Name = "BA")]
        public Guid DepotId { get; set; }

        [DataMember(Name = "BB")]
        public Guid? EmplacementId { get; set; }

        [DataMember(Name = "BC")]
        public Guid? FournisseurId { get; set; }

        [Key]
        [DataMember(Name = "BD")]
        public Guid Id { get; set; }

        [DataMember(Name = "BE")]
        public Guid? LotId { get; set; }

        [DataMember(Name = "BF")]
        public Guid ProduitId { get; set; }

        [DataMember(Name = "BG")]
        public double Qt { get; set; }

        [DataMember(Name = "BH")]
        public string UniteStockId { get; set; }

        /// <summary>
        /// Utilisé pour l'extranet. Récupère les quantités dispo à la date de l'ordre de fab 
        /// </summary>
        [DataMember(Name = "BI")]
        public double QuantiteDispo { get; set; }
    }

    /// <summary>
    /// This contract and the save response below add no members of their own; they carry only what
    /// StreamParameters and ResponseBase define.
    /// </summary>
    [MessageContract]
    public class OrdreFabricationEnregistrerStreamParameters : StreamParameters
    {
    }

    [MessageContract]
    public class OrdreFabricationEnregistrerStreamResponse : ResponseBase
    {
    }

    /// <summary>
    /// Unlike OrdreFabrication, these members have no Name, so they are serialized under their
    /// property names, and renaming a property changes the contract.
    /// </summary>
    [DataContract]
    public class OrdreFabricationListeFiltre
    {
        // Private
        private List<Guid> _collaborateursId = new List<Guid>();

        // Propriétés
        [DataMember] public DateTime? DateDebut { get; set; }
        [DataMember] public DateTime? DateFin { get; set; }
        [DataMember] public Guid? OrdreFabricationId { get; set; }
        /// <summary>
        /// Same pattern as the order's lists: empty at construction and replaced only by the
        /// serializer through the private setter.
        /// </summary>
        [DataMember] public List<Guid> CollaborateursId { get { return _collaborateursId; } private set { _collaborateursId = value; } }
        [DataMember] public string ContreEtiquette { get; set; }

        /// <summary>
        /// _produitId
        /// </summary>
        [DataMember] public Guid? ProduitId { get; set; }

        /// <summary>
        /// _estPrevu
        /// </summary>
        [DataMember] public bool EstPrevu { get; set; }

        /// <summary>
        /// _estRealise
        /// </summary>
        [DataMember] public bool EstRealise { get; set; }
        [DataMember] public bool EstTermine { get; set; }
    }

    /// <summary>
    /// One row of a list result, holding display values such as the product code and a Realise text
    /// instead of the ids kept on OrdreFabrication.
    /// </summary>
    [DataContract]
    public class OrdreFabricationListe
    {
        [DataMember]
        public string CommentaireContreEtiquette { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string NrOrdre { get; set; }

        [DataMember]
        public string CodeProduit { get; set; }

        [DataMember]
        public double Quantite { get; set; }

        [DataMember]
        public string Realise { get; set; }

        [DataMember]
        public string LibelleMiseHabillage { get; set; }
    }

    [MessageContract]
    public class OrdreFabricationStreamResponse : StreamResponse
    {
    }

    [MessageContract]
    public class OrdreFabricationStreamParameters : ParametersBase
    {
        /// <summary>
        /// Sent as a message header named OrdreFabricationId rather than in the body, to identify
        /// the order the streamed call concerns.
        /// </summary>
        [MessageHeader(Name = "OrdreFabricationId")]
        public Guid OrdreFabricationId {get;set;}
    }
}
