// Missing from the first commit, written from its caller (the document interop manager, which opens the choice of a show's
// export country and reads back the country chosen): the proxy of SaisieSalonExportForm, opened modal on its entity
// (SalonExportUI, which the form's module fills) with the buttons asked.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class SaisieSalonExportFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieSalonExportForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its entity, with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieSalonExportForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
