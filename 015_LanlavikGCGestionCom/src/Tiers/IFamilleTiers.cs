/*
 * List commands of a tiers family screen: Excel export with its can-execute check, clipboard copy
 * of the selection, and printing.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface IFamilleTiers
    {
        #region Commandes

        bool ExporterContenuListeDansExcelCanExecute { get; }

        void ExporterContenuListeDansExcel();

        void CopierSelectionListeDansPressePapiers();

        void ImprimerListe();
        #endregion
    }
}
