// Missing from the first commit, written from its caller (the bottling entry, which has the user tick the packagings a
// run is bottled in, modal, and reads back which were ticked): the proxy of SaisieMisesBtCondiForm.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtCondiFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieMisesBtCondiForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the packaging choice modal on the call's lists; on Ok the form rewrites condiExistant.</summary>
        public DialogResult ShowDialog(AppelChoixCondi appelChoixCondi)
        {
            var form = new SaisieMisesBtCondiForm();
            FormInstance = form;
            return form.ShowDialog(appelChoixCondi);
        }
    }
}
