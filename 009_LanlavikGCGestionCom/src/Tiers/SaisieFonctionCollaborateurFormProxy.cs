// Missing from the first commit, written from its caller (part 015's FonctionCollaborateurLookupModule): the proxy of
// GC.GestionCom.UI's SaisieFonctionCollaborateurForm, opened modal on a role with the buttons asked for.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieFonctionCollaborateurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieFonctionCollaborateurForm, GC.GestionCom.UI"; }
        }

        /// <summary>Hands the form the role, opens it modal with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(FonctionCollaborateur fonctionCollaborateur, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { fonctionCollaborateur });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
