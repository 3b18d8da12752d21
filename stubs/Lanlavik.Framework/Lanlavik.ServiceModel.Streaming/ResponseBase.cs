// Stand-in for the maker's framework (Lanlavik.ServiceModel.Streaming): the WCF message contract
// of a streamed operation's answer that carries only the business result, as a header.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.ServiceModel.Streaming
{
    [MessageContract]
    public partial class ResponseBase
    {
        [MessageHeader]
        public BusinessResult Br { get; set; }
    }
}
