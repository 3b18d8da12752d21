// Missing from the first commit, written from its callers (the till ticket, which opens the quick catalogue through the
// application's one proxy): its Instance and its modal opening on the catalogue's parameter.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class CatalogueRapideFormProxy
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static CatalogueRapideFormProxy Instance
        {
            get { return UIFormProxy<CatalogueRapideFormProxy>.Instance; }
        }

        /// <summary>Opens the quick catalogue modal on its parameter; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new CatalogueRapideForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }
    }
}
