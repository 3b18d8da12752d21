// Missing from the first commit, written from its callers (the till ticket's payment): the proxy of SaisieReglementTPVForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieReglementTPVFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieReglementTPVFormProxy Instance
        {
            get { return UIFormProxy<SaisieReglementTPVFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieReglementTPVForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieReglementTPVForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }
    }
}
