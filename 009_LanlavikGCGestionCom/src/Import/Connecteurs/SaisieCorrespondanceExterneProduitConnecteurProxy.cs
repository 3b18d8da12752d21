// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's article interop
// manager, which opens it from the native side on a stock product): the proxy of part 015's window of one product's
// correspondences with the connector's articles, found by its name when it is opened; the product's id is handed to the
// window (its PrepareParamChanged) before it shows.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieCorrespondanceExterneProduitConnecteurProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondanceExterneProduitConnecteur, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the window modal on the correspondences of this product, and gives its result.</summary>
        public DialogResult ShowDialog(Guid produitId)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { produitId }));
        }
    }
}
