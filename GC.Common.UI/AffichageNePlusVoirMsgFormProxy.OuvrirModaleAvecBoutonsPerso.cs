// GC's own proxy (GC.Common.UI), missing from the first commit, written from its callers (part 015's EU VAT export check):
// opens the "don't show again" message modal with the caller's own buttons and gives back the result of the button clicked.
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common
{
    public partial class AffichageNePlusVoirMsgFormProxy
    {
        public DialogResult OuvrirModaleAvecBoutonsPerso(NePlusVoirMsgUI message, IList<DialogButtonDescription> boutonsPersos)
        {
            var form = new AffichageNePlusVoirMsgForm(message, boutonsPersos);
            FormInstance = form;
            form.ShowDialog();
            return form.Resultat;
        }
    }
}
