/*
 * Print, Excel export and clipboard copy for the connector list grid, with a can-execute property
 * for export.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public interface IParamListeConnecteur
    {
        void ImprimerGrilleListeConnecteur();
        bool ExporterContenuGrilleDansExcelCanExecute { get; }
        void ExporterContenuGrilleListeConnecteurDansExcel();
        void CopierSelectionGrilleListeConnecteurDansPressePapiers();
    }
}
