// GC's own UI entity (Lanlavik GC client): one message of an import report, written from what the import screens
// and the standard-import interop of part 015 set and read: the file's label, its import status, the codes renamed
// on import, the file's errors and the errors of each line (by line number).
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public partial class MessageRapportErreurUI
    {
        public MessageRapportErreurUI()
        {
            CodesRenommes = new List<string>();
            ErreursFichier = new List<string>();
            ErreursLigne = new Dictionary<int, List<string>>();
        }

        public string Libelle { get; set; }
        public StatutImportEnum StatutImport { get; set; }
        public List<string> CodesRenommes { get; set; }
        public List<string> ErreursFichier { get; set; }
        public Dictionary<int, List<string>> ErreursLigne { get; set; }
    }
}
