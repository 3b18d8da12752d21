// Missing from the first commit, written from its caller (part 014 InitialisationService): the GC session on the connection
// to a named database, which it opens; the connection closes with its Connect.
using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Common
{
    public partial class GCDataAccessSession
    {
        public GCDataAccessSession(Connect connect, BusinessResult br, Type appelant) : base(Ouvrir(connect), br)
        {
        }

        private static ConnectBase Ouvrir(Connect connect)
        {
            Requires.NotNull(connect, "connect");
            connect.Open();
            return new ConnectBase(connect.CurrentConnection);
        }
    }
}
