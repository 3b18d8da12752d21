// Missing from the first commit, written from its callers (part 013 PrestashopRules and CampagneCommunicationRules build an HTTP
// Basic authorisation with it, part 015 a mail list's content): a text in Base64, of its UTF-8 bytes (no file shows the encoding; chosen);
// and the encoding of stored identifiers, which refuses as its counterpart Decoder does.
using System;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        public static string EncoderBase64String(string valeur)
        {
            return valeur == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(valeur));
        }

        /// <summary>Encoding of stored partner identifiers (the counterpart of Decoder): the encoding is not part of these sources, so it refuses.</summary>
        public static string Encoder(string valeur)
        {
            throw new NotSupportedException("The encoding of stored identifiers is not available.");
        }
    }
}
