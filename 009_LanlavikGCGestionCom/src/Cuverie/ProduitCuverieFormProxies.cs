// Missing from the first commit, written from their callers (ArticleService's native commands, part 015's
// stock screens): the proxies of the cellar product windows, which stand in the Cuverie screen library
// GC.Cuverie.UI (not in the first commit); the form is found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class SaisieProduitOenologiqueFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Parametres.SaisieProduitOenologiqueForm, GC.Cuverie.UI"; }
        }
    }

    public partial class SaisieMatiereSecheFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Parametres.SaisieMatiereSecheForm, GC.Cuverie.UI"; }
        }
    }

    public class SaisieProduitAdditionnelFormProxy : UIFormProxyBase
    {
        // named by callers (the stock consultation opens the additional product's window through it)
        private static readonly SaisieProduitAdditionnelFormProxy _instance = new SaisieProduitAdditionnelFormProxy();

        public static SaisieProduitAdditionnelFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Parametres.SaisieProduitAdditionnelForm, GC.Cuverie.UI"; }
        }
    }

    public class SaisieProduitEntretienFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Parametres.SaisieProduitEntretienForm, GC.Cuverie.UI"; }
        }
    }
}
