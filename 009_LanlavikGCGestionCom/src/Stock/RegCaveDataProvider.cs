/*
 * Holds, per session, a list of RegCaveIterationMVTCM objects that callers fill, read and empty
 * through ViderDataProvider.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using IW.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class RegCaveDataProvider : BusinessDataProviderBase
    {
        public List<RegCaveIterationMVTCM> RegCaveIterationMvtcm = new List<RegCaveIterationMVTCM>();

        public void ViderDataProvider()
        {
            // Clear empties the same list object instead of replacing it, so existing references
            // to the field see the empty list.
            RegCaveIterationMvtcm.Clear();
        }

        public static BusinessDataProviderDescription<RegCaveDataProvider> DefaultDescription = new BusinessDataProviderDescription<RegCaveDataProvider>(ComponentModel.ObjectScope.Session);
    }
}
