/*
 * Grid print, copy and Excel export with its can-execute property, plus a ValiderFenetre action.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public interface IRapportSynchronisation
    {
        void ValiderFenetre();
        bool ExporterContenuGrilleDansExcelCanExecute { get; }
        void ExporterContenuGrilleDansExcel();
        void CopierSelectionGrilleDansPressePapiers();
        void ImprimerGrille();
    }
}
