// Missing from the first commit, written from its callers (part 015's Chorus Pro sending module): the proxy of the Chorus
// Pro sending window, found by its name when it is opened; its module closes the window through it once sent.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class SaisieEnvoiChorusProFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusProForm, GC.GestionCom.UI"; }
        }

        /// <summary>Closes the window the proxy opened (the window's own FermerModale).</summary>
        public void FermerModale()
        {
            var form = FormInstance;
            if (form == null)
            {
                return;
            }
            form.GetType().GetMethod("FermerModale").Invoke(form, null);
            FormInstance = null;
        }
    }
}
