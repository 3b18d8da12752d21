/*
 * Identifies one product stock position for a PMPA calculation, with value equality over
 * ProduitId, SocieteId, DepotId, CondiProduitId, CuveeId, MillesimeId and EtatFiscalLogeId;
 * TypeProduitId and CodeProduit play no part.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class CriteresCalculPMPA
    {
        public Guid SocieteId { get; set; }
        public Guid DepotId { get; set; }
        public Guid ProduitId { get; set; }
        public string TypeProduitId { get; set; }
        public Guid? CondiProduitId { get; set; }
        public Guid? MillesimeId { get; set; }
        public Guid? CuveeId { get; set; }
        public string EtatFiscalLogeId { get; set; }
        public string CodeProduit { get; set; }
        /// <summary>
        /// Hashes only three ids that every equal pair shares, so equal objects hash alike; two
        /// criteria differing only in MillesimeId collide and Equals tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return ProduitId.GetHashCode() ^ SocieteId.GetHashCode() ^ DepotId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null or other-typed argument fails the is test and yields false; null ids and null
            // strings count as equal to each other.
            if (obj is CriteresCalculPMPA)
            {
                CriteresCalculPMPA f = (CriteresCalculPMPA)obj;
                if (ProduitId == f.ProduitId &&
                    SocieteId == f.SocieteId &&
                    DepotId == f.DepotId &&
                    CondiProduitId == f.CondiProduitId &&
                    CuveeId == f.CuveeId &&
                    MillesimeId == f.MillesimeId &&
                    EtatFiscalLogeId == f.EtatFiscalLogeId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
