// Stands in for the maker's CFGIP error kinds by subject (Lanlavik.CFGIP.Common.BusinessErrorResCFGIP): those of the
// companies and establishments (registration number and tax references of the wrong length or key), as the invoicing
// company's entry screen (015) reports them; numbered after BusinessErrorKindsCFGIP's in the same range.
using Lanlavik.Data;

namespace Lanlavik.CFGIP.Common
{
    public static partial class BusinessErrorResCFGIP
    {
        public static partial class EntreprisesEtablissements
        {
            public static readonly int LongueurSiretNonValide = BusinessErrorKinds.GetNewId(993000, 4);
            public static readonly int CleSiretNonValide = BusinessErrorKinds.GetNewId(993000, 5);
            public static readonly int LongueurCodeServiceNonValide = BusinessErrorKinds.GetNewId(993000, 6);
            public static readonly int LongueurCDINonValide = BusinessErrorKinds.GetNewId(993000, 7);
            public static readonly int LongueurCleNonValide = BusinessErrorKinds.GetNewId(993000, 8);
            public static readonly int LongueurNumeroDossierNonValide = BusinessErrorKinds.GetNewId(993000, 9);
            public static readonly int LongueurSIENonValide = BusinessErrorKinds.GetNewId(993000, 10);
        }
    }
}
