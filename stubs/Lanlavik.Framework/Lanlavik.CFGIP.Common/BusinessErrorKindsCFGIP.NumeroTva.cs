// Stand-in for the maker's CFGIP error kinds (Lanlavik.CFGIP.Common.BusinessErrorKindsCFGIP): an intra-community VAT
// number whose form is wrong, and the online check of such a number, which cannot be reached here.
namespace Lanlavik.CFGIP.Common
{
    public partial class BusinessErrorKindsCFGIP
    {
        public static readonly int NumeroTvaNonValide = GetNewId(993000, 4);
        public static readonly int VerificationTvaIndisponible = GetNewId(993000, 5);
    }
}
