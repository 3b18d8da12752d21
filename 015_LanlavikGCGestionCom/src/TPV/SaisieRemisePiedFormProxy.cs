// Missing from the first commit, written from its callers (the till ticket's footer discount): the proxy of SaisieRemisePiedForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieRemisePiedFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieRemisePiedFormProxy Instance
        {
            get { return UIFormProxy<SaisieRemisePiedFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieRemisePiedForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieRemisePiedForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }
    }
}
