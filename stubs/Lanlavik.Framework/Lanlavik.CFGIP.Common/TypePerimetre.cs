// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.Common.TypePerimetre): the kinds of code perimeter
// (CFGIP.VuePerimetre.TypePerimetreId) that the Tiers DALs filter the directory's client and supplier codes on.
namespace Lanlavik.CFGIP.Common
{
    public enum TypePerimetre
    {
        /// <summary>Clients' codes: ClientDAL.VerificationsEtPublipostage filters the same VueClient query on TypePerimetreId 2.</summary>
        Tiers = 2,

        /// <summary>Suppliers' codes: FournisseurDAL.ModificationEtSuppression filters the same VueFournisseur query on TypePerimetreId 2.</summary>
        Fournisseur = 2,
    }
}
