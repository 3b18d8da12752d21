// Missing from the first commit, written from its callers (the DRM print screen ImpressionDRMModule and the report
// rules ImpressionDAIRG): the session holder of the DAI print data that the screen fills and the report reads.
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>Données de l'état DAI (stock de fin de campagne, récapitulatif des CRD) que l'écran remplit et que l'édition lit.</summary>
    public class DAIDataProvider
    {
        public static readonly ObjectDescription<DAIDataProvider> DefaultDescription = new ObjectDescription<DAIDataProvider>(ObjectScope.Session);

        public DAIDataProvider()
        {
            ViderDataProvider();
        }

        public DAIChampUnique DAIChampUnique { get; private set; }
        public List<DAIIterationSTOCKFINCPG> DAIIterationStockFinCpg { get; private set; }
        public List<DAIIterationRecapCRD> DAIIterationStockCRD { get; private set; }
        public List<CritereTriIterationRG> CritereTriEnCacheStockFin { get; set; }

        public void ViderDataProvider()
        {
            DAIChampUnique = new DAIChampUnique();
            DAIIterationStockFinCpg = new List<DAIIterationSTOCKFINCPG>();
            DAIIterationStockCRD = new List<DAIIterationRecapCRD>();
            CritereTriEnCacheStockFin = new List<CritereTriIterationRG>();
        }
    }
}
