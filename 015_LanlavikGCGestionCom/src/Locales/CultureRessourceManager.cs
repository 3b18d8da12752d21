// GC's own resource class (Lanlavik.GC.GestionCom.Locales.CultureRessourceManager), written from its callers (the till's
// commercial-action lookup, whose XAML reads CultureRessourceManager+UI.ActionCommercialeLblAucun for its "no action"
// button): the labels of the screens, read from the application's resources by the key named after the screen
// (GestionCom.TPV.Lookup.<control>.<label>), as the till's lookups name theirs.
namespace Lanlavik.GC.GestionCom.Locales
{
    public static class CultureRessourceManager
    {
        public static class UI
        {
            public static string ActionCommercialeLblAucun
            {
                get { return ApplicationResources.Instance.GetString("GestionCom.TPV.Lookup.ActionCommercialeLookupControl.Aucun"); }
            }
        }
    }
}
