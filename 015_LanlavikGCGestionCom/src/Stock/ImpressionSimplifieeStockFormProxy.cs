// Missing from the first commit, written from its callers (the stock-state interop of the native side, which opens the
// simplified stock print on the parameters it sends, and refuses a second one while the first is shown): the proxy of
// ImpressionSimplifieeStockForm; it keeps the form it opened so that HasInstance/GetInstance show it.
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImpressionSimplifieeStockFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(ImpressionSimplifieeStockForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the print modally on the parameters sent by the native side.</summary>
        public DialogResult ShowModalAvecParam(EtatStocksParam param)
        {
            var form = new ImpressionSimplifieeStockForm();
            FormInstance = form;
            return form.ShowModalAvecParam(param);
        }
    }
}
