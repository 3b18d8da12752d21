// The GC session opened with a transaction option (part 006's DegustationDAL opens its writes in a new transaction: RequiresNew).
using System;
using System.Transactions;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class GCDataAccessSession
    {
        public GCDataAccessSession(TransactionScopeOption option, BusinessResult br, Type appelant) : base(option, br)
        {
        }
    }
}
