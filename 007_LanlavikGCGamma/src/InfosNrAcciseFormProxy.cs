// Missing from the first commit, written from its callers (part 015's customer/supplier excise view and fiscal
// representatives, which open it on an excise number once the number has passed its check): the proxy of the customs
// screen that shows what is known of an excise number. That screen is in no file of these sources: opening it is
// refused (the form is not available).
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.Gamma
{
    public class InfosNrAcciseFormProxy : UIFormProxyBase
    {
        private static readonly InfosNrAcciseFormProxy _instance = new InfosNrAcciseFormProxy();

        public static InfosNrAcciseFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Gamma.InfosNrAcciseForm, GC.Gamma.UI"; }
        }

        /// <summary>Opens the screen modal on the excise number.</summary>
        public DialogResult ShowModal(string nrAccise)
        {
            return GetSpecificDialogResult(ShowDialog(nrAccise));
        }
    }
}
