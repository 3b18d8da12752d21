// Missing from the first commit, written from its caller (part 015's till opening and closing): the proxy of the cash
// count help window, opened modal; the window's own ShowModal gives the amount counted.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieAideCalculCaisseFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisseForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowModal(out decimal montant)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                var arguments = new object[] { 0m };
                var resultat = (DialogResult)formType.GetMethod("ShowModal").Invoke(form, arguments);
                montant = (decimal)arguments[0];
                return resultat;
            }
            finally
            {
                FormInstance = null;
            }
        }
    }
}
