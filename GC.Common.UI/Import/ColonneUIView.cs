// GC's own view (Lanlavik GC client), written from the import wizards of part 015: a destination column and the
// source column chosen for it through the column lookup (ColonneUILookupModule, keyed by its
// MappingColonneFichierSourceProperty).
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Import.Lookup
{
    public class ColonneUIView : EntityViewBase<ColonneUI>
    {
        public static readonly EntityInstanceProperty<ColonneUI, ColonneUIView> ColonneUIViewInstance = new EntityInstanceProperty<ColonneUI, ColonneUIView>();
        public static readonly EntityValueProperty<ColonneUI, ColonneUIView, string> NameProperty = new EntityValueProperty<ColonneUI, ColonneUIView, string>("Name");
        public static readonly EntityValueProperty<ColonneUI, ColonneUIView, string> MappingColonneFichierSourceProperty = new EntityValueProperty<ColonneUI, ColonneUIView, string>("MappingColonneFichierSource");

        public string Name
        {
            get { return GetValue(NameProperty); }
        }

        public string MappingColonneFichierSource
        {
            get { return GetValue(MappingColonneFichierSourceProperty); }
            set { SetValue(MappingColonneFichierSourceProperty, value); }
        }
    }
}
