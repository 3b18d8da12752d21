using System;
using System.Collections.Generic;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Expedition
	/// </summary>
	[DataContract()]
	public class Expedition
	{
		#region Membres de Expedition

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Numero d'expedition
		/// </summary>
		[DataMember()]
		public int? Nr { get; set; }

		/// <summary>
		/// Date d'expedition
		/// </summary>
		[DataMember()]
		public DateTime DtExpedition { get; set; }

		/// <summary>
		/// Consignes d'expedition
		/// </summary>
		[DataMember()]
		public String ConsignesExpedition { get; set; }

		/// <summary>
		/// Documents fournis au transport
		/// </summary>
		[DataMember()]
		public String CMRDocumentsFournis { get; set; }

		/// <summary>
		/// Commentaire palette
		/// </summary>
		[DataMember()]
		public String CommentairePalette { get; set; }

		#region Collection

		/// <summary>
		/// List des documents liés à l'expdition (par soucis de performance)
		/// </summary>
		private List<Guid> _listeDocId = new List<Guid>();
		/// <summary>
		/// Only the ids of the linked documents are kept here, which avoids loading and serializing
		/// the full documents with the shipment.
		/// </summary>
		[DataMember()]
		public List<Guid> ListeDocId
		{
			get { return _listeDocId; }
			private set { _listeDocId = value; }
		}

		/// <summary>
		/// Colisages
		/// </summary>
		private List<Colisage> _colisages = new List<Colisage>();
		/// <summary>
		/// Colisages
		/// </summary>
		[DataMember()]
		public List<Colisage> Colisages
		{
			// DataContractSerializer skips the field initializer, so a payload without Colisages
			// yields null here rather than an empty list.
			get { return _colisages; }
			private set { _colisages = value; }
		}

		/// <summary>
		/// Documents d'expedition
		/// </summary>
		[DataMember()]
		public List<GestionCom.Documents.DocumentExpedition> DocumentsExpeditions
		{
			get 
			{ 
				// The full document links are carried alongside ListeDocId; callers using either
				// one should keep them in step.
				return _documentsExpeditions; 
			}
			private set { _documentsExpeditions = value; }
		}
		private List<GestionCom.Documents.DocumentExpedition> _documentsExpeditions = new List<GestionCom.Documents.DocumentExpedition>() ;

		#endregion

		#endregion

	}
}
