/*
 * Error reply of a token request, read from the snake_case keys error and error_description.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class TokenPisteErreur
    {
        [DataMember(Name = "error")]
        public string Erreur { get; set; }


        [DataMember(Name = "error_description")]
        public string ErreurDescription { get; set; }
    }
}
