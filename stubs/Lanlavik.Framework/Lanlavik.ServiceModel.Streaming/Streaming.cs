// Stand-in for the maker's framework (Lanlavik.ServiceModel.Streaming): WCF message contracts of
// streamed operations, the stream as the body and the business result and parameters as headers.
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.ServiceModel.Streaming
{
    /// <summary>Parameters of an operation, sent as one object.</summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ParametersBase
    {
    }

    [MessageContract]
    public partial class StreamParameters
    {
        [MessageBodyMember]
        public Stream InStream { get; set; }
    }

    [MessageContract]
    public partial class StreamResponse
    {
        [MessageHeader]
        public BusinessResult Br { get; set; }

        [MessageBodyMember]
        public Stream Stream { get; set; }
    }
}
