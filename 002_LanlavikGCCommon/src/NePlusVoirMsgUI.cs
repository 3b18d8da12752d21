// GC's own UI entity, missing from the first commit, written from its callers (part 009's till-settings interop): a message
// the user may choose not to see again, its title and main text, and, once the window closed, whether the user chose so.
namespace Lanlavik.GC.Common
{
    public partial class NePlusVoirMsgUI
    {
        public string Titre { get; set; }

        public string MessagePrincipal { get; set; }

        public bool NePlusVoirMsg { get; set; }
    }
}
