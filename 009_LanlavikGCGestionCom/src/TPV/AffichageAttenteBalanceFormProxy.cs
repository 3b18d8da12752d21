// Missing from the first commit, written from its callers (part 015's till ticket and the scale's waiting window): the
// proxy of the window that waits for the scale's weight, found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The window that waits for the scale's weight (its argument: a ParamAttenteBalanceUI).</summary>
    public partial class AffichageAttenteBalanceFormProxy : UIFormProxyBase
    {
        /// <summary>Opens the window modally (the window's own AffichageAttente) and gives how it was closed.</summary>
        public DialogResult AffichageAttente(object parametrageEcran)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            try
            {
                return (DialogResult)formType.GetMethod("AffichageAttente").Invoke(form, new[] { parametrageEcran });
            }
            finally
            {
                FormInstance = null;
            }
        }

        /// <summary>Closes the open window with the user's answer (the window's own FermerModale); none open, nothing to do.</summary>
        public void FermerModale(DialogResult boutonAction)
        {
            var form = FormInstance;
            if (form != null)
            {
                form.GetType().GetMethod("FermerModale").Invoke(form, new object[] { boutonAction });
            }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.AffichageAttenteBalanceForm, GC.GestionCom.UI"; }
        }
    }
}
