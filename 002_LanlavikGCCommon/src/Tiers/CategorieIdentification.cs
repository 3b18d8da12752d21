// Missing from the first commit, written from its caller (part 005's Spanish customs register export, which picks the
// identifier of a supplier by its identification kind, Fournisseur.TypeIdentification, compared with the members as int).
// No file shows their values: numbered in the order the caller lists them, as TypeIdenFiscEnum (the fiscal number, the VAT
// number, then the other identifications).
namespace Lanlavik.GC.Common.Tiers
{
    public enum CategorieIdentification
    {
        Nif = 0,
        Tva = 1,
        CODE_TVA_FRA = 2,
        CODE_TVA_CEE = 3,
        LIBRE = 4,
        EXEMPTE = 5,
        DECLARATION_AU_CLIENT = 6,
    }
}
