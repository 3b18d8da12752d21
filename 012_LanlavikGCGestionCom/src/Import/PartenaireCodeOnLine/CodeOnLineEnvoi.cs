/*
 * Summarises a send run: how many products failed and succeeded, the time of the last send
 * (nullable, so it can be unset), and its report lines. The report list starts empty and cannot be
 * replaced from outside, so callers append to it.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineEnvoi
    {
		[DataMember]
		public int NbProduitsEnvoiEchec { get; set; }

		[DataMember]
		public int NbProduitsEnvoiReussi { get; set; }

		[DataMember]
		public DateTime? HeureDernierEnvoi { get; set; }

        [DataMember]
        public List<CodeOnLineRapportLigneMessageSynchro> LignesRapport {
            get { return _lignesRapport; }
            private set { _lignesRapport = value; }
        }
        private List<CodeOnLineRapportLigneMessageSynchro> _lignesRapport = new List<CodeOnLineRapportLigneMessageSynchro>();

		/// <summary>
		/// Unlike the other key properties here, this one has a public setter, so a caller can
		/// overwrite the generated Guid.
		/// </summary>
		[DataMember]
        [Key]
        public Guid IdFictif { get; set; } = Guid.NewGuid(); 
	}
}
