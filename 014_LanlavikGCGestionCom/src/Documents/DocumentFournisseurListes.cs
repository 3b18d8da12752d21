using System.Collections.Generic;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Documents
{
    // CP-28462 - Entrepôt externe métier
    // Regroupe en 1 liste les listes de données transmises au fournisseur de document pour alimenter les mvt-stock
    public class DocumentFournisseurListes
    {
        /// <summary>
        /// Each list is created with the instance and exposed read-only, so callers fill it in
        /// place and it is never null unless replaced by reflection.
        /// </summary>
        private List<System.Guid> _listeProduitId = new List<System.Guid>();
        public List<System.Guid> ListeProduitId { get { return _listeProduitId; } }


        private List<System.Guid> _listeLotId = new List<System.Guid>();
        public List<System.Guid> ListeLotId { get { return _listeLotId; } }


        private List<System.Guid> _listeCapsuleId = new List<System.Guid>();
        public List<System.Guid> ListeCapsuleId { get { return _listeCapsuleId; } }


        private List<System.Guid> _listeCondiId = new List<System.Guid>();
        public List<System.Guid> ListeCondiId { get { return _listeCondiId; } }

        // CP-32322 - Rappels des emballages côté fournisseur ? Capter pour le CAR
        private List<System.Guid> _listeEmbalId = new List<System.Guid>();
        /// <summary>
        /// Packaging ids are loaded one by one by AlimenterDocumentFournisseurDonnees, skipping ids
        /// already in the provider's dictionary.
        /// </summary>
        public List<System.Guid> ListeEmbalId { get { return _listeEmbalId; } }

        private List<System.Guid> _listePaletteId = new List<System.Guid>();
        /// <summary>
        /// Pallet ids are loaded together in a single call.
        /// </summary>
        public List<System.Guid> ListePaletteId { get { return _listePaletteId; } }

        private List<System.Guid> _listeContenantId = new List<System.Guid>();
        public List<System.Guid> ListeContenantId { get { return _listeContenantId; } }

        private List<DepotSociete> _listeDepotIdSocieteId = new List<DepotSociete>();
        /// <summary>
        /// Depot and company pairs handed to the common feed for stock movements.
        /// </summary>
        public List<DepotSociete> ListeDepotIdSocieteId { get { return _listeDepotIdSocieteId; } }

        // CP-26839 informations complémentaires sur les produits stockés chez un centre de stockage
        private List<FournisseurDocumentMvtStockComptaMat.AssociationProduit> _listeAssociationProduit = new List<FournisseurDocumentMvtStockComptaMat.AssociationProduit>();
        /// <summary>
        /// Passed through unchanged to the provider when the loading steps succeeded.
        /// </summary>
        public List<FournisseurDocumentMvtStockComptaMat.AssociationProduit> ListeAssociationProduit { get { return _listeAssociationProduit; } }

        // CP-30602 informations complémentaires sur les produits destinés à un client externe
        private List<FournisseurDocumentMvtStockComptaMat.AssociationProduitEntrFisc> _listeAssociationProduitEntrFisc = new List<FournisseurDocumentMvtStockComptaMat.AssociationProduitEntrFisc>();
        public List<FournisseurDocumentMvtStockComptaMat.AssociationProduitEntrFisc> ListeAssociationProduitEntrFisc { get { return _listeAssociationProduitEntrFisc; } }

        // CP-33052 alimentation des infos stocks distantes pour MAJ des mouvements de compta matière
        private List<Lanlavik.GC.GestionCom.Stock.DepotSocieteDtMvtComptaMat> _listeDepotIdSocieteIdComptaMat =
            new List<Lanlavik.GC.GestionCom.Stock.DepotSocieteDtMvtComptaMat>();
        /// <summary>
        /// Depot, company and date data used to update the excise-goods movements.
        /// </summary>
        public List<Lanlavik.GC.GestionCom.Stock.DepotSocieteDtMvtComptaMat> ListeDepotIdSocieteIdComptaMat { get { return _listeDepotIdSocieteIdComptaMat; } }
    }
}
