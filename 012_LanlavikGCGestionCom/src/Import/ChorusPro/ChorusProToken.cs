/*
 * Access token reply: token, lifetime, type and scope come from snake_case keys.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProToken
    {
        [DataMember(Name = "access_token")]
        public string Token { get; set; }

        [DataMember(Name = "expires_in")]
        public int DureeVie { get; set; }

        [DataMember(Name = "token_type")]
        public string Type { get; set; }

        [DataMember(Name = "scope")]
        public string Scope { get; set; }

        /// <summary>
        /// Has no Name, so it serializes as DtGeneration; IsRequired false lets replies without it
        /// deserialize, leaving DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime DtGeneration { get; set; }
    }
}
