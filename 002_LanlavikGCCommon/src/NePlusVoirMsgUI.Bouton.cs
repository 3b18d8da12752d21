// GC's own UI entity, missing from the first commit, written from its callers (part 015's till settings): the text shown
// before the message's link button, the button's text and the help page it opens, and the window's least width.
namespace Lanlavik.GC.Common
{
    public partial class NePlusVoirMsgUI
    {
        public string MessageAvantBouton { get; set; }

        public string MessageBouton { get; set; }

        public string LienBouton { get; set; }

        public double MinWidth { get; set; }
    }
}
