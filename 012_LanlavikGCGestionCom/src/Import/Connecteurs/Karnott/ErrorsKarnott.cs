using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// List of errors
    /// </summary>
    [DataContract()]
    public class ErrorsKarnott
    {
        /// <summary>
        /// List of Error in Json
        /// </summary>
        [DataMember(Name = "errors")]
        public List<ErrorKarnott> Erreurs { get; private set; }

        /// <summary>
        /// Constructors
        /// </summary>
        public ErrorsKarnott()
        {
            // The DataContract serializer does not run this constructor when deserializing, so
            // after reading a payload with no "errors" member this list can be null; it is empty
            // only for instances built in code.
            Erreurs = new List<ErrorKarnott>();
        }
    }
}
