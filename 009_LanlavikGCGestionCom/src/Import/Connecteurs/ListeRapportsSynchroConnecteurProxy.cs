// Missing from the first commit, written from its callers (part 015's product correspondences and sending summary):
// the proxy of GC.GestionCom.UI's synchronisation reports window, opened modal on the reports it lists.
using System;
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class ListeRapportsSynchroConnecteurProxy : UIFormProxyBase
    {
        public static ListeRapportsSynchroConnecteurProxy Instance
        {
            get { return UIFormProxy<ListeRapportsSynchroConnecteurProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.ListeRapportsSynchroConnecteur, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the window on these reports with its OK button.</summary>
        public DialogResult ShowDialog(List<RapportSynchroConnecteur> rapports)
        {
            return ShowDialog(rapports, DialogHostButton.Ok);
        }

        /// <summary>Opens the window on these reports with these buttons, and gives its result.</summary>
        public DialogResult ShowDialog(IEnumerable<RapportSynchroConnecteur> rapports, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                var liste = rapports as List<RapportSynchroConnecteur> ?? new List<RapportSynchroConnecteur>(rapports ?? new RapportSynchroConnecteur[0]);
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object), typeof(DialogHostButton) }).Invoke(form, new object[] { liste, boutons }));
            }
            finally
            {
                FormInstance = null;
            }
        }
    }
}
