// Missing from the first commit, written from its callers (the "other actions" screen's global quantity update): the proxy of MiseAjourTarifQtGlobaleForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class MiseAjourTarifQtGlobaleFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static MiseAjourTarifQtGlobaleFormProxy Instance
        {
            get { return UIFormProxy<MiseAjourTarifQtGlobaleFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(MiseAjourTarifQtGlobaleForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new MiseAjourTarifQtGlobaleForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
