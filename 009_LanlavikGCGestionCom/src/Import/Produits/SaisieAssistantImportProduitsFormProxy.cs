// Missing from the first commit, written from its caller (part 015's standard-import interop,
// ImportStandardInteropUIManager): the proxy of GC.GestionCom.UI's product import wizard, opened modal to configure
// the file only or to import it; the wizard fills the return information it is given. The wizard has its own
// buttons (next, finish, cancel), so the dialog host adds none.
using System;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Import.Produits
{
    public class SaisieAssistantImportProduitsFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduitsForm, GC.GestionCom.UI"; }
        }

        public void OuvrirAssistant(bool configurerSeulement, InfosRetourImport infosRetour)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                formType.GetMethod("OuvrirAssistant", new[] { typeof(bool), typeof(InfosRetourImport), typeof(DialogHostButton) })
                    .Invoke(form, new object[] { configurerSeulement, infosRetour, DialogHostButton.None });
            }
            finally
            {
                FormInstance = null;
            }
        }
    }
}
