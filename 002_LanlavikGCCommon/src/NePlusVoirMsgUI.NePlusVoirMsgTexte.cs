// GC's own UI entity, missing from the first commit, written from its callers (part 015's EU VAT export check,
// ControlerEtAvertirExportTVAUE): the text of the "don't show again" box, and whether that box is hidden.
namespace Lanlavik.GC.Common
{
    public partial class NePlusVoirMsgUI
    {
        public string NePlusVoirMsgTexte { get; set; }

        public bool EstMasquerNePlusVoir { get; set; }
    }
}
