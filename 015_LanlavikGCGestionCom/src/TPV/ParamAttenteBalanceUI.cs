using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// What the till ticket hands to the scale's waiting window: the article weighed (the net weight comes back in it),
    /// the scale link and its mode (which the window may change when the link fails), and the customer display to close
    /// with the link.
    /// </summary>
    public class ParamAttenteBalanceUI
    {
        public ModeFonctionnementBalanceEnum ModeLienBalance { get; set; }

        public ManagerBalance ManagerLienBalance { get; set; }

        public IManagerAfficheur ManagerAfficheurClient { get; set; }

        public AttenteBalanceUI DonneesBalance { get; set; }
    }
}
