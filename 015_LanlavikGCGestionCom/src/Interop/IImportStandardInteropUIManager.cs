/*
 * Declares the UI actions for a standard import: opening the import choice window, and saving four
 * code/label interop collections for TVA situation, payment delays, payment modes and tariff
 * categories.
 */
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IImportStandardInteropUIManager
    {
        void OuvrirFenetreChoixImportSoftRioja();
        void SauverSituationTva(GCCodeLibelleInteropCollectionContainer codeLibelleInteropSituationTVA);
        void SauverDelaisReglement(GCCodeLibelleInteropCollectionContainer codeLibelleDelaisRglt);
        void SauverModeReglement(GCCodeLibelleInteropCollectionContainer codeLibelleModeRglt);
        void SauverCategorieTarifaire(GCCodeLibelleInteropCollectionContainer codeLibelleCategorieTarifaire);
    }
}
