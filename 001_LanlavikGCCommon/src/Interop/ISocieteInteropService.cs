using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// </summary>
    public interface ISocieteInteropService
    {
        #region Méthodes

        /// <summary>
        /// Sauvegarde le dossier dans un dossier zip.
        /// </summary>
        void SauverDossierZip();

        /// <summary>
        /// Vérifier si le PDF est en svg est obligatoire pour traitement
        /// dans Interop.
        /// </summary>
        /// <returns></returns>
        bool VerifierSvgObligatoireAvantTraitement();

        #endregion
    }
}
