// Missing from the first commit, written from its callers (the stock consultation of part 015, which opens its settings
// window on a copy of its settings): the proxy of that window of GC.GestionCom.UI, found by its name; the window's own
// ShowModalAvecParametrage shows it and hands back the settings edited when the user confirms.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockParamFormProxy : UIFormProxyBase
    {
        private static readonly ConsultStockParamFormProxy _instance = new ConsultStockParamFormProxy();

        public static ConsultStockParamFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ConsultStockParamForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the settings window on these settings; gives the settings edited when confirmed, else null.</summary>
        public DialogResult ShowModalAvecParametrage(ConsultStockParam parametrageAAfficher, out ConsultStockParam parametrageModifie)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            var arguments = new object[] { parametrageAAfficher, null };
            var resultat = (DialogResult)formType.GetMethod("ShowModalAvecParametrage").Invoke(form, arguments);
            parametrageModifie = (ConsultStockParam)arguments[1];
            return resultat;
        }
    }
}
