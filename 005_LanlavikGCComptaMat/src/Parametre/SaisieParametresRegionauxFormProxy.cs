// Missing from the first commit, written from its caller (the regional settings window, whose "consult" button opens the
// details of the chosen regional setting): the proxy of the regional details window (SaisieParametresRegionauxForm), which
// builds the window and shows it modal on the setting, the bonded warehouse and its electronic-DRM flag.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieParametresRegionauxFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieParametresRegionauxForm).AssemblyQualifiedName; }
        }

        public DialogResult AfficherSaisieModale(ParamRegion paramRegion, Guid entrFiscId, bool estDematDRM)
        {
            return new SaisieParametresRegionauxForm().AfficherSaisieModale(paramRegion, entrFiscId, estDematDRM);
        }
    }
}
