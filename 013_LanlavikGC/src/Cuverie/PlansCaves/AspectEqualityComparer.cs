using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    /// <summary>
    /// Classe permettant de comparer deux objets aspect à l'aide de la méthode Contains()
    /// </summary>
    public class AspectEqualityComparer : EqualityComparer<Aspect>
    {
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override bool Equals(Aspect x, Aspect y)
        {
            // Throws on a null argument or null colour. Equal aspects share an ID, which keeps
            // them consistent with the hash below.
            if (x.Id.Equals(y.Id) && x.CouleurContour.Equals(y.CouleurContour) && x.CouleurMotifRemplissage.Equals(y.CouleurMotifRemplissage)
                && x.CouleurRemplissage.Equals(y.CouleurRemplissage) && x.EpaisseurContour.Equals(y.EpaisseurContour)
                && x.MotifRemplissage.Equals(y.MotifRemplissage) && x.StyleLigneContour.Equals(y.StyleLigneContour))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// HashCode
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int GetHashCode(Aspect obj)
        {
            // Hashes the ID only; aspects differing only in style land in the same bucket, which
            // is allowed.
            return obj.Id.GetHashCode();
        }
    }
}
