// Missing from the first commit, written from its callers (part 015's SaisieRecolteModule and ImportRecolteCuverieForm):
// the proxy of GC.GestionCom.UI's ImportRecolteCuverieForm (the harvest taken from the cellar), opened modal on the list
// of the cellar's stock by family with the buttons asked for; while it is open, ValiderImport confirms it.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImportRecolteCuverieFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ImportRecolteCuverieForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the form modal on the cellar's stock by family; the button used.</summary>
        public DialogResult ShowDialog(object listeFamille, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new[] { listeFamille });
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
            }
            finally
            {
                FormInstance = null;
            }
        }

        /// <summary>Confirms the import of the form that is open (nothing when none is).</summary>
        public void ValiderImport()
        {
            var form = FormInstance;
            if (form != null)
            {
                form.GetType().GetMethod("ValiderImport", Type.EmptyTypes).Invoke(form, null);
            }
        }
    }
}
