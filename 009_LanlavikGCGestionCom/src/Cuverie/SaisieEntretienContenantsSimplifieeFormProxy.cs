// Missing from the first commit, written from its caller (part 015's bottling entry, which opens the upkeep of the containers a run filled, modal, on their list): the proxy of the cellar's simplified container-upkeep entry window. It names the window by its
// type name; that window is in none of these parts, so opening it refuses with the framework's "form not available".
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    public partial class SaisieEntretienContenantsSimplifieeFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Entretiens.SaisieEntretienContenantsSimplifieeForm, GC.Cuverie.UI"; }
        }

        /// <summary>The proxy shared by its callers.</summary>
        public static SaisieEntretienContenantsSimplifieeFormProxy Instance
        {
            get { return UIFormProxy<SaisieEntretienContenantsSimplifieeFormProxy>.Instance; }
        }

        /// <summary>Opens the window modal on its parameter and gives how it was closed.</summary>
        public DialogResult ShowDialog(ParamSaisieEntretienUI parametre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { parametre }));
        }
    }
}
