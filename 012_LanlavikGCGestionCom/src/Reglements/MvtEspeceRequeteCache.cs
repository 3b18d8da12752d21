/*
 * Closes RequeteCacheBase over Guid and TPVMvtEspece without adding any member.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public class MvtEspeceRequeteCache: RequeteCacheBase<Guid, TPVMvtEspece>
    {
        
    }
}
