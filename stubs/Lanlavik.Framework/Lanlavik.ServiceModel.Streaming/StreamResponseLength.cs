// Stands in for the framework's streamed answer's length (Lanlavik.ServiceModel.Streaming.StreamResponse.Length): sent
// as a header, read from the stream when it can tell its length (the sender's side), else the header received.
using System.ServiceModel;

namespace Lanlavik.ServiceModel.Streaming
{
    public partial class StreamResponse
    {
        private long _length;

        [MessageHeader]
        public long Length
        {
            get { return Stream != null && Stream.CanSeek ? Stream.Length : _length; }
            set { _length = value; }
        }
    }
}
