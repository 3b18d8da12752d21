// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its callers (KarnottUIRules, part 015's
// connector screens): the proxy of part 015's product correspondence window, found by its name when it is opened; the
// parameter is handed to the window (its PrepareParamChanged) before it shows.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieListeCorrespondanceExterneProduitConnecteurFormProxy : UIFormProxyBase
    {
        private static readonly SaisieListeCorrespondanceExterneProduitConnecteurFormProxy _instance = new SaisieListeCorrespondanceExterneProduitConnecteurFormProxy();

        public static SaisieListeCorrespondanceExterneProduitConnecteurFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteurForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the window on the connector and filter of the parameter; the window adds its sending reports to it.</summary>
        public DialogResult ShowDialog(CorrespondanceProduitConnecteurParam param)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { param }));
        }
    }
}
