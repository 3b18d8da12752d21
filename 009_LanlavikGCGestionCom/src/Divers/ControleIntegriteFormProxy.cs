// Missing from the first commit, written from its callers (part 015: ControleIntegriteModule, which closes the screen,
// and the history purge, which opens it on a company before and after the purge): the proxy of GC.GestionCom.UI's
// integrity-check form, opened modal on its parameter and closed through the form's FermerFenetre.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Divers
{
    public class ControleIntegriteFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Divers.ControleIntegriteForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the form modal, hands it its parameter first, and gives its result.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new[] { param }));
            }
            finally
            {
                FormInstance = null;
            }
        }

        /// <summary>Closes the form the proxy opened, if it is still open.</summary>
        public void FermerFenetre()
        {
            var form = FormInstance;
            if (form != null)
            {
                form.GetType().GetMethod("FermerFenetre", Type.EmptyTypes).Invoke(form, null);
            }
        }
    }
}
