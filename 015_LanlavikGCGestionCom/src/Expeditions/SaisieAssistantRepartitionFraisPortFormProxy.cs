// Missing from the first commit, written from its caller (the shipment entry's carriage-cost wizard): the proxy of SaisieAssistantRepartitionFraisPortForm, opened modal on its parameter with the buttons asked (the wizard gives its own result when it finishes).
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieAssistantRepartitionFraisPortFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieAssistantRepartitionFraisPortForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieAssistantRepartitionFraisPortForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
