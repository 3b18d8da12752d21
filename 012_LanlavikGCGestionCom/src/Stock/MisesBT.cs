/*
 * Defines WCF data contracts for a MisesBt record and its child rows. The header holds the
 * product, depot, lot and volumes used, links to the stock and ComptaMat movements, and lists of
 * details, ecarts, liqueurs, additional products and related identifiers. Each MisesBtDetails line
 * carries a product, CondiId, quantity and unit price, its own fournitures and contenant lists,
 * and a MvtStockInstruction, while MisesBtEcarts pairs a motif code with a volume. Every
 * collection is created empty on construction and has a private setter, so callers add to it in
 * place while the serializer replaces it. Members serialize under their member names.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MisesBt
    {
        [DataMember]public string Commentaire { get; set; }
        [DataMember]public Guid? CuveeUtiliseId { get; set; }
        [DataMember]public double Degre { get; set; }
        [DataMember]public DateTime Dt { get; set; }
        [DataMember]public DateTime DtDebut { get; set; }
        [DataMember]public DateTime DtSysteme { get; set; }
        [DataMember]public Guid? EmbouteilleurId { get; set; }
        [DataMember]public Guid? EmplacementUtiliseId { get; set; }
        [DataMember]public bool EstMiseSynchroniseeAvecCuve { get; set; }
        [DataMember]public DateTime? Heure { get; set; }
        [DataMember][Key]public Guid Id { get; set; }
        [DataMember]public Guid? LiesContenantId { get; set; }
        [DataMember] public Guid? LiesContenuId { get; set; }

        /// <summary>
        /// New objects start with an empty list, but deserialization skips initializers, so the
        /// list is null when the payload lacks it.
        /// </summary>
        private List<Guid> _listeCollaborateursId = new List<Guid>();

        [DataMember]
        public List<Guid> ListeCollaborateursId
        {
            get { return _listeCollaborateursId; }
            private set { _listeCollaborateursId = value; }
        }

        private List<Guid> _listeContenantId = new List<Guid>();

        [DataMember]
        public List<Guid> ListeContenantId
        {
            get { return _listeContenantId; }
            private set { _listeContenantId = value; }
        }

        private List<Guid> _listeContenuId = new List<Guid>();

        [DataMember]
        public List<Guid> ListeContenuId
        {
            get { return _listeContenuId; }
            private set { _listeContenuId = value; }
        }
        [DataMember]public Guid? LotUtiliseId { get; set; }
        [DataMember]public Guid? MillesimeId { get; set; }
        /// <summary>
        /// These two links are non-nullable, so an unset link reads as Guid.Empty rather than null,
        /// unlike the optional links above.
        /// </summary>
        [DataMember]public Guid MvtComptaMatId { get; set; }
        [DataMember]public Guid MvtStockId { get; set; }
        [DataMember]public string NrCuve { get; set; }
        [DataMember]public string NrOrdreFabrication { get; set; }
        [DataMember]public int NrPiece { get; set; }
        [DataMember]public Guid? OrdreFabricationId { get; set; }
        [DataMember]public Guid ProduitUtiliseDepotId { get; set; }
        [DataMember]public Guid ProduitUtiliseId { get; set; }
        [DataMember]public double PuUtilise { get; set; }
        [DataMember]public Guid SocieteId { get; set; }
        [DataMember]public Guid VinObtenuDepotId { get; set; }
        [DataMember]public decimal VolEnCave { get; set; }
       [DataMember] public decimal VolUtilise { get; set; }

        /// <summary>
        /// The field, not the property below, is the data member, so it travels under the name
        /// _embouteilleur and renaming the field changes the wire format. The public setter lets
        /// callers replace the instance, including with null.
        /// </summary>
        [DataMember] private Embouteilleur _embouteilleur = new Embouteilleur();

        /// <summary>
        /// Not a data member itself; it only exposes the serialized field.
        /// </summary>
        public Embouteilleur Embouteilleur
        {
            get { return _embouteilleur; }
            set { _embouteilleur = value; }
        }

        private List<MisesBtProduitAdditionnel> _produitsAdditionnels = new List<MisesBtProduitAdditionnel>();

        [DataMember]
        public List<MisesBtProduitAdditionnel> ProduitsAdditionnels
        {
            get { return _produitsAdditionnels; }
            private set { _produitsAdditionnels = value; }
        }

        private List<MisesBtLiqueur> _liqueurs = new List<MisesBtLiqueur>();

        [DataMember]
        public List<MisesBtLiqueur> Liqueurs
        {
            get { return _liqueurs; }
            private set { _liqueurs = value; }
        }

        private List<MisesBtEcarts> _ecarts = new List<MisesBtEcarts>();

        [DataMember]
        public List<MisesBtEcarts> Ecarts
        {
            get { return _ecarts; }
            private set { _ecarts = value; }
        }

        private List<MisesBtDetails> _details = new List<MisesBtDetails>();

        [DataMember]
        public List<MisesBtDetails> Details
        {
            get { return _details; }
            private set { _details = value; }
        }
        /// <summary>
        /// The obtained-side identifiers are optional, so each may be null independently of the
        /// used-side ones.
        /// </summary>
        [DataMember]public Guid? ProduitObtenuId { get; set; }
        [DataMember]public Guid? MillesimeObtenuId { get; set; }
        [DataMember]public Guid? CuveeObtenueId { get; set; }
    }

    /// <summary>
    /// One line of a MisesBt: a product and CondiId with a quantity at a unit price, plus optional
    /// lot, nomenclature, emplacement, emballage and client links.
    /// </summary>
    [DataContract]
    public class MisesBtDetails
    {
        [DataMember][Key]public Guid Id { get; set; }
        [DataMember]public Guid ProduitId { get; set; }
        [DataMember]public Guid CondiId { get; set; }
        [DataMember]public string Qualite { get; set; }
        [DataMember]public double Quantite { get; set; }
        [DataMember]public double PrixUnitaire { get; set; }
        [DataMember]public Guid? LotId { get; set; }
        [DataMember]public Guid? NomenclatureId { get; set; }
        [DataMember]public Guid? EmplacementId { get; set; }
        [DataMember]public string UniteStockId { get; set; }
        [DataMember]public Guid? EmballageId { get; set; }
        [DataMember]public Guid? ClientId { get; set; }

        /// <summary>
        /// Like the parent's lists, it starts empty for new objects and is filled in place;
        /// deserialization replaces it with the payload's content.
        /// </summary>
        private List<MisesBtFournitures> _fournitures = new List<MisesBtFournitures>();

        [DataMember]
        public List<MisesBtFournitures> Fournitures
        {
            get { return _fournitures; }
            private set { _fournitures = value; }
        }

        [DataMember]public string CodeContenant { get; set; }
        private List<Guid> _listeContenantId = new List<Guid>();

        [DataMember]
        public List<Guid> ListeContenantId
        {
            get { return _listeContenantId; }
            private set { _listeContenantId = value; }
        }
        [DataMember]public MvtStockInstruction MvtStockInstruction { get; set; }
    }

    /// <summary>
    /// One ecart entry of a MisesBt, keyed by Id: a string motif code with a decimal volume.
    /// </summary>
    [DataContract]
    public class MisesBtEcarts
    {
        [DataMember][Key]public Guid Id { get; set; }
        [DataMember]public string MotifEcartId { get; set; }
        [DataMember]public decimal Volume { get; set; }
    }
}
