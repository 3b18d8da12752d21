// Missing from the first commit, written from its caller (the bottling view, which shows the bottling/bulk notice with
// an Ok button when the stock settings ask for it): the proxy of MiseBtMsgVracForm.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MiseBtMsgVracFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(MiseBtMsgVracForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the notice modal with these buttons.</summary>
        public DialogResult ShowDialog(DialogHostButton boutons)
        {
            var form = new MiseBtMsgVracForm();
            FormInstance = form;
            return form.ShowDialog(boutons);
        }
    }
}
