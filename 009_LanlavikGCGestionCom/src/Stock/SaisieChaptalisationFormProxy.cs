// Missing from the first commit, written from its caller (part 015's chaptalisation entry, which opens an entry made in
// another application modal by its id): the proxy of that window of GC.GestionCom.UI, found by its name; the window loads
// the chaptalisation it is handed (its ParamChanged handler).
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieChaptalisationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieChaptalisationForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the chaptalisation's window modal, on the chaptalisation's id.</summary>
        public DialogResult ShowModal(Guid chaptalisationId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { chaptalisationId }));
        }
    }
}
