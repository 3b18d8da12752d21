// Missing from the first commit, written from its caller (part 015's customer/supplier import wizard, which opens an
// imported customer's or supplier's record on its settings to mend it): the record forms' proxies, one instance each,
// opened modal on a record's settings, giving the dialog's result.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieClientFormProxy
    {
        public static SaisieClientFormProxy Instance
        {
            get { return UIFormProxy<SaisieClientFormProxy>.Instance; }
        }

        /// <summary>Opens the form modal on these settings (a ParamClientFournisseurUI of the screens) and gives the result.</summary>
        public DialogResult ShowDialog(object param)
        {
            return SaisieClientFournisseurFormProxyHelper.ShowDialog(this, FormTypeName, param, f => FormInstance = f);
        }
    }

    public partial class SaisieFournisseurFormProxy
    {
        public static SaisieFournisseurFormProxy Instance
        {
            get { return UIFormProxy<SaisieFournisseurFormProxy>.Instance; }
        }

        /// <summary>Opens the form modal on these settings (a ParamClientFournisseurUI of the screens) and gives the result.</summary>
        public DialogResult ShowDialog(object param)
        {
            return SaisieClientFournisseurFormProxyHelper.ShowDialog(this, FormTypeName, param, f => FormInstance = f);
        }
    }

    internal static class SaisieClientFournisseurFormProxyHelper
    {
        internal static DialogResult ShowDialog(UIFormProxyBase proxy, string formTypeName, object param, Action<object> garderForme)
        {
            var formType = Type.GetType(formTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + formTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType);
            garderForme(form);
            try
            {
                return proxy.GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { param }));
            }
            finally
            {
                garderForme(null);
            }
        }
    }
}
