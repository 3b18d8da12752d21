// Missing from the first commit, written from its caller (part 005's Spanish agricultural register export, which picks the
// identifier of a supplier by its identification kind, Fournisseur.TypeIdentification, a plain int): the identification kinds
// as int constants (the caller switches an int on them). No file shows their values: numbered in the order the caller lists them.
namespace Lanlavik.GC.Common
{
    public static class TypeIdenFiscEnum
    {
        public const int Siret = 0;
        public const int Tva = 1;
        public const int TaxIdentificationNumber = 2;
        public const int FiscalCode = 3;
        public const int Autre = 4;
        public const int RNA = 5;
        public const int RIDET = 6;
    }
}
