/*
 * Access token reply with token, lifetime and type read from snake_case keys; same shape as
 * ChorusProToken minus scope.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class TokenCodeOnLine
    {
        [DataMember(Name = "access_token")]
        public string Token { get; set; }

        [DataMember(Name = "expires_in")]
        public int DureeVie { get; set; }

        [DataMember(Name = "token_type")]
        public string Type { get; set; }

        /// <summary>
        /// May be absent from a reply without failing, since IsRequired is false; it then holds
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime DtGeneration { get; set; }
    }
}
