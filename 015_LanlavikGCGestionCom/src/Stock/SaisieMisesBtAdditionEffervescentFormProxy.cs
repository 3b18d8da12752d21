// Missing from the first commit, written from its callers (the bottling entry, which opens the sparkling-wine addition
// on its run and reads the dialog's answer): the proxy of SaisieMisesBtAdditionEffervescentForm, a modal.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtAdditionEffervescentFormProxy : UIFormProxyBase
    {
        private static readonly SaisieMisesBtAdditionEffervescentFormProxy _instance = new SaisieMisesBtAdditionEffervescentFormProxy();

        public static SaisieMisesBtAdditionEffervescentFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieMisesBtAdditionEffervescentForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the addition on the parameter given (the run's addition) and gives the dialog's answer.</summary>
        public DialogResult ShowDialog(object paramAddition)
        {
            return GetSpecificDialogResult(base.ShowDialog(paramAddition));
        }
    }
}
