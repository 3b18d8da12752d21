using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Info de l'UI pour le colisage
    /// </summary>
	public class ColisageUIInterop
    {
        /// <summary>
        /// Identifiant du colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String ColisageId { get; set; }

        /// <summary>
        /// Identifiant du document
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String DocumentId { get; set; }

        /// <summary>
        /// Identifiant de la ligne du détail
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String DocDetailId { get; set; }

        /// <summary>
        /// Nombre de colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NbColis { get; set; }

        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String ProduitId { get; set; }

        /// <summary>
        /// Quantité par colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Double QtParColis { get; set; }

        /// <summary>
        /// Libellé substitué
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String LibSubst { get; set; }

        /// <summary>
        /// No de la 1ère étiquette
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NrDebut { get; set; }

        /// <summary>
        /// No de la dernière étiquette
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NrFin { get; set; }

        /// <summary>
        /// Identifiant de l'emballage
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String EmballageId { get; set; }

        /// <summary>
        /// Obtient une valeur indiquant s'il est la première ligne d'un colisage
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool EstPremiereLigneColisage { get; set; }

        /// <summary>
        /// Quantité en stock
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Double Quantite { get; set; }

        /// <summary>
        /// Obtient une valeur indiquant si la ligne fait partie d'un panachage
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool FaitPartieDePanachage { get; set; }

        /// <summary>
        /// Identifiant du conditionnement
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String ConditionnementId { get; set; }

        /// <summary>
        /// Poids visuel par conditionnement
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 PoidsVisuel { get; set; }

        /// <summary>
        /// Poids brut
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Double PoidsBrut { get; set; }

        /// <summary>
        /// Poids net
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Double PoidsNet { get; set; }

        /// <summary>
        /// Identifiant du lot
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String LotId { get; set; }

        /// <summary>
        /// Gtin
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String GTIN { get; set; }

        /// <summary>
        /// Numéro SSCC
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String SSCC { get; set; }

        /// <summary>
        /// Code client
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String CodeClient { get; set; }

        /// <summary>
        /// Nom du client
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String NomClient { get; set; }

        /// <summary>
        /// Nombre de colis total
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NbColisTotal { get; set; }

        /// <summary>
        /// <c>true</c> si la ligne fait partie d'une palette standard
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool FaitPartiPaletteStd { get; set; }

        /// <summary>
        /// No du premier colis composant une palette
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NrPalette { get; set; }      
    }
}
