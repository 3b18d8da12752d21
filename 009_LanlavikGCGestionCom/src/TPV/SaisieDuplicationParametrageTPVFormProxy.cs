// Missing from the first commit, written from its caller (part 015's till settings, SaisieParamGenCaisseModule): the proxy of
// GC.GestionCom.UI's SaisieDuplicationParametrageTPVForm (copying a site's till settings to other sites), opened modal on
// the site whose settings are copied.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieDuplicationParametrageTPVFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieDuplicationParametrageTPVForm, GC.GestionCom.UI"; }
        }

        /// <summary>Hands the form the site, opens it modal and gives its result.</summary>
        public DialogResult ShowDialog(Guid siteId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { siteId });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", Type.EmptyTypes).Invoke(form, null));
        }
    }
}
