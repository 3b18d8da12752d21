// Stand-in for the maker's framework (Lanlavik.CFGIP.General.Tiers.Utilisateurs): what the password-change window is given
// (whether an empty password is allowed, whether the old one is asked, the greatest length) and, once it is confirmed, what
// was entered (Contexte).
namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public class MotPasseParam
    {
        public bool AutoriseMotDePasseVide { get; set; }

        public bool AfficheAncienMotDePasse { get; set; }

        public int TailleMotDePasse { get; set; }

        /// <summary>The passwords entered; null until the window is confirmed.</summary>
        public InfosChangementMotDePasse Contexte { get; set; }
    }

    public class InfosChangementMotDePasse
    {
        public string AncienMotDePasse { get; set; }

        public string NouveauMotDePasse { get; set; }
    }
}
