/*
 * Compares session records by value: two sessions match when they share connector, equipment and
 * both boundary dates. This lets LINQ set operations such as Distinct drop repeated sessions.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using System.Collections.Generic;
    using Lanlavik;

    /// <summary>
    /// Comparateur
    /// </summary>
    internal class DistinctItemComparer : IEqualityComparer<EquipmentSessionNonIntegreConnecteurKarnott>
    {
        /// <summary>
        /// Equalité
        /// </summary>
        /// <param name="x">EquipmentSessionNonIntegreConnecteurKarnott</param>
        /// <param name="y">EquipmentSessionNonIntegreConnecteurKarnott</param>
        /// <returns>Si les deux objets sont égaux</returns>
        public bool Equals(EquipmentSessionNonIntegreConnecteurKarnott x, EquipmentSessionNonIntegreConnecteurKarnott y)
        {
            return GuidHelper.IsEqual(x.ConnecteurId, y.ConnecteurId) && x.EquipmentId == y.EquipmentId && DateHelper.IsEqualTo(x.FromDate, y.FromDate) && DateHelper.IsEqualTo(x.ToDate, y.ToDate);
        }
        /// <summary>
        /// HashCode
        /// </summary>
        /// <param name="obj">objet</param>
        /// <returns>Code</returns>
        public int GetHashCode(EquipmentSessionNonIntegreConnecteurKarnott obj)
        {
            // XOR ignores order, so sessions whose FromDate and ToDate are swapped get the same
            // hash. That only causes a collision, because Equals still tells them apart.
            return obj.ConnecteurId.GetHashCode() ^ obj.EquipmentId.GetHashCode() ^ obj.FromDate.GetHashCode() ^ obj.ToDate.GetHashCode();
        }
    }
}
