// Missing from the first commit, written from its callers (the Italian export settings module, which asks for the
// default action of the documents in this dialog and shows it modally): the proxy of ChoixParamDocItalieDocumentActionForm;
// each call while no dialog is open gives a new one.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class ChoixParamDocItalieDocumentActionFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(ChoixParamDocItalieDocumentActionForm).AssemblyQualifiedName; }
        }

        /// <summary>The dialog: the one open, else a new one.</summary>
        public override object GetInstance()
        {
            var form = base.GetInstance() as ChoixParamDocItalieDocumentActionForm;
            if (form == null || !form.IsVisible)
            {
                form = new ChoixParamDocItalieDocumentActionForm();
                FormInstance = form;
            }
            return form;
        }
    }
}
