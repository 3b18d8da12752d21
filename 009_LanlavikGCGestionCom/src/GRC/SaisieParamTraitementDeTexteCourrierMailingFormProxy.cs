// Missing from the first commit, written from its callers (part 015's mailing entry, which opens the form, and the form's module,
// which closes it from its Valider/Annuler commands): the proxy of GC.GestionCom.UI's SaisieParamTraitementDeTexteCourrierMailingForm (the choice of the word processor the mailing letters open in), opened
// modal on its parameter and closed through ParamFormProxyBase.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieParamTraitementDeTexteCourrierMailingFormProxy : ParamFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing.SaisieParamTraitementDeTexteCourrierMailingForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialog(ParamTypeTraitementDeTexteUI parametre)
        {
            return OuvrirAvecParametre(parametre);
        }
    }
}
