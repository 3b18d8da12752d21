// Missing from the first commit, written from its caller (the shipment entry's automatic palletisation): the proxy of SaisiePalettisationAutoForm, opened modal on its parameter with the buttons asked (the form has its own OK and Cancel).
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisiePalettisationAutoFormProxy : UIFormProxyBase
    {
        private static readonly SaisiePalettisationAutoFormProxy _instance = new SaisiePalettisationAutoFormProxy();

        public static SaisiePalettisationAutoFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisiePalettisationAutoForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisiePalettisationAutoForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
