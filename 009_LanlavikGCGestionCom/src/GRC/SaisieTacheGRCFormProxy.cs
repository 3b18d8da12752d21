// Missing from the first commit, written from its callers (part 015's GRC dashboards, the third parties' work lists and the
// GRC interop): the proxy of GC.GestionCom.UI's SaisieTacheGRCForm, the entry of a task opened on a GRC context
// (ConteneurDonneesGRC, handed to the form as its parameter), modal, with the buttons asked for.
using System;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieTacheGRCFormProxy : UIFormProxyBase
    {
        private static readonly SaisieTacheGRCFormProxy _instance = new SaisieTacheGRCFormProxy();

        public static SaisieTacheGRCFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieTacheGRCForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the entry on this context with the OK and Cancel buttons and gives its result.</summary>
        public DialogResult ShowDialog(ConteneurDonneesGRC conteneurDonnees)
        {
            return ShowDialog(conteneurDonnees, DialogHostButton.OkCancel);
        }

        /// <summary>Opens the entry on this context with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(ConteneurDonneesGRC conteneurDonnees, DialogHostButton boutons)
        {
            var form = CreerForm();
            form.GetType().GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { conteneurDonnees });
            return GetSpecificDialogResult(form.GetType().GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }

        private object CreerForm()
        {
            var form = CreateFormInstance();
            return form;
        }
    }
}
