// Missing from the first commit, written from its caller (the document interop manager, which opens the shipment entry on documents or on a document with its tab): the proxy of SaisieExpeditionForm, shown on its parameter (the documents' ids, or ArgumentsOuvertureFenetreExpedition); the proxy keeps the form, so that HasInstance/GetInstance tell whether it is open.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieExpeditionForm).AssemblyQualifiedName; }
        }

        /// <summary>Shows the shipment entry on its parameter; a form already open only takes the parameter.</summary>
        public void Show(object param)
        {
            var form = GetInstance() as SaisieExpeditionForm;
            if (form == null || System.Windows.Window.GetWindow(form) == null)
            {
                form = new SaisieExpeditionForm();
                FormInstance = form;
            }
            form.Show(param);
        }
    }
}
