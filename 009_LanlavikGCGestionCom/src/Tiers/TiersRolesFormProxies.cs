// Missing from the first commit, written from their callers (TiersInteropService, which opens the entry of the
// role a depot takes, and the role commands of part 015's CommunTiersModule): the proxies of part 015's third-party entry windows; the form is found by its name.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieCollaborateursFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateursForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieRepresentantsFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieRepresentantsFiscauxFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscauxForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieTransporteurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieTransporteurForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieVendeursFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieVendeursForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieClientFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieClientForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieFournisseurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieFournisseurForm, GC.GestionCom.UI"; }
        }
    }
}
