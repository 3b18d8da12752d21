using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe serialisable pour recuperer la liste des lignes
    /// </summary>
    [DataContract]
    public class RegLigneDouProdFiniXML : ILigneRegistre
    {
        #region Propriétés

        /// <summary>
        /// Ordre de la ligne
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public int Ordre { get; set; }

        /// <summary>
        /// Date de la déclaration
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// Type de mouvement
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string TypeMouvement { get; set; }

        /// <summary>
        /// Type de mouvement, calcul pour l'impression PDF (et JSON).
        /// Ce n'est pas ce que l'utilisateur a choisi à l'écran ou à l'import singleshot, mais ce qui est (peut être calculé comme) déclaré dans le fichier exporté.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string TypeMvtNonTraduite { get; set; }

        /// <summary>
        /// Le numéro pour le champ daa
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string DAA { get; set; }

        /// <summary>
        /// Id du document qui a généré le mouvement de stock
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Identifiant du fournisseur
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Guid FourDestId { get; set; }

        /// <summary>
        /// Raison sociale du fournisseur ou du destinataire
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FourDestRaisonSociale { get; set; }

        /// <summary>
        /// Type du fournisseur
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FourDestType { get; set; }

        /// <summary>
        /// regime du fournisseur
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FourDestRegime { get; set; }

        /// <summary>
        /// FourDestNifTvaAutre
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FourDestNifTvaAutre { get; set; }

        /// <summary>
        /// FourDestCAE
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FourDestCAE { get; set; }

        /// <summary>
        /// Document commercial
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string DocCommercial { get; set; }

        /// <summary>
        /// DocReference
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string DocReference { get; set; }

        /// <summary>
        /// DocCRA
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string DocCRA { get; set; }
        
        /// <summary>
        /// Famille du produit
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string FamilleProduit { get; set; }
        
        /// <summary>
        /// Libellé produit
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string Produit { get; set; }
        
        /// <summary>
        /// Couleur
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string Couleur { get; set; }

        /// <summary>
        /// Le libelle du sens du mouvement (sortie,entree,autres)
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string SensLib { get; set; }

        /// <summary>
        /// Le sens du mouvement comptamatérielle (entree/sortie/autres)
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public ParametreCst.MvtComptaMatSens Sens { get; set; }

        /// <summary>
        /// Entrée en volume litre
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public decimal EntreeLitre { get; set; }

        /// <summary>
        /// Entrée en degré
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double EntreeDegre { get; set; }

        /// <summary>
        /// Entrée en volume d'alcool
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double EntreeVolAlcool { get; set; }

        /// <summary>
        /// Sortie en volume litre
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public decimal SortieLitre { get; set; }

        /// <summary>
        /// Sortie en degré
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double SortieDegre { get; set; }

        /// <summary>
        /// Sortie en volume d'alcool
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double SortieVolAlcool { get; set; }

        /// <summary>
        /// Le stock
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double StockLitre { get; set; }

        /// <summary>
        /// Le stock en volume d'alcool
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public decimal StockVolAlcool { get; set; }

        /// <summary>
        /// Le lot
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string Lot { get; set; }

        /// <summary>
        /// Le champ observation
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string Observation { get; set; }

        #endregion Propriétés
    }
}
