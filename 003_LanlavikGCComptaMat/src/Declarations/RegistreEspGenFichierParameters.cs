using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Soap parameters header
    /// </summary>
    [MessageContract]
    public class RegistreEspGenFichierParameters : ParametersBase
    {
        #region Properties
        /// <summary>
        /// Date de debut de la déclaration
        /// </summary>
        [MessageHeader]
        public DateTime DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la déclaration
        /// </summary>
        [MessageHeader]
        public DateTime DateFin { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise fiscale
        /// </summary>
        [MessageHeader]
        public Guid EntrFiscId { get; set; }
        
        /// <summary>
        /// Enumération pour recuperer le registre que l'on veut extraire
        /// </summary>
        [MessageHeader]
        public DeclarationCst.RegistreEspagne RegistreARenvoyer { get; set; }

        /// <summary>
        /// Filtrage de la liste
        /// </summary>
        [MessageHeader]
        public FiltreRegistreEsp Filtre { get; set; }
        #endregion
    }

    /// <summary>
    /// Paramètres pour recuperer le stock fin de plage
    /// </summary>
    public class StockFinPlageDonnees
    {
        /// <summary>
        /// Date de fin de la déclaration
        /// </summary>
        public DateTime DateFin { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise fiscale
        /// </summary>
        public Guid EntrFiscId { get; set; }
        /// <summary>
        /// Identifiant du vin
        /// </summary>
        public Nullable<Guid> VinAlcId { get; set; }
        /// <summary>
        /// Identifiant du millesime
        /// </summary>
        public Nullable<Guid> MillesimeId { get; set; }
        /// <summary>
        /// Identifiant du produit
        /// </summary>
        public Nullable<Guid> ProduitId { get; set; }
        /// <summary>
        /// Identifiant de la detention en droit
        /// </summary>
        public string DetentionDroitId { get; set; }
        /// <summary>
        /// Identifiant de l'etat fiscal logé
        /// </summary>
        public string EtatFiscalLogeId { get; set; }
        /// <summary>
        /// Paramètre de la centilisation
        /// </summary>
        public decimal Centilisation { get; set; }
        /// <summary>
        /// Calcul pour la saisie de l'inventaire de fin de campagne en cours
        /// </summary>
        public bool CalculPourSaisieInventaireFinCpgEnCours { get; set; }
        /// <summary>
        /// Paramètre du stock physique
        /// </summary>
        public bool ParamStockPhyBtParFisca { get; set; }
        /// <summary>
        /// Gestion de l'inutilisable
        /// </summary>
        public bool GestionInutilisable { get; set; }
        /// <summary>
        /// Stock par degré
        /// </summary>
        public bool StockParDegre { get; set; }
        /// <summary>
        /// Type de commercialisation
        /// </summary>
        public System.Nullable<TypeCommercialisationEnum> TypeCommercialisation { get; set; }
    }
}
