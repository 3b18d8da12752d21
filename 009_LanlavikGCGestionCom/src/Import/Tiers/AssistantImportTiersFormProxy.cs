// Missing from the first commit, written from its callers (part 015's standard-import interops,
// ImportStandardInteropUIManager and RecupStandardClientInteropUIManager): the proxy of GC.GestionCom.UI's
// customer/supplier import wizard, opened modal on the kind of third party to import (the form takes it as its
// parameter).
using System;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    public class AssistantImportTiersFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiersForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the wizard modal on this kind of third party and gives the result.</summary>
        public DialogResult ShowDialog(TypeTiersEnum typeTiers)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { typeTiers }));
            }
            finally
            {
                FormInstance = null;
            }
        }
    }
}
