// Missing from the first commit, written from its callers (the e-declaration rules of part 005): the proxy of the
// e-declaration error-report window (RapportErreurDematerialisationForm); the form is found by its name when it opens.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class RapportErreurDematerialisationFormProxy : UIFormProxyBase
    {
        private static readonly RapportErreurDematerialisationFormProxy _instance = new RapportErreurDematerialisationFormProxy();

        public static RapportErreurDematerialisationFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationForm, GC.ComptaMat.UI"; }
        }

        /// <summary>Shows the report with these buttons and gives the one the user pressed.</summary>
        public DialogResult ShowDialog(RapportErreurDematerialisation rapportErreur, DialogHostButton boutons)
        {
            return GetSpecificDialogResult(base.ShowDialog(rapportErreur, boutons));
        }
    }
}
