// Missing from the first commit, written from its callers (the DRM print screen's customs register export): the proxy of the Spanish customs register export window (SaisieExportRegistreDouaneEspForm, found by its name when it opens),
// which builds the window, hands it its parameter and shows it modal, giving back how it was closed.
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieExportRegistreDouaneEspFormProxy : UIFormProxyBase
    {
        private static readonly SaisieExportRegistreDouaneEspFormProxy _instance = new SaisieExportRegistreDouaneEspFormProxy();

        public static SaisieExportRegistreDouaneEspFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm, GC.ComptaMat.UI"; }
        }

        public DialogResult ShowDialog(ConteneurExportEsp parametre)
        {
            var form = (UIForm)CreateFormInstance();
            return form.ShowDialog(parametre);
        }
    }
}
