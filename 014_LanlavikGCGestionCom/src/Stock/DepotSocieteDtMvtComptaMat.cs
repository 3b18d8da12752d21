/*
 * Holds, for one depot of one company, a stock-accounting movement date and a flag for absence of
 * physical movement.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Conteneur de données
    /// </summary>
    public class DepotSocieteDtMvtComptaMat
    {
        public Guid DepotId { get; set; }
        public Guid SocieteId { get; set; }
        public DateTime DtMvtComptaMat { get; set; }
        public bool EstSansMouvementPhysiqueComptaMat { get; set; }
    }
}
