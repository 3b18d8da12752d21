// GC's own: what the cellar-register sale rules (RegistreCaveVenteRules) read through their caller, and the
// lot loader they take to tell whether a lot is saleable.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IRegistreCaveVenteDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid id);
        BusinessResult<FamArt> DonnerFamilleArticle(Guid id);
        BusinessResult<VinAlc> DonnerVinAlc(Guid id);
        bool EstVentePossibleAlcoolFort();
    }

    public delegate BusinessResult<Lot> ChargerLotParId(Guid lotId);
}
