// Stand-in for the maker's streamed comment service (Lanlavik.CFGIP.Common.StreamingSQL.CommentaireStreamingService),
// the rest of the class: it is a service of the server, so that the client screens that load and save their comments
// through ServiceProviderHelper<ICommentaireStreamingService> (the customer/supplier record, the mail settings, the
// stock entries) reach it as the GC's services, hosted by the server start.
namespace Lanlavik.CFGIP.Common.StreamingSQL
{
    public partial class CommentaireStreamingService : Lanlavik.ServiceModel.ServiceBase
    {
    }
}
