// Missing from the first commit, written from its caller (part 015's inventory module, which opens the product of an
// inventory line): the cellar product window opened modal on the product's id, through the form's ShowModal.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class SaisieMatiereSecheFormProxy
    {
        /// <summary>Opens the product's window modal, on the product's id.</summary>
        public DialogResult ShowModal(Guid produitId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowModal", new[] { typeof(Guid) }).Invoke(form, new object[] { produitId }));
        }
    }
}
