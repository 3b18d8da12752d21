/*
 * Request body pairing a flux's file content and file name with its syntax and a signature flag,
 * each read and written under its lowercase-first key.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProDeposerFlux
    {
        [DataMember(Name = "fichierFlux")]
        public string FichierFlux { get; set; }


        [DataMember(Name = "nomFichier")]
        public string NomFichier { get; set; }


        [DataMember(Name = "syntaxeFlux")]
        public string SyntaxeFlux { get; set; }


        [DataMember(Name = "avecSignature")]
        public bool AvecSignature { get; set; }
    }
}
