// GC's own: what the dressing rules (HabillageRules) read through their caller to price a drawn bottle.
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IHabillageRulesDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid produitId);
        BusinessResult<Conditionnement> DonnerConditionnement(Guid condiId);
        double RecupererPrixRevient(Guid produitId);
        double RecupererPrixRevientPourVrac(Guid produitId, Guid depotId, Guid societeId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId);
    }
}
