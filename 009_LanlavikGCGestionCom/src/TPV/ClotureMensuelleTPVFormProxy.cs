// Missing from the first commit, written from its callers (part 015's till monthly closing): the proxy of the monthly
// closing window, found by its name when it is opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The till's monthly closing window; its module closes it once the closing is done or cancelled.</summary>
    public partial class ClotureMensuelleTPVFormProxy : UIFormProxyBase
    {
        /// <summary>Opens the window modally with its parameter (the date the till opens on) and these buttons, and
        /// keeps it while it is shown, so that its module can close it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                return (DialogResult)formType.GetMethod("ShowDialog", new[] { typeof(object), typeof(DialogHostButton) }).Invoke(form, new[] { param, buttons });
            }
            finally
            {
                FormInstance = null;
            }
        }

        /// <summary>Closes the open window (the window's own FermerModale); none open, nothing to do.</summary>
        public void FermerModale()
        {
            var form = FormInstance;
            if (form != null)
            {
                form.GetType().GetMethod("FermerModale").Invoke(form, null);
            }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.ClotureMensuelleTPVForm, GC.GestionCom.UI"; }
        }
    }
}
