// The constructors of the Cuverie CodeResource services: the table's own list, or the loaders the service gives (TypeMvtService).
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public abstract partial class CodeResourceServiceBaseCV<T>
    {
        protected CodeResourceServiceBaseCV()
        {
        }

        protected CodeResourceServiceBaseCV(Func<BusinessResult, List<T>> chargeurCodesResources, Func<BusinessResult, List<T>> chargeurEnTantQueReference)
            : base(chargeurCodesResources, chargeurEnTantQueReference)
        {
        }
    }
}
