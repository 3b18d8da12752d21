/*
 * Same grid actions, but here export availability is asked through a method, not a property.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    public interface IStatistiquesActionCommerciale
    {
        bool ExporterContenuGrilleDansExcelCanExecute();
        void ExporterContenuGrilleDansExcel();
        void CopierSelectionGrilleDansPressePapiers();
        void ImprimerGrille();
    }
}
