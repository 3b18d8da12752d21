/*
 * Gathers the data for a subcontracting stock movement by wrapping the inherited
 * AlimenterFournisseurDonnees. It turns the single depot into a list and sets the given
 * ExoComptaMat on the provider object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.ExchangeObjects.SelecteurEntree;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class TravailAFaconVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        public FournisseurTravailAFaconMvtComptaMat AlimenterTravailAFaconFournisseurDonnees(
            ExoComptaMat exoComptaSocieNegociant, List<Guid> listProduitId, List<Guid> listLotId,
            List<Guid> listCondiId, List<Guid> listeCapsuleId, Guid depotId, Guid societeId, DateTime dateMvt,
            string pieceReference, BusinessResult gestionErreur)
        {
            // The ExoComptaMat is set on the new provider object before the inherited filler runs.
            var fournisseurDonneesMat = new FournisseurTravailAFaconMvtComptaMat { ExoComptaSocieNegociant = exoComptaSocieNegociant };
            var listeDepot = new List<Guid>();
            // A null or empty depotId leaves the depot list empty. Otherwise, the list holds only
            // that depot.
            if (!GuidHelper.IsNullOrEmpty(depotId))
            {
                listeDepot.Add(depotId);
            }
            // depotId is passed both as the list and as the raw value; errors are collected in
            // gestionErreur.
            AlimenterFournisseurDonnees(fournisseurDonneesMat, listProduitId, listLotId, listeDepot, depotId, societeId,
                dateMvt, pieceReference, listCondiId, listeCapsuleId, null, null, null,
                gestionErreur);
            return fournisseurDonneesMat;
        }
    }
}
