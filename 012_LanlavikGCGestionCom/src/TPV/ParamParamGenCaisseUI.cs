// GC's own UI entity (Lanlavik GC client), missing from the first commit, written from its callers (part 009's till-settings
// interop, part 015's till settings form): what the till settings window is opened with, the tab to show first (none: the
// window's own) and the user helps already shown on the way, which the window does not show again (the list starts empty).
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ParamParamGenCaisseUI
    {
        private readonly List<CommonCst.TypeAideUtilisateurEnum> _listeAidesUtilisateurDejaAffichees = new List<CommonCst.TypeAideUtilisateurEnum>();

        public TPVCst.OngletParamTPVSelectionne? OngletSelectionne { get; set; }

        public List<CommonCst.TypeAideUtilisateurEnum> ListeAidesUtilisateurDejaAffichees
        {
            get { return _listeAidesUtilisateurDejaAffichees; }
        }
    }
}
