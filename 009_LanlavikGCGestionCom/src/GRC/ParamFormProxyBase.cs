// Missing from the first commit, written from the callers of the mailing popups' proxies (part 015's mailing entry, which
// opens each popup on its parameter, and the popups' modules, which close them from their Valider/Annuler commands): the
// base of a proxy that opens its form modal on a parameter (the form shows its own buttons) and closes, validated or not,
// the form it opened.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public abstract class ParamFormProxyBase : UIFormProxyBase
    {
        /// <summary>Hands the form its parameter, opens it modal and gives its result (Ok once validated).</summary>
        protected DialogResult OuvrirAvecParametre(object parametre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { parametre });
                return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { DialogHostButton.None }));
            }
            finally
            {
                FormInstance = null;
            }
        }

        /// <summary>Closes the form it opened, validated (Ok) or not (Cancel).</summary>
        public void FermerFenetre(bool valide)
        {
            var form = FormInstance;
            if (form == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not open.");
            }
            form.GetType().GetMethod("FermerFenetre", new[] { typeof(bool) }).Invoke(form, new object[] { valide });
        }
    }
}
