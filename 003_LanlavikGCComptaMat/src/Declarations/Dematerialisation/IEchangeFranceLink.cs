using Lanlavik.Data;
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Définition d'une période à l'aide d'un mois et d'une année
    /// </summary>
    public interface IEchangeFranceLinkPeriode
    {
        /// <summary>
        /// Mois de la période
        /// </summary>
        Int32 Mois { get; set; }

        /// <summary>
        /// Année de la période
        /// </summary>
        Int32 Annee { get; set; }
    }

    /// <summary>
    /// Définition d'une identification à l'aide des 3 identifiants de l'établissement (N°Agrément, N°CVI, N°Siret)
    /// </summary>
    public interface IEchangeFranceLinkIdentification
    {
        /// <summary>
        /// N° d'accise ou N° de récoltant pour les reprises des données
        /// </summary>
        String NumeroAgrement { get; set; }

        /// <summary>
        /// N° CVI
        /// </summary>
        String NumeroCVI { get; set; }

        /// <summary>
        /// N° Siret
        /// </summary>
        String NumeroSiret { get; set; }
    }
}
