/*
 * Grid actions: Excel export guarded by a can-execute property, copy to clipboard, print.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    public interface IListeCampagneCommunication
    {
        bool ExporterContenuGrilleDansExcelCanExecute { get; }
        void ExporterContenuGrilleDansExcel();
        void CopierSelectionGrilleDansPressePapiers();
        void ImprimerGrille();
    }
}
