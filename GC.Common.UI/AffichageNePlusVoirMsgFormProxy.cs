// GC's own proxy (GC.Common.UI), missing from the first commit, written from its callers (part 009's till-settings interop): the
// proxy of the "don't show again" message window, which it opens modal and whose closing button it gives back (part 015's EU
// VAT export check opens it with its own buttons).
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    public partial class AffichageNePlusVoirMsgFormProxy : UIFormProxyBase
    {
        private static readonly AffichageNePlusVoirMsgFormProxy _instance = new AffichageNePlusVoirMsgFormProxy();

        public static AffichageNePlusVoirMsgFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(AffichageNePlusVoirMsgForm).AssemblyQualifiedName; }
        }

        /// <summary>Shows the message with OK and a button whose text is the resource of that key (Custom5 when it closes the window).</summary>
        public DialogResult OuvrirModaleAideUtilisateurOkEtCustomUn(NePlusVoirMsgUI message, string cleLibelleBoutonCustom)
        {
            var form = new AffichageNePlusVoirMsgForm(message, ApplicationResources.Instance.GetString(cleLibelleBoutonCustom));
            FormInstance = form;
            form.ShowDialog();
            return form.Resultat;
        }

        /// <summary>Shows the message with the caller's own buttons; gives the result of the button that closed it.</summary>
        public DialogResult OuvrirModaleAvecBoutonsPerso(NePlusVoirMsgUI message, System.Collections.Generic.List<Lanlavik.Windows.Host.DialogButtonDescription> boutonsPersos)
        {
            var form = new AffichageNePlusVoirMsgForm(message, boutonsPersos);
            FormInstance = form;
            form.ShowDialog();
            return form.Resultat;
        }
    }
}
