using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using System.Collections.Generic;
namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe pour remplter les informations relatives au document pour les états Titre de mouvement
    /// </summary>
    public class FournisseurTitreMouvement
    {
        /// <summary>
        /// Liste des société facturante
        /// </summary>
        public List<EntrepriseFacturante> ListeSociete { get; set; }

        /// <summary>
        /// Liste des entrepot fiscaux
        /// </summary>
        public List<EntrFisc> ListeEntrFisc { get; set; }

        /// <summary>
        /// Liste de Dépot/société
        /// </summary>
        public List<DepotSociete> ListeDepotSociete { get; set; }

        /// <summary>
        /// Liste des dépot
        /// </summary>
        public List<Depot> ListeDepot { get; set; }

        /// <summary>
        /// Liste des produit
        /// </summary>
        public List<Produit> ListeProduit { get; set; }

        /// <summary>
        /// Liste des familles d'article
        /// </summary>
        public List<FamArt> ListeFamArt { get; set; }

        /// <summary>
        /// Liste des code vin alcool
        /// </summary>
        public List<VinAlc> ListeVinAlc { get; set; }

        /// <summary>
        /// Pays de la société courante code iso3166
        /// </summary>
        public string PaysSocieteCourante { get; set; }

        /// <summary>
        /// Pays de l'application
        /// </summary>
        public bool EstAppliFrance { get; set; }

        /// <summary>
        /// Liste des références des lignes mvt dans documents eux mêmes dans les lignes
        /// </summary>
        public List<ReferenceMvtComptaMat> ListeReferenceMvtComptaMat { get; set; }

        /// <summary>
        /// VPD Certificat
        /// </summary>
        public string VPDCertificat1 { get; set; }

        /// <summary>
        /// marque fiscal
        /// </summary>
        public string VPDMarqueFiscal { get; set; }

        /// <summary>
        /// autres informations
        /// </summary>
        public string AutresInformations { get; set; }

        /// <summary>
        /// Liste des documents "enrichie"
        /// </summary>
        public List<TitreMouvementDocument> ListeTitreMouvementDocument { get; set; }
    }

    /// <summary>
    /// Lien entre le détail du mouvement et le document
    /// </summary>
    public class ReferenceMvtComptaMat
    {
        /// <summary>
        /// Id document
        /// </summary>
        public System.Guid DocumentId { get; set; }

        /// <summary>
        /// Numéro de ligne mvt ComptaMat
        /// </summary>
        public int NrLigne { get; set; }

        /// <summary>
        /// Id du mouvement comptaMat détail
        /// </summary>
        public System.Guid MvtComptaMatDetailId { get; set; }
    }

    /// <summary>
    /// Document et le titre de mouvement correspondant
    /// </summary>
    public class TitreMouvementDocument
    {
        /// <summary>
        /// Document
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Titre de mouvement associé
        /// </summary>
        public TitreMouvement TitreMouvement { get; set; }
    }
}
