/*
 * Holds the lookup parameters for expeditions. ExpeditionLookupModule reads Mode to choose between
 * loading every expedition and loading only the ids in ListeDocumentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.CodeAnalysis.Annotations;
using Lanlavik.GC.Expeditions.Entities;

namespace Lanlavik.GC.GestionCom.Expeditions.Lookup
{
    public class ExpeditionLookupFilter
	{		
		#region Properties
		[DataMember]
		public ExpeditionCst.ModeExpeditionEnum Mode { get; set; }

		[DataMember]
		public List<Guid> ListeDocumentId { get; set; }

        [DataMember]
        public bool RechercheParExpeditionId { get; set; }
		#endregion

		#region Ctor
		public ExpeditionLookupFilter()
		{
		}				
		#endregion		
	}
}
