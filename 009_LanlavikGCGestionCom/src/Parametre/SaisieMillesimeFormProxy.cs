// Missing from the first commit, written from its caller (part 005's vintage lookup, which opens the vintage entry window
// of part 015 and reads back the id of the vintage saved): the proxy of that window, found by its name when it is opened.
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class SaisieMillesimeFormProxy : UIFormProxyBase
    {
        private static readonly SaisieMillesimeFormProxy _instance = new SaisieMillesimeFormProxy();

        public static SaisieMillesimeFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.SaisieMillesimeForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the entry window; the id of the vintage saved comes back in identifiant.</summary>
        public DialogResult ShowDialog(IdentifiantLookup identifiant)
        {
            return GetSpecificDialogResult(base.ShowDialog(identifiant));
        }
    }
}
