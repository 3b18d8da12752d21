// Missing from the first commit, written from its callers (the till ticket's form and module, which open the
// identification through the application's one proxy): its Instance and its modal opening on the identification's parameter.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieIdentificationTPVFormProxy
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieIdentificationTPVFormProxy Instance
        {
            get { return UIFormProxy<SaisieIdentificationTPVFormProxy>.Instance; }
        }

        /// <summary>Opens the identification modal on its parameter; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieIdentificationTPVForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }

        /// <summary>Opens the identification modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieIdentificationTPVForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
