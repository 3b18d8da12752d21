// GC's own view (Lanlavik GC client), written from the import wizards of part 015: the destination columns of an
// import, which the wizards group and map.
using Lanlavik.GC.Common.Import.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Import
{
    public class FichierDestinationUIView : EntityViewBase<FichierDestinationUI>
    {
        public static readonly EntityInstanceProperty<FichierDestinationUI, FichierDestinationUIView> FichierDestinationUIViewInstance = new EntityInstanceProperty<FichierDestinationUI, FichierDestinationUIView>();
        public static readonly EntityListProperty<FichierDestinationUI, FichierDestinationUIView, ColonneUI, ColonneUIView> ListColonneProperty = new EntityListProperty<FichierDestinationUI, FichierDestinationUIView, ColonneUI, ColonneUIView>("ListColonne");

        public ListView<ColonneUIView> ListColonne
        {
            get { return GetValue(ListColonneProperty); }
        }
    }
}
