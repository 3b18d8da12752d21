// Missing from the first commit, written from its callers (the DRM print screen's agricultural register export): the proxy of the Spanish agricultural register export window (SaisieExportRegistreAgriEspForm, found by its name when it opens),
// which builds the window, hands it its parameter and shows it modal, giving back how it was closed.
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieExportRegistreAgriEspFormProxy : UIFormProxyBase
    {
        private static readonly SaisieExportRegistreAgriEspFormProxy _instance = new SaisieExportRegistreAgriEspFormProxy();

        public static SaisieExportRegistreAgriEspFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreAgriEspForm, GC.ComptaMat.UI"; }
        }

        public DialogResult ShowDialog(ConteneurExportEsp parametre)
        {
            var form = (UIForm)CreateFormInstance();
            return form.ShowDialog(parametre);
        }
    }
}
