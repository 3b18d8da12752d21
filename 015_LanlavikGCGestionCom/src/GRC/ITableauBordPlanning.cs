/*
 * Print, Excel export and clipboard copy for the relation list grid, with export availability as a
 * property.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    public interface ITableauBordPlanning
    {
        void ImprimerGrilleListeRelation();
        bool ExporterContenuGrilleDansExcelCanExecute { get; }
        void ExporterContenuGrilleListeRelationDansExcel();
        void CopierSelectionGrilleListeRelationDansPressePapiers();
    }
}
