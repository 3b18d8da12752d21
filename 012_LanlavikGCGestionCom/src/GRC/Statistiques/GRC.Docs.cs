using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
	#region ActionCommercialeStatistiques
	/// <summary>
	/// Class métier décrivant les statistiques d'une action commerciale.
	/// </summary>
	[DataContract]
	public class ActionCommercialeStatistiques
	{
		#region Propriétés

		/// <summary>
		/// Statistiques client.
		/// </summary>
		[DataMember]
		public List<ActionCommercialeStatistiquesClient> StatistiquesClients { get { return _statistiquesClients; } private set { _statistiquesClients = value; } }
		/// <summary>
		/// Each of the four statistics lists is created empty when built in code. Deserialization
		/// bypasses the initializer and fills it through the private setter, or leaves it null if
		/// the member is missing.
		/// </summary>
		private List<ActionCommercialeStatistiquesClient> _statistiquesClients = new List<ActionCommercialeStatistiquesClient>();

		/// <summary>
		/// Statistiques article.
		/// </summary>
		[DataMember]
		public List<ActionCommercialeStatistiquesArticle> StatistiquesArticles { get { return _statistiquesArticles; } private set { _statistiquesArticles = value; } }
		/// <summary>
		/// Same as the client statistics list: empty when built in code, possibly null after
		/// deserialization.
		/// </summary>
		private List<ActionCommercialeStatistiquesArticle> _statistiquesArticles = new List<ActionCommercialeStatistiquesArticle>();

		/// <summary>
		/// Statistiques document.
		/// </summary>
		[DataMember]
		public List<ActionCommercialeStatistiquesDocument> StatistiquesDocuments { get { return _statistiquesDocuments; } private set { _statistiquesDocuments = value; } }
		/// <summary>
		/// Same as the client statistics list: empty when built in code, possibly null after
		/// deserialization.
		/// </summary>
		private List<ActionCommercialeStatistiquesDocument> _statistiquesDocuments = new List<ActionCommercialeStatistiquesDocument>();

		/// <summary>
		/// Statistiques synthèse.
		/// </summary>
		[DataMember]
		public List<ActionCommercialeStatistiquesSynthese> StatistiquesSyntheses { get { return _statistiquesSyntheses; } private set { _statistiquesSyntheses = value; } }
		/// <summary>
		/// Synthesis rows also carry counters such as NombreClientsContactes and
		/// NombreClientsNonContactes as plain ints. This type does not require them to add up to
		/// any total.
		/// </summary>
		private List<ActionCommercialeStatistiquesSynthese> _statistiquesSyntheses = new List<ActionCommercialeStatistiquesSynthese>();

		#endregion Propriétés
	}
	#endregion ActionCommercialeStatistiques

	#region ActionCommercialeStatistiquesClient
	/// <summary>
	/// Class métier décrivant les statistiques d'une action commerciale sur la partie client.
	/// </summary>
	[DataContract]
	public class ActionCommercialeStatistiquesClient: Documents.StatistiquesSurDocuments
	{
		#region Propriétés

		/// <summary>
		/// Identifiant d'action commerciale.
		/// </summary>
		[DataMember]
		public Guid ActionCommercialeId { get; set; }

		/// <summary>
		/// Indique si le client a été contacté.
		/// </summary>
		[DataMember]
		public bool EstContacte { get; set; }

		/// <summary>
		/// Indique si le client est un nouveau client ou non.
		/// </summary>
		[DataMember]
		public bool EstNouveauClient { get; set; }

		///<summary>
		///Identifiant de période.
		///</summary>
		[DataMember]
		public Guid PeriodeId { get; set; }

		/// <summary>
		/// Identifiant de tiers.
		/// </summary>
		[DataMember]
		public Guid TiersId { get; set; }

		#endregion Propriétés
	}
	#endregion ActionCommercialeStatistiquesClient

	#region ActionCommercialeStatistiquesArticle
	/// <summary>
	/// Class métier décrivant les statistiques d'une action commerciale sur la partie article.
	/// </summary>
	[DataContract]
	public class ActionCommercialeStatistiquesArticle: Documents.StatistiquesSurDocuments
	{
		#region Propriétés

		/// <summary>
		/// Identifiant d'action commerciale.
		/// </summary>
		[DataMember]
		public Guid ActionCommercialeId { get; set; }

		/// <summary>
		/// Identifiant d'article.
		/// </summary>
		[DataMember]
		public Guid ArticleId { get; set; }

		///<summary>
		///Identifiant de période.
		///</summary>
		[DataMember]
		public Guid PeriodeId { get; set; }

		/// <summary>
		/// Unité de vente.
		/// </summary>
		[DataMember]
		public string UniteVenteCode { get; set; }

		#endregion Propriétés
	}
	#endregion ActionCommercialeStatistiquesArticle

	#region ActionCommercialeStatistiquesDocument
	/// <summary>
	/// Class métier décrivant les statistiques d'une action commerciale sur la partie document.
	/// </summary>
	[DataContract]
	public class ActionCommercialeStatistiquesDocument: Documents.StatistiquesSurDocuments
	{
		#region Propriétés

		/// <summary>
		/// Identifiant de document.
		/// </summary>
		[DataMember]
		public Guid DocumentId { get; set; }

		///<summary>
		///Identifiant de période.
		///</summary>
		[DataMember]
		public Guid PeriodeId { get; set; }

		#endregion Propriétés
	}
	#endregion ActionCommercialeStatistiquesDocument

	#region ActionCommercialeStatistiquesSynthese
	/// <summary>
	/// Class métier décrivant les statistiques d'une action commerciale sur la partie synthèse.
	/// </summary>
	[DataContract]
	public class ActionCommercialeStatistiquesSynthese: Documents.StatistiquesSurDocuments
	{
		#region Propriétés

		/// <summary>
		/// Identifiant d'action commerciale.
		/// </summary>
		[DataMember]
		public Guid ActionCommercialeId { get; set; }

		/// <summary>
		/// Montant du coût de revient.
		/// </summary>
		[DataMember]
		public decimal CoutRevient { get; set; }

		/// <summary>
		/// Nombre d'article par client.
		/// </summary>
		[DataMember]
		public double NombreArticlesClient { get; set; }

		/// <summary>
		/// Nombre d'anciens clients.
		/// </summary>
		[DataMember]
		public int NombreAnciensClients { get; set; }

		/// <summary>
		/// Nombre de client contacté.
		/// </summary>
		[DataMember]
		public int NombreClientsContactes { get; set; }

		/// <summary>
		/// Nombre de clients non contactés.
		/// </summary>
		[DataMember]
		public int NombreClientsNonContactes { get; set; }

		///<summary>
		///Identifiant de période.
		///</summary>
		[DataMember]
		public Guid PeriodeId { get; set; }

		#endregion Propriétés
	}
	#endregion ActionCommercialeStatistiquesSynthese

}
