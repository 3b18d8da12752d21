// Missing from the first commit, written from its callers (part 015's sugar melt, disgorging and chaptalisation
// entries, which show an entry made in another application read-only in its consultation panel): whether the
// application an entry was made in is the one of the screen (the enum is a set of flags: they share one).
namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        public static bool EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(ERPApplicationEnum appliOrigineSaisie, ERPApplicationEnum appliSaisieCourante)
        {
            return appliOrigineSaisie == appliSaisieCourante || (appliOrigineSaisie & appliSaisieCourante) != ERPApplicationEnum.None;
        }
    }
}
