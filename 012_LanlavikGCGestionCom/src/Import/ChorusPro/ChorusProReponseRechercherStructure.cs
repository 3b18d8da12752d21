/*
 * Structure search reply combining the return code and label with paging figures and the matching
 * ChorusProElementListeStructures entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProReponseRechercherStructure
    {
        [DataMember(Name = "codeRetour")]
        public int CodeRetour { get; set; }


        [DataMember(Name = "libelle")]
        public string Libelle { get; set; }


        [DataMember(Name = "parametresRetour")]
        public ChorusProParametresRetour ParametresRetour { get; set; }


        /// <summary>
        /// Stays null, not empty, when the reply has no listeStructures key, so callers enumerating
        /// it must check first.
        /// </summary>
        [DataMember(Name = "listeStructures")]
        public IEnumerable<ChorusProElementListeStructures> ListeStructures { get; set; }
    }
}
