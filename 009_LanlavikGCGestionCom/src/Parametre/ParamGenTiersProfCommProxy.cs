// Missing from the first commit, written from its caller (part 015's ProfilsCommerciauxLookupModule): the proxy of
// GC.GestionCom.UI's ParamGenTiersProfComm (the commercial profiles), opened modal on a new code and label with the
// buttons asked for; the id of the profile saved comes back in the code and label.
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class ParamGenTiersProfCommProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.ParamGenTiersProfComm, GC.GestionCom.UI"; }
        }

        /// <summary>Hands the form the code and label, opens it modal with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(CodeLibelle codeLibelle, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { codeLibelle });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
