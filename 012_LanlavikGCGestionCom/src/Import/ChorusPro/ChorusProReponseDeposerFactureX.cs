/*
 * Reply to a flux deposit: a return code and label, then the deposit number, date and syntax.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProReponseDeposerFactureX
    {
        [DataMember(Name = "codeRetour")]
        public int CodeRetour { get; set; }


        [DataMember(Name = "libelle")]
        public string Libelle { get; set; }


        [DataMember(Name = "numeroFluxDepot")]
        public string NumeroFluxDepot { get; set; }


        /// <summary>
        /// The deposit date stays the raw string from the reply; nothing here parses it into a
        /// DateTime.
        /// </summary>
        [DataMember(Name = "dateDepot")]
        public string DateDepot { get; set; }


        [DataMember(Name = "syntaxeFlux")]
        public string SyntaxeFlux { get; set; }
    }
}
