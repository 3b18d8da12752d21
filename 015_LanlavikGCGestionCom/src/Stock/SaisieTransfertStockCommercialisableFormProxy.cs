// Missing from the first commit, written from its callers (the inventory entry, which before it starts an inventory on
// bulk stock asks for the transfer of the saleable stock at the inventory date): the proxy of
// SaisieTransfertStockCommercialisableForm. It names the form by its type name, as the form's code-behind is not in the
// build yet: while it is not, opening it refuses with the framework's "form not available".
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieTransfertStockCommercialisableFormProxy : UIFormProxyBase
    {
        private static readonly SaisieTransfertStockCommercialisableFormProxy _instance = new SaisieTransfertStockCommercialisableFormProxy();

        public static SaisieTransfertStockCommercialisableFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisableForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the transfer modal at the date given and gives its result.</summary>
        public DialogResult ShowDialog(DateTime? dt)
        {
            return GetSpecificDialogResult(base.ShowDialog(dt));
        }
    }
}
