// Missing from the first commit, written from its caller (part 015's miscellaneous movements entry, which opens the cellar
// intervention a movement comes from, modal, on its id): the proxy of the cellar's intervention entry window. It names the
// window by its type name; that window is in none of these parts, so opening it refuses with the framework's "form not
// available".
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SaisieInterventionFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SaisieInterventionForm, GC.Cuverie.UI"; }
        }

        /// <summary>Opens the intervention's window modal, on the intervention's id.</summary>
        public DialogResult ShowModal(Guid interventionId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { interventionId }));
        }
    }
}
