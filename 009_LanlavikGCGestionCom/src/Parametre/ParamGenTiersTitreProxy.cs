// Missing from the first commit, written from its caller (part 015's TitreLookupModuleGC, which opens the titles window
// on a new title and reads back the title saved): the proxy of GC.GestionCom.UI's ParamGenTiersTitre.
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class ParamGenTiersTitreProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.ParamGenTiersTitre, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the titles window on the given title, which the window fills in (its id once saved).</summary>
        public DialogResult ShowDialog(Titre titre)
        {
            return GetSpecificDialogResult(base.ShowDialog(titre));
        }
    }
}
