namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;

    /// <summary>
    /// Classe contenant les règles liées à la recherche de doublon dans une liste de <see cref="TarifZoneGeographique"/>.
    /// </summary>
    public class TarifZoneGeographiqueEqualityComparer : EqualityComparer<TarifZoneGeographique>
    {
        /// <summary>
        /// Vérifie si deux <see cref="TarifZoneGeographique"/> sont identiques.
        /// </summary>
        /// <param name="x">Premier <see cref="TarifZoneGeographique"/> coparer.</param>
        /// <param name="y">Second <see cref="TarifZoneGeographique"/> coparer.</param>
        /// <returns>Valeur indiquant si les deux <see cref="TarifZoneGeographique"/> sont identiques ou non.</returns>
        public override bool Equals(TarifZoneGeographique x, TarifZoneGeographique y)
        {
            // Rates are compared by amount, quantity, zone, FALP, flat fee and currency; their
            // identifiers are ignored, so copies of the same rate count as duplicates.
            return x.Montant == y.Montant
                && x.Quantite == y.Quantite
                && x.ZoneTarif == y.ZoneTarif
                && x.FALP == y.FALP
                && x.Forfait == y.Forfait
                && x.Devise == y.Devise;
        }

        /// <summary>
        /// Méthode de hachage du <see cref="TarifZoneGeographique"/>.
        /// </summary>
        /// <param name="obj">Objet <see cref="TarifZoneGeographique"/> à hasher.</param>
        /// <returns>L'identifiant hashé du <see cref="TarifZoneGeographique"/>.</returns>
        public override int GetHashCode(TarifZoneGeographique obj)
        {
            // The hash uses only quantity and amount, which are a subset of the fields used in
            // Equals, so equal items always get the same hash.
            return obj.Quantite.GetHashCode() ^ obj.Montant.GetHashCode();
        }
    }
}
