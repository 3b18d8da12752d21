namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    using System.Collections.Generic;

    /// <summary>
    /// Contrat pour les listes de vin à alcool.
    /// </summary>
    public interface IVinAlc
    {
        /// <summary>
        /// Retourne la liste des qualités de vin à alcool.
        /// </summary>
        /// <returns>La liste des qualités.</returns>
        IEnumerable<QualiteAlc> ListeQualiteVinAlc();

        /// <summary>
        /// Retourne la liste des types de vin alcool.
        /// </summary>
        /// <returns>La liste des types.</returns>
        IEnumerable<TypeVinAlc> ListeTypeVinAlc();

        /// <summary>
        /// Retourne le paramètre comptamat.
        /// </summary>
        /// <returns>Le paramètre comptamat.</returns>
        ParametreComptaMatDataProvider ParametreComptaMatDataProvider();
    }
}
