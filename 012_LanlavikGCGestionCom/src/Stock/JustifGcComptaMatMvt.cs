using System;
using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Représente un mouvement d'un justificatif comptamat - mouvement.
    /// </summary>
    [DataContract]
    public class JustifGcComptaMatMvt
    {
        /// <summary>
        /// Identifie un mouvement ComptaMat (Peut être vide si le mouvement a été crée dans GC)
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        /// <summary>
        /// Identifiant du mouvement de stock GC
        /// </summary>
        [DataMember]
        public Guid MvtStockId { get; set; }        
        /// <summary>
        /// Détention droit du mouvement ComptaMat
        /// </summary>
        [DataMember]
        public string DetentionDroit { get; set; }
        /// <summary>
        /// Type mouvement ComptaMat
        /// </summary>
        [DataMember]
        public ParametreCst.MvtComptaMatType TypeMouvement { get; set; }        
        /// <summary>
        /// Sens du mouvement ComptaMat(Entrée/Sortie)
        /// </summary>
        [DataMember]
        public ParametreCst.MvtComptaMatSens SensMvt { get; set; }
        /// <summary>
        /// Ordre d'affichage du 3b
        /// </summary>
        [DataMember]
        public int VinAlcOrdreTri { get; set; }        
        /// <summary>
        /// Identifiant du 3B
        /// </summary>
        [DataMember]
        public Guid? VinAlcId { get; set; }        
        /// <summary>
        /// Code du 3B
        /// </summary>
        [DataMember]
        public string VinAlcCode { get; set; }
        /// <summary>
        /// Libellé du 3B
        /// </summary>
        [DataMember]
        public string VinAlcLib { get; set; }        
        /// <summary>
        /// Identifiant produit du mouvement
        /// </summary>
        [DataMember]
        public Guid ProduitId { get; set; }    
        /// <summary>
        /// Code produit du mouvement
        /// </summary>
        [DataMember]
        public string ProduitCode { get; set; }        
        /// <summary>
        /// Code millésime du mouvement
        /// </summary>
        [DataMember]
        public string MillesimeCode { get; set; }        
        /// <summary>
        /// Etat fiscal du mouvement
        /// </summary>
        [DataMember]
        public string EtatFiscal { get; set; }        
        /// <summary>
        /// Centilisation du mouvement
        /// </summary>
        [DataMember]
        public decimal Centilisation { get; set; }        
        /// <summary>
        /// Code dépot GC du mouvement
        /// </summary>
        [DataMember]
        public string GcDepotCode { get; set; }        
        /// <summary>
        /// Code unité stock GC du mouvement
        /// </summary>
        [DataMember]
        public string GcUniteStock { get; set; }        
        /// <summary>
        /// Libellé de la pièce du mouvement
        /// </summary>
        [DataMember]
        public string PieceLibelle { get; set; }        
        /// <summary>
        /// Date du mouvement
        /// </summary>
        [DataMember]
        public DateTime? GcDateMvt { get; set; }        
        /// <summary>
        /// Quantité du mouvement en GC
        /// </summary>
        [DataMember]
        public double GcQuantite { get; set; }        
        /// <summary>
        /// Volume en HL du mouvement en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeHl { get; set; }       
        /// <summary>
        /// Volume en LAP du mouvement en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeLAP { get; set; }        
        /// <summary>
        /// Volume choisi en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeChoisi { get; set; }        
        /// <summary>
        /// Nature du mouvement GC
        /// </summary>
        [DataMember]
        public string GcNatureMvt { get; set; }        
        /// <summary>
        /// Date du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public DateTime? RegistreDateMvt { get; set; }        
        /// <summary>
        /// Quantité du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public double RegistreQuantite { get; set; }        
        /// <summary>
        /// Volume en HL du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreVolumeHl { get; set; }        
        /// <summary>
        /// Volume en LAP du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreVolumeLAP { get; set; }        
        /// <summary>
        /// Volumet choisi du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreVolumeChoisi { get; set; }        
        /// <summary>
        /// Mode circulation du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public ParametreCst.ModeCirculation RegistreModeCirculation { get; set; }        
        /// <summary>
        /// Code du monuemnt registre ComptaMat
        /// </summary>
        [DataMember]
        public string RegistreCode { get; set; }        
        /// <summary>
        /// Code motif d'écart
        /// </summary>
        [DataMember]
        public JustifEcartMvtEnum MotifEcart { get; set; }
        /// <summary>
        /// Mois de la DRM
        /// </summary>
        [DataMember]
        public DateTime? RegistreMoisDRM { get; set; }
        /// <summary>
        /// Nature mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public ParametreCst.MvtComptaMatNature RegistreNatureMvt { get; set; }        
        /// <summary>
        /// Libellé du motif d'écart
        /// </summary>
        [DataMember]
        public string MotifEcartLib { get; set; }        
        /// <summary>
        /// Ecart de stock
        /// </summary>
        [DataMember]
        public bool EcartStock { get; set; }        
        /// <summary>
        /// Type de capsule ComptaMat
        /// </summary>
        [DataMember]
        public ParametreCst.TypeCapsuleEnum TypeCapsule { get; set; }    
        /// <summary>
        /// Couleur de la capsule ComptaMat
        /// </summary>
        [DataMember]
        public string CouleurCapsule { get; set; }
        /// <summary>
        /// Type de commercialisation du mouvement ComptaMat
        /// </summary>
        [DataMember]
        public StockCst.TypeCommercialisation TypeCommercialisationComptamatADate { get; set; }     
        /// <summary>
        /// Numéro de lot du mouvement
        /// </summary>
        [DataMember]
        public string GcNrLot { get; set; }
        /// <summary>
        /// degré d'alcool du produit
        /// </summary>
        [DataMember]
        public double DegreRCAAlcool { get; set; }      
    }

    /// <summary>
    /// Classe décrivant les paramètres d'impression du justificatif ComptaMat
    /// </summary>
    public class JustifGcComptaMatParametresImpression
    {
        /// <summary>
        /// Type du justificatif souhaité
        /// </summary>
        public StockCst.TypeRechercheEcart TypeRecherche { get; set; }
        /// <summary>
        /// Type des produits concernés par l'analyse
        /// </summary>
        public StockCst.TypeProduitRecherche TypeProduitRecherche { get; set; }
        /// <summary>
        /// Identifiant de l'entrepot fiscal
        /// </summary>
        public Guid EntrFiscId { get; set; }
        /// <summary>
        /// Unite de volume
        /// </summary>
        public StockCst.UnitesVolEnum UniteVolume { get; set; }
        /// <summary>
        /// Ne ramène que les écarts
        /// </summary>
        public bool EcartUniquement { get; set; }
        /// <summary>
        /// Param au stock fiscal ?
        /// </summary>
        public bool ParamStockParEtatFiscal { get; set; }
        /// <summary>
        /// Recoupement VIN APPELLATION ou FAMILLE PRODUIT
        /// </summary>
        public StockCst.TypeRecoupement TypeRecoupement { get; set; }
        /// <summary>
        /// Sélection avancée 3B ou Famille ou Produit pour Canal
        /// </summary>
        public bool SelectionAvanceeVinAlc { get; set; }
        /// <summary>
        /// Liste des Id des 3B Appellations sélectionnés
        /// </summary>
        public System.Collections.Generic.List<Guid> ListeVinAlc { get; set; }
        /// <summary>
        /// Liste des Id des familles produits sélectionnées
        /// </summary>
        public System.Collections.Generic.List<Guid> ListeFamille { get; set; }
        /// <summary>
        /// Liste des Id des produits sélectionnés
        /// </summary>
        public System.Collections.Generic.List<Guid> ListeProduit { get; set; }
        /// <summary>
        /// Liste des Id des capsules sélectionnées
        /// </summary>
        public System.Collections.Generic.List<Guid> ListeCapsule { get; set; }
        /// <summary>
        /// Code détention droit
        /// </summary>
        public string DetentionDroitCode { get; set; }
        /// <summary>
        /// Le flux du fichier forme
        /// </summary>
        public System.IO.Stream FluxForme { get; set; }
        /// <summary>
        /// La code du fichier forme
        /// </summary>
        public string CodeForme { get; set; }
        /// <summary>
        /// Filtre sur les etats fiscaux
        /// </summary>
        public bool SelectionEtatFiscal { get; set; }
        /// <summary>
        /// Sans état fiscal
        /// </summary>
        public bool EtatFiscalAucun { get; set; }
        /// <summary>
        /// CRD
        /// </summary>
        public bool EtatFiscalCRD { get; set; }
        /// <summary>
        /// Neutre
        /// </summary>
        public bool EtatFiscalNeutre { get; set; }
        /// <summary>
        /// Date de fin d'intérogation stock
        /// </summary>
        public System.DateTime StockDtFin { get; set; }
        /// <summary>
        /// Infos des dépots selectionnés
        /// </summary>
        public string InfoDepots { get; set; }
        /// <summary>
        /// Infos de sélection
        /// </summary>
        public string InfoSelection { get; set; }
        /// <summary>
        /// Date de début d'interrogation mouvment
        /// </summary>
        public System.DateTime MvtDtDebut { get; set; }
        /// <summary>
        /// Date de fin d'interrogation mouvement
        /// </summary>
        public System.DateTime MvtDtFin { get; set; }
        /// <summary>
        /// Trier sur les mvts d'entrée
        /// </summary>
        public bool MvtEntree { get; set; }
        /// <summary>
        /// Trier sur les mvts de sortie
        /// </summary>
        public bool MvtSortie { get; set; }
    }

    /// <summary>
    /// Représente un stock d'un justificatif comptamat - mouvement.
    /// </summary>
    [DataContract]
    public class JustifGcComptaMatStock
    {
        /// <summary>
        /// Détention droit du mouvement ComptaMat
        /// </summary>
        [DataMember]
        public string DetentionDroit { get; set; }
        /// <summary>
        /// Type mouvement ComptaMat
        /// </summary>
        [DataMember]
        public string TypeMouvement { get; set; }
        /// <summary>
        /// Identifiant produit du mouvement
        /// </summary>
        [DataMember]
        public Guid ProduitId { get; set; }
        /// <summary>
        /// Code produit du mouvement
        /// </summary>
        [DataMember]
        public string ProduitCode { get; set; }
        /// <summary>
        /// Ordre d'affichage du 3b
        /// </summary>
        [DataMember]
        public int VinAlcOrdreTri { get; set; }
        /// <summary>
        /// Identifiant du 3B
        /// </summary>
        [DataMember]
        public Guid? VinAlcId { get; set; }
        /// <summary>
        /// Code du 3B
        /// </summary>
        [DataMember]
        public string VinAlcCode { get; set; }
        /// <summary>
        /// Code millésime du mouvement
        /// </summary>
        [DataMember]
        public string MillesimeCode { get; set; }
        /// <summary>
        /// Etat fiscal du mouvement
        /// </summary>
        [DataMember]
        public string EtatFiscal { get; set; }
        /// <summary>
        /// Centilisation du mouvement
        /// </summary>
        [DataMember]
        public decimal Centilisation { get; set; }
        /// <summary>
        /// Code dépot GC du mouvement
        /// </summary>
        [DataMember]
        public string GcDepotCode { get; set; }
        /// <summary>
        /// Code unité stock GC du mouvement
        /// </summary>
        [DataMember]
        public string GcUniteStock { get; set; }
        /// <summary>
        /// Quantité du mouvement en GC
        /// </summary>
        [DataMember]
        public double GcQuantite { get; set; }
        /// <summary>
        /// Volume en HL du mouvement en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeHl { get; set; }
        /// <summary>
        /// Volume en LAP du mouvement en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeLAP { get; set; }
        /// <summary>
        /// Volume choisi en GC
        /// </summary>
        [DataMember]
        public decimal GcVolumeChoisi { get; set; }
        /// <summary>
        /// Quantité du mouvement registre Entrée/Sortie ComptaMat
        /// </summary>
        [DataMember]
        public double RegistreESQuantite { get; set; }
        /// <summary>
        /// Volume en HL du mouvement registre Entrée/Sortie ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreESVolumeHl { get; set; }
        /// <summary>
        /// Volume en LAP du mouvement registre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreESVolumeLAP { get; set; }
        /// <summary>
        /// Volumet choisi du mouvement registre Entrée/Sortie ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreESVolumeChoisi { get; set; }
        /// <summary>
        /// Quantité du mouvement registre Autre ComptaMat
        /// </summary>
        [DataMember]
        public double RegistreAutreQuantite { get; set; }
        /// <summary>
        /// Volume en HL du mouvement registre Autre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreAutreVolumeHl { get; set; }
        /// <summary>
        /// Volume en LAP du mouvement registre  Autre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreAutreVolumeLAP { get; set; }
        /// <summary>
        /// Volumet choisi du mouvement registre Autre ComptaMat
        /// </summary>
        [DataMember]
        public decimal RegistreAutreVolumeChoisi { get; set; }
        /// <summary>
        /// Code motif d'écart pur Autre Etat Fiscal
        /// </summary>
        [DataMember]
        public JustifEcartRegistreEnum RegistreAutreCode { get; set; }
        /// <summary>
        /// Code motif d'écart d'un Stock Etat Fiscal
        /// </summary>
        [DataMember]
        public JustifEcartStockEnum MotifEcart { get; set; }
        /// <summary>
        /// Libellé du motif d'écart
        /// </summary>
        [DataMember]
        public string MotifEcartLib { get; set; }
        /// <summary>
        /// Ecart de stock
        /// </summary>
        [DataMember]
        public bool EcartStock { get; set; }
        /// <summary>
        /// Type de capsule ComptaMat
        /// </summary>
        [DataMember]
        public ParametreCst.TypeCapsuleEnum TypeCapsule { get; set; }
        /// <summary>
        /// Couleur de la capsule ComptaMat
        /// </summary>
        [DataMember]
        public string CouleurCapsule { get; set; }
        /// <summary>
        /// Type de commercialisation du mouvement ComptaMat
        /// </summary>
        [DataMember]
        public StockCst.TypeCommercialisation TypeCommercialisationComptamatADate { get; set; }
        /// <summary>
        /// produit éligible appellation champenoise
        /// </summary>
        [DataMember]
        public bool EstAppellationChampenoiseLoge{ get; set; }
        /// <summary>
        /// degré d'alcool du produit
        /// </summary>
        [DataMember]
        public double DegreRCAAlcool { get; set; }
    }
}
