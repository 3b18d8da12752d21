/*
 * Builds a FournisseurAncetreMvtBase holding the trader company's material accounting exercise,
 * then has the base-class AlimenterFournisseurDonnees overload fill it from the product, lot,
 * packaging, depot, company-depot and capsule lists and the piece reference.
 */
using System;
using Lanlavik.ServiceModel;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Rules.Lots;
using Lanlavik.GC.Common.Entities.Lots;
using Lanlavik.GC.GestionCom.Contracts.Process;
using Lanlavik.GC.ComptaMat.Services.Process;
using Lanlavik.GC.Common.Entities.Process;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class TransfertStockCommercialisableVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        public FournisseurAncetreMvtBase AlimenterFournisseurDonnees(Common.ExoComptaMat exoComptaSocieNegociant, List<Guid> listProduitId, List<Guid> listLotId, List<Guid> listCondiId, List<Guid> listeDepotId, List<DepotSociete> listeDepotSociete, string pieceReference, List<Guid> listeCapsuleId, BusinessResult gestionErreur)
        {
            FournisseurAncetreMvtBase fournisseurAncetreMvtBase = new FournisseurAncetreMvtBase();
            fournisseurAncetreMvtBase.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            // The typed null casts pick the overload taking DepotSocieteDtMvtComptaMat and Guid
            // lists; note listCondiId moves after pieceReference here, and gestionErreur is passed
            // through to the caller.
            AlimenterFournisseurDonnees(fournisseurAncetreMvtBase, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listCondiId, listeCapsuleId, (List<DepotSocieteDtMvtComptaMat>)null, (List<Guid>)null, gestionErreur);

            return fournisseurAncetreMvtBase;
        }
    }
}
