// Missing from the first commit, written from its caller (part 015's campaign entry, SaisieCampagneCommunicationModule, which
// asks for the campaign's summary to be confirmed before it is sent): the proxy of GC.GestionCom.UI's
// RecapitulatifCampagneCommunicationForm, opened on the campaign (handed to the form as its parameter), modal, with the OK
// and Cancel buttons.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class RecapitulatifCampagneCommunicationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.RecapitulatifCampagneCommunicationForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the summary of this campaign and gives its result (OK to send it).</summary>
        public DialogResult ShowDialog(CampagneCommunicationUI campagne)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { campagne });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { DialogHostButton.OkCancel }));
        }
    }
}
