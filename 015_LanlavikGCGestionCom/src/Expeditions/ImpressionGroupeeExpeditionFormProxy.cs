// Missing from the first commit, written from its caller (the shipment entry's grouped print of its papers): the proxy of ImpressionGroupeeExpeditionForm, opened modal on the papers to print (ImpressionGroupeeExpeditionUI, which the form changes in place) with OK and Cancel.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ImpressionGroupeeExpeditionFormProxy : UIFormProxyBase
    {
        private static readonly ImpressionGroupeeExpeditionFormProxy _instance = new ImpressionGroupeeExpeditionFormProxy();

        public static ImpressionGroupeeExpeditionFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(ImpressionGroupeeExpeditionForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with OK and Cancel; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new ImpressionGroupeeExpeditionForm();
            FormInstance = form;
            return form.ShowDialog(param, DialogHostButton.OkCancel);
        }
    }
}
