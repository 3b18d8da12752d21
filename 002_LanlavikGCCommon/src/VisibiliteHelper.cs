// Missing from the first commit, written from its caller (part 014 ActionCommercialeService) and the screens that hold an
// entity's visibility as a yes/no/unset value: the visibility an entity is stored and filtered with; an unset one is visible,
// as entities are by default in the lists (VisibleDansLesListes).
namespace Lanlavik.GC.Common
{
    public static partial class VisibiliteHelper
    {
        public static bool ConversionVisibilite(bool? visibilite)
        {
            return visibilite ?? true;
        }
    }
}
