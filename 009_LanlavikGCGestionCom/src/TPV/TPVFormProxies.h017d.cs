// Missing from the first commit, written from their callers (part 015's till settings): the proxies of the till windows of
// part 015 that other screens open, found by their name when they are opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>The window that shows the state of the scales link (its arguments: an EtatBalanceParam and the dialog's buttons).</summary>
    public partial class AffichageEtatBalanceFormProxy : UIFormProxyBase
    {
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
