// Written from its callers (part 015's customer/supplier works and CRM planning dashboard, which open the entry of an other
// CRM relation through the proxy's single instance, with the OK and Cancel buttons unless they give others).
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieAutreGRCFormProxy
    {
        private static readonly SaisieAutreGRCFormProxy _instance = new SaisieAutreGRCFormProxy();

        public static SaisieAutreGRCFormProxy Instance
        {
            get { return _instance; }
        }

        /// <summary>Opens the entry on this context with the OK and Cancel buttons and gives its result.</summary>
        public DialogResult ShowDialog(ConteneurDonneesGRC conteneurDonnees)
        {
            return ShowDialog(conteneurDonnees, DialogHostButton.OkCancel);
        }
    }
}
