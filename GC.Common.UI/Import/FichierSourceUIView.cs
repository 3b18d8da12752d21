// GC's own view (Lanlavik GC client), written from the import wizards of part 015: the source file of an import,
// its path.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Import
{
    public class FichierSourceUIView : EntityViewBase<FichierSourceUI>
    {
        public static readonly EntityInstanceProperty<FichierSourceUI, FichierSourceUIView> FichierSourceUIViewInstance = new EntityInstanceProperty<FichierSourceUI, FichierSourceUIView>();
        public static readonly EntityValueProperty<FichierSourceUI, FichierSourceUIView, string> NameProperty = new EntityValueProperty<FichierSourceUI, FichierSourceUIView, string>("Name");

        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
    }
}
