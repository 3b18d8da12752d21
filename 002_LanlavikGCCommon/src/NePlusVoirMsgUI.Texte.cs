// GC's own UI entity, written from its callers (part 015's EU VAT export warning): the text of the "don't show again" box
// (the window's own text when empty), and whether the box is hidden (a warning that must be shown each time).
namespace Lanlavik.GC.Common
{
    public partial class NePlusVoirMsgUI
    {
        public string NePlusVoirMsgTexte { get; set; }

        public bool EstMasquerNePlusVoir { get; set; }
    }
}
