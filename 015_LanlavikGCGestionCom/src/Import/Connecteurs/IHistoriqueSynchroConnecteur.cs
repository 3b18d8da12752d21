/*
 * Print, Excel export and clipboard copy for a relation list grid; export is gated by
 * ExporterContenuGrilleDansExcelCanExecute.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public interface IHistoriqueSynchroConnecteur
    {
        void ImprimerGrilleListeRelation();
        bool ExporterContenuGrilleDansExcelCanExecute { get; }
        void ExporterContenuGrilleListeRelationDansExcel();
        void CopierSelectionGrilleListeRelationDansPressePapiers();
    }
}
