// Stand-in for the maker's framework (Lanlavik.Data): the e-mail format check of BusinessHelper and
// BusinessResult.Clear, which takes back the violations of one error kind.
using System.Text.RegularExpressions;

namespace Lanlavik.Data
{
    public static partial class BusinessHelper
    {
        /// <summary>The error kind of a malformed e-mail (the callers take it back under 2003).</summary>
        public const int ErreurFormatEmail = 2003;

        private static readonly Regex FormatEmail = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static void CheckEmail(string email, out BusinessResult result, BusinessViolationLevel level = BusinessViolationLevel.Error)
        {
            result = new BusinessResult();
            if (email == null || !FormatEmail.IsMatch(email.Trim()))
            {
                result.Violations.Add(ErreurFormatEmail, level, "Le format de l'adresse e-mail n'est pas valide : {0}", email);
            }
        }
    }

    public partial class BusinessResult
    {
        public void Clear(int errorKind)
        {
            Violations.RemoveAll(v => v.ErrorKind == errorKind);
        }
    }
}
