/*
 * Stream response returning a ListeFichiers list of strings as a message header.
 */
using Lanlavik.ServiceModel.Streaming;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [MessageContract]
    public class SynchroWebServiceStreamResponse : StreamResponse
    {
        private List<string> _listeFichiers = new List<string>();

        [MessageHeader]
        public List<string> ListeFichiers
        {
            get { return _listeFichiers; }
            // Public setter, so callers may replace the list or set it to null; the initializer
            // only covers new instances.
            set { _listeFichiers = value; }
        }
    }
}
