namespace Lanlavik.GC.Cuverie.Parametres
{
    using Lanlavik.Data;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// <para>Description :</para>
    /// <para>Règles de gestion des filtres pour les lookups des batiments</para>
    /// </summary>
    public static class BatimentLookupFilterRules
    {
        /// <summary>
        /// Filtrage d'une lookup des batiments
        /// </summary>
        /// <param name="listeBatiments">Liste des batiments à filtrer</param>
        /// <param name="filtre">Filtre pour la lookup des batiments</param>
        /// <returns>Liste des batiments filtrés</returns>
        public static IEnumerable<Batiment> FiltrerListeBatiments(IEnumerable<Batiment> listeBatiments, BatimentLookupFilter filtre)
        {
            // Each criterion is skipped when the filter leaves it empty. Otherwise a building is
            // kept only if it is at the given place, is not excluded, was first used on or before
            // the purchase date, and is reformed on or after the reform date. A building with no
            // date always passes that date test. The result is evaluated lazily.
            return listeBatiments.Where
            (
                batiment => (filtre.LieuId.IsNullOrEmpty() || batiment.LieuId.IsEqual(filtre.LieuId)) &&
                            (filtre.BatimentsAIgnorer.Count == 0 || !filtre.BatimentsAIgnorer.Contains(batiment.Id)) &&
                            (!batiment.DtPremUti.HasValue || !filtre.DtAchat.HasValue || System.DateTime.Compare(batiment.DtPremUti.Value, filtre.DtAchat.Value) <= 0) &&
                            (!batiment.DtReforme.HasValue || !filtre.DtReforme.HasValue || System.DateTime.Compare(batiment.DtReforme.Value, filtre.DtReforme.Value) >= 0)
            );
        }
    }
}
