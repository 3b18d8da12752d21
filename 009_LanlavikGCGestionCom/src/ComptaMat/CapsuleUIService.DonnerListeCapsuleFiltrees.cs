using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CapsuleUIService
    {
        /// <summary>
        /// Les capsules du type du filtre, réduites aux couleurs demandées et, s'il est donné, au choix BIB ou non
        /// (la capsule ne porte pas de centilisation : ce critère reste au service).
        /// </summary>
        public BusinessResult<IEnumerable<Capsule>> DonnerListeCapsuleFiltrees(CapsuleListeFilter filtre)
        {
            BusinessResult br;
            List<Capsule> capsules = DonnerListeParType(filtre.TypeCapsule, out br);
            var resultat = new BusinessResult<IEnumerable<Capsule>>();
            if (br != null) resultat.Merge(br);
            resultat.Value = (capsules ?? new List<Capsule>())
                .Where(c => filtre.ListeCouleurCapsule == null || filtre.ListeCouleurCapsule.Count == 0 || filtre.ListeCouleurCapsule.Contains(c.CouleurCapsuleId))
                .Where(c => !filtre.EstBib.HasValue || c.EstBib == filtre.EstBib.Value)
                .ToList();
            return resultat;
        }
    }
}
