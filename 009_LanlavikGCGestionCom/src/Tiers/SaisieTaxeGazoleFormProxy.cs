// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's third-party
// interop manager, which opens it from the native carrier record): the proxy of part 015's diesel-tax entry of a carrier,
// found by its name when it is opened; the carrier's id is handed to the window (its PrepareParamChanged) before it shows.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieTaxeGazoleFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazoleForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the entry modal on the diesel tax of this carrier, and gives its result.</summary>
        public DialogResult ShowDialog(Guid transporteurId)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { transporteurId }));
        }
    }
}
