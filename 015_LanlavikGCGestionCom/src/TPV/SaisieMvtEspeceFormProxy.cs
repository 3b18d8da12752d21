// Missing from the first commit, written from its callers (the "other actions" screen and the cash-movement form itself): the proxy of SaisieMvtEspeceForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieMvtEspeceFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieMvtEspeceFormProxy Instance
        {
            get { return UIFormProxy<SaisieMvtEspeceFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieMvtEspeceForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieMvtEspeceForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }

        /// <summary>Closes the form it opened (the form's own FermerModale); none open, nothing to do.</summary>
        public void FermerModale()
        {
            var form = GetInstance() as SaisieMvtEspeceForm;
            if (form != null)
            {
                form.FermerModale();
            }
        }
    }
}
