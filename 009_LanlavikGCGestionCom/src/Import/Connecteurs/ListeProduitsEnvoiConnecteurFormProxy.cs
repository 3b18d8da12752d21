// Missing from the first commit, written from its caller (part 015's connector sending summary): the proxy of
// GC.GestionCom.UI's window listing the products to send that have no external code, opened modal on them; its
// answer (Yes/No) says whether they are sent.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class ListeProduitsEnvoiConnecteurFormProxy : UIFormProxyBase
    {
        public static ListeProduitsEnvoiConnecteurFormProxy Instance
        {
            get { return UIFormProxy<ListeProduitsEnvoiConnecteurFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Connecteurs.ListeProduitsEnvoiConnecteurForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialog(List<ProduitBase> produits)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object), typeof(DialogHostButton) }).Invoke(form, new object[] { produits, DialogHostButton.YesNo }));
            }
            finally
            {
                FormInstance = null;
            }
        }
    }
}
