// Missing from the first commit, written from its callers (part 015's customer/supplier record and the GRC interop): the
// proxy of GC.GestionCom.UI's SaisieAutreGRCForm, the entry of an other GRC relation opened on a GRC context
// (ConteneurDonneesGRC, handed to the form as its parameter), modal, with the buttons asked for.
using System;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieAutreGRCFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieAutreGRCForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the entry on this context with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(ConteneurDonneesGRC conteneurDonnees, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { conteneurDonnees });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
