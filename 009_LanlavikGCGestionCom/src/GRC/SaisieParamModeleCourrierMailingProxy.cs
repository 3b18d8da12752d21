// Missing from the first commit, written from its caller (part 015's mailing letters' entry, which asks for the name and word
// processor of a new letter model): the proxy of GC.GestionCom.UI's SaisieParamModeleCourrierMailing, opened on the model's
// settings (a ParamDocumentCourrierMailingUI handed to the form as its parameter, which the form edits), modal, with the OK
// and Cancel buttons.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieParamModeleCourrierMailingProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing.SaisieParamModeleCourrierMailing, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the model's settings and gives the result (OK once they are confirmed).</summary>
        public DialogResult ShowDialog(ParamDocumentCourrierMailingUI paramModele)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { paramModele });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { DialogHostButton.OkCancel }));
        }
    }
}
