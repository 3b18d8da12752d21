using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.ComponentModel;
    using Lanlavik.Data.FormatState;

	/// <summary>
	/// Entry module whose grid has dynamic columns, with format state loaded and applied through
	/// the two events.
	/// </summary>
	public interface ISaisieAvecFiltreSurColonnesDynamiquesModule : IViewBase
	{
        #region Events

        /// <summary>
        /// Raised so the grid column format state can be loaded.
        /// </summary>
        event EventHandler<ColonnesDynamiquesFormatStateEventArgs> ChargerColonnesDynamiquesFormatState;

        /// <summary>
        /// Raised so the loaded format state can be applied to the grid.
        /// </summary>
        event EventHandler<ColonnesDynamiquesFormatStateEventArgs> AppliquerColonnesDynamiquesFormatState;
        #endregion

        #region Proprietes

        /// <summary>
        /// Cache contenant la configuration de DataGrid pour les colonnes dynamiques.
        /// </summary>
        /// <remarks>Null en cas de manque de droit ou erreur.</remarks>
        ExtendedDataGridFormatState CacheColonnesDynamiquesFormatState { get; }
        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode pour appliquer le trie de colonnes dynamiques
        /// </summary>
        void AppliquerColonnesDynamiquesSortDescriptionParDefaut();

        /// <summary>
        /// Takes CancelEventArgs, so saving the filter can cancel the operation in progress.
        /// </summary>
        void SauvegarderFiltre(CancelEventArgs e);
        #endregion
	}
}
