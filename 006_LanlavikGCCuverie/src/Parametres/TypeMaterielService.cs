using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// TypeMaterielService.
    /// </summary>
    public class TypeMaterielService : CodeResourceServiceBaseCV<TypeMateriel>, ITypeMaterielService
    {
    }
}
