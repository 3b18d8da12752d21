// Missing from the first commit: kind of an additional product (sugar, must, liqueur, yeast...), stored
// in Cuverie.PdtAdditionnel.TypePdtAdditionnelId through EnumHelper.GetDataValue. The values are the
// ones its callers (parts 006, 013, 014, 015) name; no file shows their stored codes, so a value's
// data value is its name.
namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypePdtAdditionnelEnum
    {
        Sucre,
        MCR,
        MCR_AdditionLiquide,
        Moult,
        Liqueur,
        Levure,
        Bacteria,
        Acide,
        Acidifiant,
        Chapalisant,
        Collage,
        Coupage,
        Oenologique,
        EauDeVie,
        Armagnac,
        Raisonnement,
        Retombe,
        ProduitAuxLauresProprietaire,
        ProduitAuxLauresTiers,
        ProduitUniteContenu,
        // named by the chaptalisation entry (015: the liqueur put in contact, the sugar melt); no file shows their codes: the next free values
        LiqueurMiseEnContact = 20, FonteSucre = 21,
    }
}
