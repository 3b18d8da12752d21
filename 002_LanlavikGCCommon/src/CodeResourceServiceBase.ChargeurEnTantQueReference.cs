// The loaders a CodeResource service may be given (part 006's TypeMvtService gives its DAL's): the list of codes and labels and
// the list read as reference data. Without them, the list is read from the entity's table (ChargerCodesResources).
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class CodeResourceServiceBase<T>
    {
        private readonly Func<BusinessResult, List<T>> chargeurCodesResources;

        protected CodeResourceServiceBase()
        {
        }

        protected CodeResourceServiceBase(Func<BusinessResult, List<T>> chargeurCodesResources, Func<BusinessResult, List<T>> chargeurEnTantQueReference)
        {
            this.chargeurCodesResources = chargeurCodesResources;
            ChargeurEnTantQueReference = chargeurEnTantQueReference;
        }

        /// <summary>The loader of the list read as reference data (null when the service was given none).</summary>
        protected Func<BusinessResult, List<T>> ChargeurEnTantQueReference { get; private set; }
    }
}
