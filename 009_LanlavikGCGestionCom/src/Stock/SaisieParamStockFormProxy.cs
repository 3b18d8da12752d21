// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the stock
// settings window (SaisieParamStockForm), found by its name; the simplified stock print opens it for its print settings.
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieParamStockFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly SaisieParamStockFormProxy _instance = new SaisieParamStockFormProxy();

        public static SaisieParamStockFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieParamStockForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the stock settings from the print menu; the print settings chosen, or null when cancelled.</summary>
        public ParamEditionSimpl OuvrirDepuisEditions()
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType);
            return (ParamEditionSimpl)formType.GetMethod("OuvrirDepuisEditions", Type.EmptyTypes).Invoke(form, null);
        }
    }
}
