// Stand-in for the maker's framework (Lanlavik.Progiciel.ServiceModel.ServiceContext.CopyToExternalContext): the current
// service call's context handed to the external (accounting) services. The calls carry the domain and the language only
// (no client id or user here).
namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ServiceContext
    {
        public void CopyToExternalContext(ExternalContextV1 external)
        {
            Requires.NotNull(external, "external");
            external.DomainId = DomainId;
            external.Language = Language == null ? null : Language.Name;
        }
    }
}
