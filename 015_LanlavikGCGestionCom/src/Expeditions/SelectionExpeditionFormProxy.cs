// Missing from the first commit, written from its caller (the shipment entry, which opens the selection of the documents to
// ship): the proxy of SelectionExpeditionForm, opened modal on its parameter with Yes (the documents chosen come back in the
// parameter) and Cancel.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SelectionExpeditionFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SelectionExpeditionForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the selection modal; Yes gives the documents chosen back in the parameter.</summary>
        public DialogResult ShowDialog(ParamSelectionExpedition param)
        {
            var form = new SelectionExpeditionForm();
            FormInstance = form;
            return form.ShowDialog(param, DialogHostButton.YesNoCancel);
        }
    }
}
