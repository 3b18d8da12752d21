// Missing from the first commit, written from its callers (VinAlcDAL/VinAlcService callers of parts 005, 009 and 014): what a
// load of wines and spirits (VinAlc) is asked to bring. No file shows the members' values.
namespace Lanlavik.GC.ComptaMat.Parametre
{
    public enum VinAlcChargementEnum
    {
        Aucun,
        Simple,
        CarAccise,
        VinAlc_Lignes,
        Publics,
        AlimenterCombo,
        AvecCategoriesProduit,
        VinAlcPlusComplement,
        ChargerAutresCaracteristiquesNecessairesALaCreationOuModificationMvtsDivers,
    }
}
