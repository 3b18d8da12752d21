namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;

    /// <summary>
    /// Interface pour les vues qui contiennent une liste d'élement
    /// </summary>
    public interface ISaisieTiersList
    {
        #region Commandes

        /// <summary>
        /// Teste si l'action ExporterContenuGrilleDansExcel doit être lancée.
        /// </summary>
        bool ExporterContenuGrilleDansExcelCanExecute { get; }

        /// <summary>
        /// Permet d'exporter le contenu de la grille dans un fichier Excel.
        /// </summary>
        void ExporterContenuGrilleDansExcel();

        /// <summary>
        /// Permet de copier la sélection de la grille dans le presse papiers.
        /// </summary>
        void CopierSelectionGrilleDansPressePapiers();
        /// <summary>
        /// Prints the grid content.
        /// </summary>
        void ImprimerGrille();
	    #endregion

        /// <summary>
        /// Focus and navigation helpers used when the entry view is opened.
        /// </summary>
        void PositionnerFocusSurPremierInputElement();
        void SelectionnerOngletIdentification();
        void OuvrirExpanderDetail();
    }
}
