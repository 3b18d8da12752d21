/*
 * Commands for a client/supplier works screen with two grids, the tiers list and a temporary tiers
 * list. Each grid offers Excel export, clipboard copy, printing and select-all, and a single
 * can-execute check serves Excel export.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface ITravauxClientFournisseur
	{
        #region Commandes

        bool ExporterContenuGrilleDansExcelCanExecute { get; }

        void ExporterContenuGrilleListeTiersDansExcel();

        void ExporterContenuGrilleListeTiersTemporaireDansExcel();

        void CopierSelectionGrilleListeTiersDansPressePapiers();

	    void CopierSelectionGrilleListeTiersTemporaireDansPressePapiers();

        void ImprimerGrilleListeTiers(bool itemSelectionneEstLigneCourante);

        void ImprimerGrilleListeTiersTemporaire(bool itemSelectionneEstLigneCourante);
       
        void SelectionnerTousItems();

        void SelectionnerTousItemsTemporaires();
        #endregion
	}
}
