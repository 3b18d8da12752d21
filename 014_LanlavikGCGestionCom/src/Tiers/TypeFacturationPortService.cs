using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de la classe métier TypeFacturationPort
    /// </summary>
    public class TypeFacturationPortService : CodeResourceServiceBaseGC<TypeFacturationPort>, ITypeFacturationPortService
    {
    }
}
