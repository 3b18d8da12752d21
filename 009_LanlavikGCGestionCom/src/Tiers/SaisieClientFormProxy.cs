// Missing from the first commit, written from its caller (part 015's ListeClientLookupModule): the client entry form
// opened modal on a new client, giving the dialog's result.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieClientFormProxy
    {
        /// <summary>Opens the form modal on this client and gives the result.</summary>
        public DialogResult ShowDialog(Client client)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { client }));
        }
    }
}
