// Missing from the first commit, written from its callers (part 015's customer/supplier record, work lists and contacts):
// the proxy of GC.GestionCom.UI's SaisieCourrierMailingForm, the mailing entry: the one open is closed first, then a new
// one is shown (not modal) on what it is opened for (InfosOuvertureCourrierMailingUI, handed to the form as its parameter).
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieCourrierMailingFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailingForm, GC.GestionCom.UI"; }
        }

        /// <summary>Closes the mailing entry this proxy opened, if it is open.</summary>
        public void FermerFenetre()
        {
            var form = FormInstance;
            if (form == null)
            {
                return;
            }
            FormInstance = null;
            var close = form.GetType().GetMethod("Close", Type.EmptyTypes);
            if (close != null)
            {
                close.Invoke(form, null);
            }
        }

        /// <summary>Shows a new mailing entry on what it is opened for.</summary>
        public void Show(InfosOuvertureCourrierMailingUI infosOuverture)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { infosOuverture });
            formType.GetMethod("Show", Type.EmptyTypes).Invoke(form, null);
        }
    }
}
