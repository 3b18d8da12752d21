/*
 * Client/supplier entry actions: focus the code field, export the list to Excel behind a
 * can-execute check, copy the list to the clipboard, and print it.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public interface ISaisieClientFournisseurModule
    {
        #region Méthodes

        void MettreFocusSurCode();
	    bool ExporterContenuListeDansExcelCanExecute { get; }
        void ExporterContenuListeDansExcel();
        void CopierListeDansPressePapiers();
        void ImprimerListe();
        #endregion
    }
}
