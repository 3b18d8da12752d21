// GC's own: what the blending checks (CoupageRules) read through their caller.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ICoupageControl
    {
        BusinessResult<Produit> DonnerProduitDepuisId(Guid produitId);
        BusinessResult<VinAlc> DonnerVinAlcDepuisProduitId(Guid produitId);
        BusinessResult<Millesime> DonnerMillesimeDepuisId(Guid millesimeId);
        BusinessResult<Cepage> DonnerCepageDepuisId(int cepageId);
        BusinessResult<Conditionnement> DonnerCondiDepuisId(Guid condiId);
        BusinessResult<Emballage> DonnerEmbalDepuisId(Guid embalId);
    }
}
