// Missing from the first commit, written from its callers (CommunTiersModule and SaisieContactTiersModule, which open the
// entry of a third party's or a contact's e-mail addresses and read its answer): the proxy of SaisieEmailsContactForm, opened modal on
// its addresses (a list of EmailUI), with the buttons the caller asks for; it keeps the form it opened so that HasInstance/GetInstance show it.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieEmailsContactFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieEmailsContactForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the entry modal on its list.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieEmailsContactForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }

        /// <summary>Opens the entry modal on its list, with these buttons.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieEmailsContactForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
