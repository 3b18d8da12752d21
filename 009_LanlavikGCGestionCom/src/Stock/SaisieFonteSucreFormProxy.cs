// Missing from the first commit, written from its caller (part 015's sugar melt entry, which opens a melt of its
// navigation list modal by its id): the proxy of that window of GC.GestionCom.UI, found by its name; the window loads
// the melt it is handed (its ParamChanged handler).
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieFonteSucreFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieFonteSucreForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the melt's window modal, on the melt's id.</summary>
        public DialogResult ShowModal(Guid fonteSucreId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { fonteSucreId }));
        }
    }
}
