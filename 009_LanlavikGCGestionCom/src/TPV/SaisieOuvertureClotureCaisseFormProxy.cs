// Missing from the first commit, written from its callers (part 015's till opening and closing): the proxy of the till
// opening/closing window, which its module and form close through it once the day is opened or closed.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieOuvertureClotureCaisseFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisseForm, GC.GestionCom.UI"; }
        }

        /// <summary>Closes the window the proxy opened (the window's own Close); none open, nothing to do.</summary>
        public void FermerModale()
        {
            var form = FormInstance;
            if (form == null)
            {
                return;
            }
            form.GetType().GetMethod("Close", System.Type.EmptyTypes).Invoke(form, null);
            FormInstance = null;
        }
    }
}
