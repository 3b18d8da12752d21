// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (ActivationModuleDataProvider):
// the proxy of the window where the champagne products are distributed into the champagne families after the cellar register
// is activated, found by its name when it is opened, the parameter handed to it before it shows. No file holds that window:
// its name below is chosen, and opening it says the window is not available.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRepartitionProduitProxy : UIFormProxyBase
    {
        private static readonly SaisieRepartitionProduitProxy _instance = new SaisieRepartitionProduitProxy();

        public static SaisieRepartitionProduitProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieRepartitionProduitForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialog(RepartitionProduitParams param)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { param }));
        }
    }
}
