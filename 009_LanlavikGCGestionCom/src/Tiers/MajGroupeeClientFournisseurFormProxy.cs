// Missing from the first commit, written from its callers (part 015's customer and supplier works modules): the proxy of
// GC.GestionCom.UI's MajGroupeeClientFournisseurForm, the grouped update opened on the third parties chosen (a
// ParamMajGroupeeClientFournisseur handed to the form as its parameter), modal, with the OK and Cancel buttons.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class MajGroupeeClientFournisseurFormProxy : UIFormProxyBase
    {
        private static readonly MajGroupeeClientFournisseurFormProxy _instance = new MajGroupeeClientFournisseurFormProxy();

        public static MajGroupeeClientFournisseurFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.MajGroupeeClientFournisseurForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the grouped update on these third parties and gives its result.</summary>
        public DialogResult ShowDialog(ParamMajGroupeeClientFournisseur param)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { param });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { DialogHostButton.OkCancel }));
        }
    }
}
