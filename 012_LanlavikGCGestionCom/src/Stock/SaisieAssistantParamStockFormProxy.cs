// Missing from the first commit, written from its caller (part 015's stock settings screen, which opens the stock
// settings wizard on its settings and copies them back when the wizard ends with Yes): the proxy of the wizard window
// of GC.GestionCom.UI; the form is found by its name when it is opened.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieAssistantParamStockFormProxy : UIFormProxyBase
    {
        public static SaisieAssistantParamStockFormProxy Instance
        {
            get { return UIFormProxy<SaisieAssistantParamStockFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieAssistantParamStockForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the wizard on these settings, which it edits in place; gives how it was closed.</summary>
        public DialogResult ShowModal(ParamStock paramStock)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowModal").Invoke(form, new object[] { paramStock }));
        }
    }
}
