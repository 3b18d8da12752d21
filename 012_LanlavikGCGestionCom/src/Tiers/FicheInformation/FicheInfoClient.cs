using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Fiche d'inofrmation Tiers GC
	/// </summary>
	[DataContract]
	public class FicheInfoClient : FicheInfoClientFournisseur
	{
		/// <summary>
		/// Information client sur les factures impayés
		/// </summary>
		[DataMember]
		public FicheInfoClientFacturesImpayees FicheInfoFactureImpayee { get; set; }

		/// <summary>
		/// Liste des Informatios sur les articles
		/// </summary>
		[DataMember]
		public List<FicheInfoClientArticle> FicheInfoArticle
		{
			// The private setter lets the serializer fill the list. Callers can only mutate its
			// contents.
			get { return _ficheInfoArticle; }
			private set { _ficheInfoArticle = value; }
		}
		/// <summary>
		/// Starts empty for new instances. DataContractSerializer bypasses this initializer, so a
		/// missing member leaves null.
		/// </summary>
		private List<FicheInfoClientArticle> _ficheInfoArticle = new List<FicheInfoClientArticle>();

		/// <summary>
		/// Liste des informations stats TL
		/// </summary>
		[DataMember]
		public List<FicheInfoClientStatCAHT> FicheInfoClientStatCA
		{
			// Holds one entry per period. Each entry carries its own CodePeriode and Index.
			get { return _ficheInfoClientStatCA; }
			private set { _ficheInfoClientStatCA = value; }
		}
		/// <summary>
		/// Same rule as the article list. Only objects built with new are guaranteed non-null.
		/// </summary>
		private List<FicheInfoClientStatCAHT> _ficheInfoClientStatCA = new List<FicheInfoClientStatCAHT>();
	}
}
