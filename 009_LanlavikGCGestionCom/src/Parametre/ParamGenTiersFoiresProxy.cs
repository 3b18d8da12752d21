// Missing from the first commit, written from its caller (part 015's InformationsGRCUIView, which opens the fairs and
// shows settings before reloading the fairs list): the proxy of GC.GestionCom.UI's ParamGenTiersFoires.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public class ParamGenTiersFoiresProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.ParamGenTiersFoires, GC.GestionCom.UI"; }
        }
    }
}
