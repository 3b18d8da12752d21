// Missing from the first commit, written from its callers (ParamAfficheurUIRules): the root's accessors to the
// customer-display sections AfficheurClient (v13.0) and AfficheurClientV2 (v13.1).
namespace Lanlavik.GC.Common
{
    public partial class ParametersGC
    {
        private AfficheurClientSection _afficheurClient;
        private AfficheurClientV2Section _afficheurClientV2;

        public AfficheurClientSection AfficheurClient
        {
            get { return _afficheurClient ?? (_afficheurClient = new AfficheurClientSection(this)); }
        }

        public AfficheurClientV2Section AfficheurClientV2
        {
            get { return _afficheurClientV2 ?? (_afficheurClientV2 = new AfficheurClientV2Section(this)); }
        }
    }
}
