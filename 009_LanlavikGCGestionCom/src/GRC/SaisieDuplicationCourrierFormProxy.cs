// Missing from the first commit, written from its callers (part 015's mailing entry, which opens the form, and the form's module,
// which closes it from its Valider/Annuler commands): the proxy of GC.GestionCom.UI's SaisieDuplicationCourrierForm (the copy of a mailing letter under a new name), opened
// modal on its parameter and closed through ParamFormProxyBase.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieDuplicationCourrierFormProxy : ParamFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing.SaisieDuplicationCourrierForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialog(ParamDuplicationCourrierUI parametre)
        {
            return OuvrirAvecParametre(parametre);
        }
    }
}
