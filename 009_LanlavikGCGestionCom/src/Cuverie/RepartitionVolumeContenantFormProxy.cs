// Missing from the first commit, written from its caller (part 015's bottling entry, which has the user spread a run's volume over its containers when the rules cannot): the proxy of the cellar's volume spreading over containers window. It names the window by its
// type name; that window is in none of these parts, so opening it refuses with the framework's "form not available".
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class RepartitionVolumeContenantFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.RepartitionVolumeContenantForm, GC.Cuverie.UI"; }
        }

        /// <summary>The proxy shared by its callers.</summary>
        public static RepartitionVolumeContenantFormProxy Instance
        {
            get { return UIFormProxy<RepartitionVolumeContenantFormProxy>.Instance; }
        }

        /// <summary>Opens the window modal on its parameter and gives how it was closed.</summary>
        public DialogResult ShowDialog(RepartitionVolumeContenants parametre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { parametre }));
        }
    }
}
