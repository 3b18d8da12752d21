// Missing from the first commit, written from its caller (part 015's cellar register, whose Demarquer command opens the
// unmarking of exported register files modal, then reloads the register): the proxy of that window of GC.GestionCom.UI
// (SaisieRegCaveDemarqueForm), found by its name.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegCaveDemarqueFormProxy : UIFormProxyBase
    {
        private static readonly SaisieRegCaveDemarqueFormProxy _instance = new SaisieRegCaveDemarqueFormProxy();

        public static SaisieRegCaveDemarqueFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarqueForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the unmarking window modal and gives its result.</summary>
        public DialogResult ShowModal()
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", Type.EmptyTypes).Invoke(form, null));
        }
    }
}
