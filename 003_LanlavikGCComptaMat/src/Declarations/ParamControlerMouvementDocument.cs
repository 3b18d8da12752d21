namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Lanlavik.Common;

	/// <summary>
	/// Paramètres additionnels pour la méthode ControlerMouvementDocument
	/// </summary>
	public class ParamControlerMouvementDocument
	{
		/// <summary>
		/// Dictionnaire associant l'identifiant d'un titre de mouvement à un booléen déterminant si il doit être sélectionnable par l'utilisateur pour des mouvements négatifs (Sortie)
		/// l'information est utilisée pour le contrôle des documents
		/// </summary>
		[DataMember]
		public Dictionary<Guid, bool> DicEstMouvementNegatifInterdit
		{
			get { return this._dicEstMouvementNegatifInterdit; }
			private set { this._dicEstMouvementNegatifInterdit = value; }
		}
		/// <summary>
		/// Keyed by titre de mouvement id. The indexer throws KeyNotFoundException for a title with
		/// no entry, so read with TryGetValue where not every title is present. Add throws on a
		/// duplicate id, while the indexer setter overwrites.
		/// </summary>
		private Dictionary<Guid, bool> _dicEstMouvementNegatifInterdit = new Dictionary<Guid, bool>();


		/// <summary>
		/// Dictionnaire associant l'idenfifiant d'un titre de mouvement à un booléen déterminant si il doit être sélectionnable par l'utilisateur pour des mouvements comportant des décimales en logé
		/// l'information est utilisée pour le contrôle des documents
		/// Exemple : un produit alcoolique converti en logé pour ne plus être décimal ne peut être sorti en mode logé
		/// </summary>
		[DataMember]
		public Dictionary<Guid, bool> DicEstMouvementLogeDecimalInterdit
		{
			get { return this._dicEstMouvementLogeDecimalInterdit; }
			private set { this._dicEstMouvementLogeDecimalInterdit = value; }
		}
		/// <summary>
		/// Same lookup rules as the negative-movement dictionary.
		/// </summary>
		private Dictionary<Guid, bool> _dicEstMouvementLogeDecimalInterdit = new Dictionary<Guid, bool>();


		/// <summary>
		/// Dictionnaire associant l'idenfifiant d'un titre de mouvement à un booléen déterminant si il doit être sélectionnable par l'utilisateur pour une déclaration des douanes au AD - CRD Tiers
		/// l'information est utilisée pour le contrôle des documents
		/// </summary>
		[DataMember]
		public Dictionary<Guid, bool> DicEstMouvementSuspenduAvecCRDTiersInterdit
		{
			get { return this._dicEstMouvementSuspenduAvecCRDTiersInterdit; }
			private set { this._dicEstMouvementSuspenduAvecCRDTiersInterdit = value; }
		}
		/// <summary>
		/// Same lookup rules. The three dictionaries are filled separately, so a title may be
		/// present in one and absent from another.
		/// </summary>
		private Dictionary<Guid, bool> _dicEstMouvementSuspenduAvecCRDTiersInterdit = new Dictionary<Guid, bool>();
	}
}
