/*
 * Loads sold products and sale periods that match a CritereProduitsVendus filter. Each call
 * returns a list and reports its outcome through an out BusinessResult.
 */
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using Lanlavik.Data;

    public interface IProduitsVendusInteropService
    {
        List<ProduitVendu> ChargerProduitVenduParCritere(CritereProduitsVendus filtre, out BusinessResult br);
        List<PeriodeVente> ChargerPeriodeVenteParCritere(CritereProduitsVendus filtre, out BusinessResult br);
    }
}
