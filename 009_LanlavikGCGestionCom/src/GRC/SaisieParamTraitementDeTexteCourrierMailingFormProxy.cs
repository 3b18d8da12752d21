// Missing from the first commit, written from its callers (part 015's mailing entry, which opens the form, and the form's module,
// which closes it from its Valider/Annuler commands): the proxy of GC.GestionCom.UI's SaisieParamTraitementDeTexteCourrierMailingForm (the choice of the word processor the mailing letters open in), opened
// modal on its parameter (the form shows its own buttons) and closed, validated or not, through the form it opened.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieParamTraitementDeTexteCourrierMailingFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing.SaisieParamTraitementDeTexteCourrierMailingForm, GC.GestionCom.UI"; }
        }

        /// <summary>Hands the form its parameter, opens it modal and gives its result (Ok once validated).</summary>
        public DialogResult ShowDialog(ParamTypeTraitementDeTexteUI parametre)
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType);
            FormInstance = form;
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
