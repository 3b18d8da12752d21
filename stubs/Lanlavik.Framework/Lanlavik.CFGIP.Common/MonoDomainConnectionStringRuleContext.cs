// Stand-in for the maker's framework (Lanlavik.CFGIP.Common.MonoDomainConnectionStringRuleContext): the context in which rules run
// on the connection of one domain. The GC server here serves one domain on the one connection string its start sets
// (Connect.ConnectionString), so the context has nothing to switch and nothing to restore.
using System;

namespace Lanlavik.CFGIP.Common
{
    public sealed partial class MonoDomainConnectionStringRuleContext : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
