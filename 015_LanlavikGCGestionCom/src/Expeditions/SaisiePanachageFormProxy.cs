// Missing from the first commit, written from its caller (the shipment entry's mixed parcels): the proxy of SaisiePanachageForm, opened modal on the mixing parameters (ParamsPanachage) with the buttons asked (the form closes itself on Finish or Cancel).
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisiePanachageFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisiePanachageForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisiePanachageForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
