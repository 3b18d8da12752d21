/*
 * Groups the fiscal entity parameters, the depot-company link and the fiscal entity in use for a
 * line detail. All three are null until set.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class InfosEntrFiscEntiteLigneDetails
    {
        public ParamEntrFisc ParamEntrFisc
        {
            get;
            set;
        }

        public DepotSociete DepotSociete
        {
            get;
            set;
        }

        public EntrFisc EntrFiscUtilise
        {
            get;
            set;
        }
    }
}
