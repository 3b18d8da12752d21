/*
 * Builds the data provider for a vat movement from product, lot and packaging ids by delegating
 * the database loading to the inherited AlimenterFournisseurDonnees, wrapping the single depot id
 * in a list.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class MvtCuveeTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Crée le fournisseur de données avec les informations passées en paramétres et les récupérées en BDD.
        /// </summary>    
        public FournisseurMvtCuvee AlimenterMvtCuveeFournisseurDonnees(List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, Guid DepotId, Guid SocieteId, DateTime DateMvt, string PieceReference, BusinessResult gestionErreur)
        {
            FournisseurMvtCuvee fournisseurDonnees = new FournisseurMvtCuvee();
            List<Guid> depotIdCompte = new List<Guid>();
            // An empty depot id leaves the list empty rather than holding Guid.Empty, while
            // DepotId itself is still passed on unchanged.
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                depotIdCompte.Add(DepotId);
            }
            AlimenterFournisseurDonnees(fournisseurDonnees, ListProduitId, ListLotId, depotIdCompte, DepotId, SocieteId, DateMvt, PieceReference, listCondiId: ListCondiId, listCapsuId: null, comptaMatDepotId: null, comptaMatSocieteId: null, listContenantId: null, gestionErreur: gestionErreur);
            // The provider is returned even when loading failed; callers must check gestionErreur.
            return fournisseurDonnees;
        }
    }
}
