/*
 * Builds the data provider used to turn a fabrication into an accounting movement. It creates a
 * FournisseurFabricationMvtComptaMat, stores the negotiant company's accounting exercise on it,
 * and fills it through the inherited AlimenterFournisseurDonnees with the given ids, depot,
 * company, date and piece reference.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Rules;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Comptabilisation;

using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Achats;
using Lanlavik.GC.GestionCom.Achats.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.GC.Gamma.Entities;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FabricationVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        public FournisseurFabricationMvtComptaMat AlimenterFabricationFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, List<Guid> listeEmbalId, List<Guid> listeDepotId, Guid DepotId, Guid SocieteId, DateTime DateMvt, string PieceReference, BusinessResult gestionErreur)
        {
            FournisseurFabricationMvtComptaMat FournisseurGrappeMvtComptaMat = new FournisseurFabricationMvtComptaMat();
            FournisseurGrappeMvtComptaMat.ExoComptaSocieNegociant = exoComptaSocieNegociant;
            // The packaging ids go in as ListCondiId, the four arguments after it are null, and
            // errors are recorded in gestionErreur instead of being thrown.
            AlimenterFournisseurDonnees(FournisseurGrappeMvtComptaMat, ListProduitId, ListLotId, listeDepotId, DepotId, SocieteId, DateMvt, PieceReference, ListCondiId, null, null, null, null, gestionErreur);
            
            return FournisseurGrappeMvtComptaMat;
        }
    }
}
