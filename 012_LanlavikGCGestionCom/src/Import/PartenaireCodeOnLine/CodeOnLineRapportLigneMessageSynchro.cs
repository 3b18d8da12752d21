/*
 * One report line of a synchronisation, holding a message type, text and an optional product Guid.
 * IdFictif has no initializer, so whoever creates the line must assign it.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineRapportLigneMessageSynchro
    {
        [Key]
        [DataMember]
        public Guid IdFictif { get; set; }

        [DataMember]
        public Guid? ProduitId { get; set; }

        [DataMember]
        public CodeOnLineRapportTypeLigneMessageSynchro TypeMessage { get; set; }

        [DataMember]
        public string Texte { get; set; }
    }
}
