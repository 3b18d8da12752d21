// Missing from the first commit, written from its caller (part 015's bottling entry, which asks, modal, whether the cellar interventions linked to a run are deleted with it): the proxy of the cellar's linked-interventions deletion window. It names the window by its
// type name; that window is in none of these parts, so opening it refuses with the framework's "form not available".
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SuppressionInterventionsFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SuppressionInterventionsForm, GC.Cuverie.UI"; }
        }

        /// <summary>Opens the window modal on its parameter and gives how it was closed.</summary>
        public DialogResult ShowModal(List<Intervention> parametre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { parametre }));
        }
    }
}
