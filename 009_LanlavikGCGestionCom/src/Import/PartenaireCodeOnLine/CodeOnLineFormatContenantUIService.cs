/*
 * Provides a string-keyed cached list of CodeOnLine container formats. ChargerListe delegates
 * loading to the ICodeOnLineService instance from ServiceProviderHelper. GetCacheDescription gives
 * the base class one static, singleton-scoped cache description.
 */
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;

    public class CodeOnLineFormatContenantUIService : UIServiceListeCacheBase<CodeOnLineFormatContenantUIService, string, CodeOnLineFormatContenant>
    {
        private static Lanlavik.Data.CacheDescription<string, CodeOnLineFormatContenant> _codeOnLineFormatContenantCacheDescription = new Lanlavik.Data.CacheDescription<string, CodeOnLineFormatContenant>(ObjectScope.Singleton);

        protected override BusinessResult<IEnumerable<CodeOnLineFormatContenant>> ChargerListe()
        {
            // The service result is returned as is, so its errors reach the caller without any
            // conversion.
            return ServiceProviderHelper<ICodeOnLineService>.Instance.ChargerFormatContenant();
        }

        protected override Lanlavik.Data.CacheDescription<string, CodeOnLineFormatContenant> GetCacheDescription()
        {
            return _codeOnLineFormatContenantCacheDescription;
        }
    }
}
