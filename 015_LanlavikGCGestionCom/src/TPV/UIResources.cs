// GC's own code, written from its caller (the till's "other actions" module, which reads its texts through UIResources
// inside Lanlavik.GC.GestionCom.TPV, where the namespace Lanlavik.GC.GestionCom.UIResources that another file opens would
// otherwise be found first): the till's texts by resource key, formatted with their values, from the application's resources.
namespace Lanlavik.GC.GestionCom.TPV
{
    public static class UIResources
    {
        /// <summary>The text of this key, formatted with these values.</summary>
        public static string GetString(string key, params object[] args)
        {
            return ApplicationResources.Instance.GetString(key, args);
        }
    }
}
