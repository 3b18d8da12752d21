/*
 * Carries data between an expedition screen and the packaging quantity entry: the transport unit,
 * the overall total, and a quantity for each packaging Id.
 */
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement
{
    public class ParamDetailParConditionnement
    {
        public decimal TotalQuantite { get; set; }
        public ExpeditionCst.UniteTransportEnum UniteTransport { get; set; }
        public Dictionary<Guid, double> TotalQuantiteParCondi { get; set; }

    }
}
