// Missing from the first commit, written from its callers (the screens of part 015 that keep a window state): the
// entries of a window state, which the screen fills before a save and reads after a load.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    /// <summary>The entries (key, serialized value) of the window state being saved or loaded.</summary>
    public class EtatFenetreEventArgs : EventArgs
    {
        public EtatFenetreEventArgs(Dictionary<string, string> dictionnaireSaisie)
        {
            DictionnaireSaisie = dictionnaireSaisie ?? new Dictionary<string, string>();
        }

        public Dictionary<string, string> DictionnaireSaisie { get; private set; }
    }
}
