// Missing from the first commit, written from its caller (the harvest entry, which opens the reserve (VCI) regularisation
// in a dialog on a copy of the current harvest): the proxy of SaisieRegulVCIForm, whose ParamChanged handler takes it.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegulVCIFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieRegulVCIForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the regularisation's dialog on the harvest given.</summary>
        public DialogResult ShowDialog(Recolte recolte)
        {
            return GetSpecificDialogResult(base.ShowDialog(recolte));
        }
    }
}
