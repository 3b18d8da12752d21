using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Xml;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// classe de transformation du registre cave vente
    /// </summary>
    public class RegistreCaveVenteTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        ///  Alimenter le fournisseur de données commun aux écritures compta Mat et stock
        /// </summary>
        /// <param name="listProduitId">les id produits uniques</param>
        /// <param name="listLotId">les id lots uniques (non obligatoire)</param>
        /// <param name="listCondiId">les ids conditionnements uniques (non obligatoire)</param>
        /// <param name="listeDepotId">les ids de dépôts uniques</param>
        /// <param name="listeDepotSociete">les dépôts sociétés uniques</param>
        /// <param name="listeCapsuleId">les ids capsules uniques (non obligatoire)</param>
        /// <param name="pieceReference">la référence comptable du document</param>
        /// <returns>le fournisseur de données prêt</returns>
        public BusinessResult<FournisseurAchatVenteMvtComptaMat> AlimenterMvtAchatVenteFournisseurDonnees(List<Guid> listProduitId, List<Guid> listLotId, List<Guid> listCondiId, List<Guid> listeDepotId, List<DepotSociete> listeDepotSociete, List<Guid> listeCapsuleId, string pieceReference)
        {
            BusinessResult<FournisseurAchatVenteMvtComptaMat> brFournisseurDonneesMvtComptaMat = new BusinessResult<FournisseurAchatVenteMvtComptaMat>();
            // The value is created before the data is filled in, so the caller always receives a
            // data provider object, even when filling it fails.
            brFournisseurDonneesMvtComptaMat.Value = new FournisseurAchatVenteMvtComptaMat();
            BusinessResult br = new BusinessResult();
            // The capsule list comes after the condition list here, unlike the parameter order of
            // this method. The two trailing nulls leave those inputs unset.
            AlimenterFournisseurDonnees(brFournisseurDonneesMvtComptaMat.Value, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listCondiId, listeCapsuleId, null, null, br);
            brFournisseurDonneesMvtComptaMat.Merge(br);
            return brFournisseurDonneesMvtComptaMat;
        }
    }
}
