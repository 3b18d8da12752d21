// Missing from the first commit, written from their callers (part 015's till settings): the proxies of the till windows of
// part 015 that other screens open, found by their name when they are opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The window that shows the state of the scales link (its arguments: an EtatBalanceParam and the dialog's buttons).</summary>
    public partial class AffichageEtatBalanceFormProxy : UIFormProxyBase
    {
        private static readonly AffichageEtatBalanceFormProxy _instance = new AffichageEtatBalanceFormProxy();

        public static AffichageEtatBalanceFormProxy Instance { get { return _instance; } }

        /// <summary>Opens the window from the till's start (the window's own OuvertureDepuisInitialisationTPV) and gives the scale
        /// mode chosen in it.</summary>
        public ModeFonctionnementBalanceEnum OuvertureDepuisInitialisationTPV()
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            _formeOuverte = form;
            return (ModeFonctionnementBalanceEnum)formType.GetMethod("OuvertureDepuisInitialisationTPV").Invoke(form, null);
        }

        /// <summary>The window last opened through any instance of this proxy (its module closes it through UIFormProxy's own instance).</summary>
        private static object _formeOuverte;

        /// <summary>Closes the open window (the window's own FermerModale), once its module has recorded the mode chosen.</summary>
        public void FermerModale()
        {
            var form = FormInstance ?? _formeOuverte;
            if (form == null)
            {
                return;
            }
            form.GetType().GetMethod("FermerModale").Invoke(form, null);
            FormInstance = null;
            _formeOuverte = null;
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.AffichageEtatBalanceForm, GC.GestionCom.UI"; }
        }
    }
}

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The window that illustrates how a described barcode is read (its argument: a ParamIllustrationCodeBarresUI).</summary>
    public partial class SaisieIllustrationCodeBarresFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieIllustrationCodeBarresForm, GC.GestionCom.UI"; }
        }
    }
}

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The quick entry of a cash-movement category (its argument: a ParamCategorieMvtEspUI), opened from the cash-movement entry.</summary>
    public partial class SaisieSimplifieeCategorieMvtEspeceFormProxy : UIFormProxyBase
    {
        private static readonly SaisieSimplifieeCategorieMvtEspeceFormProxy _instance = new SaisieSimplifieeCategorieMvtEspeceFormProxy();

        public static SaisieSimplifieeCategorieMvtEspeceFormProxy Instance { get { return _instance; } }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspeceForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the window modal on this parameter and gives how it was closed.</summary>
        public DialogResult ShowDialog(ParamCategorieMvtEspUI parametre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return (DialogResult)formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { parametre });
        }
    }
}
