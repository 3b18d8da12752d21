// Stand-in for the maker's framework (Lanlavik.Data.TransactionScopeHelper): the transaction scope of a data-access job. A scope
// made inside another joins it (the callers nest them: a service's scope around its DAL's), read-committed.
using System.Transactions;

namespace Lanlavik.Data
{
    public static partial class TransactionScopeHelper
    {
        public static TransactionScope GetNewTransactionScope()
        {
            return new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted });
        }
    }
}
