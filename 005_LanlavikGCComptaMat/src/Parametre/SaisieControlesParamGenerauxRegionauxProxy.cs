// Missing from the first commit, written from its caller (the regional settings, which opens the checks window on the wines and
// spirits to complete before the electronic DRM is switched on): the proxy of that window (SaisieControlesParamGenerauxRegionaux),
// which shows it modal and gives the window's own answer (ShowModal).
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieControlesParamGenerauxRegionauxProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieControlesParamGenerauxRegionaux).AssemblyQualifiedName; }
        }

        public bool ShowModal(ControlesParamGenerauxRegionauxUI param)
        {
            var form = new SaisieControlesParamGenerauxRegionaux();
            FormInstance = form;
            return form.ShowModal(param);
        }
    }
}
