// Missing from the first commit, written from its callers (the "other actions" refund): the proxy of SelectionModeRemboursementForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SelectionModeRemboursementFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SelectionModeRemboursementFormProxy Instance
        {
            get { return UIFormProxy<SelectionModeRemboursementFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SelectionModeRemboursementForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SelectionModeRemboursementForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
