// Missing from the first commit, written from its callers (CommunTiersModule and SaisieContactTiersModule, which open the
// entry of a third party's or a contact's phone numbers and read its answer): the proxy of SaisieNumerosContactForm, opened modal on
// its numbers (a list of TelephoneUI), with the buttons the caller asks for; it keeps the form it opened so that HasInstance/GetInstance show it.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieNumerosContactFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieNumerosContactForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the entry modal on its list.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieNumerosContactForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }

        /// <summary>Opens the entry modal on its list, with these buttons.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieNumerosContactForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
