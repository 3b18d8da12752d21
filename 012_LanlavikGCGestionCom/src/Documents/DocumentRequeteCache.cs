/*
 * Adds nothing to RequetesCacheBase; it only gives documents their own cache type.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentRequeteCache : RequetesCacheBase
    {
    }
}
