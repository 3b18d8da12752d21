// Missing from the first commit, written from its caller (part 015's CRM relation filter of the customer/supplier works,
// GRCRelationFiltreView): the proxy of GC.GestionCom.UI's TypesDeContactForm, the choice of contact types opened on a list
// of them (handed to the form as its parameter, which the form's module edits in place), modal, with the buttons asked for.
using System;
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TypesDeContactFormProxy : UIFormProxyBase
    {
        private static readonly TypesDeContactFormProxy _instance = new TypesDeContactFormProxy();

        public static TypesDeContactFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.TypesDeContactForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the choice on these contact types with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(List<TypeDeContact> typesDeContact, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { typesDeContact });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
