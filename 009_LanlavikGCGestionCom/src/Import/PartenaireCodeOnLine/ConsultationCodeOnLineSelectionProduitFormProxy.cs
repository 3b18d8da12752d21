// Missing from the first commit, written from its caller (part 015's CodeOnLineSelectionProduitsView): the proxy of
// the window that shows the products a CodeOnLine selection sends; the form is found by its name.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public class ConsultationCodeOnLineSelectionProduitFormProxy : UIFormProxyBase
    {
        public static readonly ConsultationCodeOnLineSelectionProduitFormProxy Instance = new ConsultationCodeOnLineSelectionProduitFormProxy();

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ConsultationCodeOnLineSelectionProduitForm, GC.GestionCom.UI"; }
        }
    }
}
