namespace Lanlavik.GC.GestionCom.Tiers
{
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers;

    /// <summary>
    /// Module de filtre de liste de familles de tiers
    /// </summary>
    public class FamilleTiersListeFiltreModule : FiltreListeModule<FamilleTiersListeFiltre, FamilleTiersListeFiltreView>
    {
    }
}
