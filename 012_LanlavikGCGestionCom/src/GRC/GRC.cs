using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
	#region ActionCommercialeListe
	/// <summary>
	/// Class métier décrivant une Action Commerciale pour la liste.
	/// </summary>
	[DataContract]
	public class ActionCommercialeListe:Common.IVisibiliteEntite
	{
		#region Propriétés

		/// <summary>
		/// Code Action Commerciale
		/// </summary>
		[DataMember]
		public string Code { get; set; }

		/// <summary>
		/// Libellé de l'action commerciale
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }

		/// <summary>
		/// Libellé de la période
		/// </summary>
		[DataMember]
		public string LibellePeriode { get; set; }

		/// <summary>
		/// Date de début se l'action commerciale ponctuelle
		/// </summary>
		[DataMember]
		public DateTime? DateDebut { get; set; }

		/// <summary>
		/// Date de fin se l'action commerciale ponctuelle
		/// </summary>
		[DataMember]
		public DateTime? DateFin { get; set; }

		/// <summary>
		/// Indique si l'action commerciale est une action périodique
		/// </summary>
		/// <remarks>
		/// Le principal rôle d'une action commerciale périodique est de ne pas permettre la création de nouvelles campagnes.
		/// Leur usage est plutôt dans les statistiques pour voir qu'il y a eu des actions commerciales périodiques (exemple: 
		/// Envoi des vœux) effectuées sur une période (2011 par exemple).
		/// </remarks>
		[DataMember]
		public bool EstPeriodique { get; set; }

		/// <summary>
		/// Id de l'action commerciale
		/// </summary>
		[DataMember]
		public Guid ActionCommercialeId { get; set; }

		///<summary>
		///Id de la période
		///</summary>
		[Key]
		[DataMember]
		public Guid PeriodeId { get; set; }

		/// <summary>
		/// Visibilité de l'action commerciale
		/// </summary>
		[DataMember]
		public bool Visibilite { get; set; }

		/// <summary>
		/// Liste des Id des foires et salons de l'action commerciale.
		/// </summary>
		[DataMember]
		public List<Guid> ListeFoireSalonId { get { return _listeFoireSalonId; } private set { _listeFoireSalonId = value; } }
		/// <summary>
		/// DataContractSerializer runs neither constructors nor field initializers, so after
		/// deserialization this list is null if the member is absent from the payload. The private
		/// setter is what lets the serializer assign it.
		/// </summary>
		private List<Guid> _listeFoireSalonId = new List<Guid>();

		#endregion Propriétés
	}
	#endregion ActionCommercialeListe

	#region ActionCommercialeListeFiltre
	/// <summary>
	/// Class métier décrivant les filtres appliqués sur la liste des Action Commerciales.
	/// </summary>
	[DataContract]
	public class ActionCommercialeListeFiltre:Common.IVisibiliteEntite
	{
		#region Propriétés

		/// <summary>
		/// Date de début se l'action commerciale ponctuelle
		/// </summary>
		[DataMember]
		public DateTime? DateDebut { get; set; }

		/// <summary>
		/// Date de fin se l'action commerciale ponctuelle
		/// </summary>
		[DataMember]
		public DateTime? DateFin { get; set; }

		/// <summary>
		/// Indique si l'action commerciale est une action périodique
		/// </summary>
		/// <remarks>
		/// Le principal rôle d'une action commerciale périodique est de ne pas permettre la création de nouvelles campagnes.
		/// Leur usage est plutôt dans les statistiques pour voir qu'il y a eu des actions commerciales périodiques (exemple: 
		/// Envoi des vœux) effectuées sur une période (2011 par exemple).
		/// </remarks>
		[DataMember]
		public bool EstPeriodique { get; set; }

		/// <summary>
		/// Date de recherche pour la récupération des actions commerciales valides sur la période.
		/// </summary>
		[DataMember]
		public DateTime? DateDeRecherche { get; set; }

		/// <summary>
		/// Visibilité de l'action commerciale
		/// </summary>
		[DataMember]
		public bool Visibilite { get; set; }

		/// <summary>
		/// Liste des Id des foires et salons de l'action commerciale.
		/// </summary>
		[DataMember]
		public List<Guid> ListeFoireSalonId { get { return _listeFoireSalonId; } private set { _listeFoireSalonId = value; } }
		/// <summary>
		/// Same rule as the list type above: only construction in code guarantees a non-null empty
		/// list. A deserialized filter with no ListeFoireSalonId element carries null here.
		/// </summary>
		private List<Guid> _listeFoireSalonId = new List<Guid>();

		#endregion Propriétés
	}
	#endregion ActionCommercialeListeFiltre

	#region ActionCommercialePeriodeListe
	/// <summary>
	/// Class métier décrivant une Période pour la liste.
	/// </summary>
	[DataContract]
	public class ActionCommercialePeriodeListe
	{
		#region Propriétés

		///<summary>
		///Id de la période
		///</summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Libellé de la période
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }

		#endregion Propriétés
	}
	#endregion ActionCommercialePeriodeListe

	#region PeriodeGRC
	/// <summary>
	/// Class métier décrivant une Période de ActionCommerciale.
	/// </summary>
	[DataContract]
	public class PeriodeGRC
	{
		#region Propriétés

		/// <summary>
		/// Coût de revient de la période
		/// </summary>
		[DataMember]
		public decimal? CoutRevient { get; set; }

		/// <summary>
		/// Date de début de la période
		/// </summary>
		[DataMember]
		public DateTime? DateDebut { get; set; }

		/// <summary>
		/// Date de fin la période
		/// </summary>
		[DataMember]
		public DateTime? DateFin { get; set; }

		/// <summary>
		/// Commentaire de la période
		/// </summary>
		[DataMember]
		public string Detail { get; set; }

		///<summary>
		///Id de la période
		///</summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Libellé de la période
		/// </summary>
		[DataMember]
		public string LibellePeriode { get; set; }

		/// <summary>
		/// Liste des Id de FoireSalon de la période
		/// </summary>
		[DataMember]
		public List<Guid> ListeFoireSalonId { get { return _listeFoireSalonId; } private set { _listeFoireSalonId = value; } }
		/// <summary>
		/// Non-null only for instances built in code. Deserialization assigns through the private
		/// setter and skips this initializer.
		/// </summary>
		private List<Guid> _listeFoireSalonId = new List<Guid>();

		/// <summary>
		/// Liste des Id de PieceJointe de la période
		/// </summary>
		[DataMember]
		public List<Guid> ListePieceJointeId { get { return _listePieceJointeId; } private set { _listePieceJointeId = value; } }
		/// <summary>
		/// Same as the list above: starts empty when built in code, and is null after
		/// deserialization if the member was not sent.
		/// </summary>
		private List<Guid> _listePieceJointeId = new List<Guid>();

		/// <summary>
		/// Liste des couts de revient à appliquer à la période
		/// </summary>
		[DataMember]
		public List<CoutRevientGRC> CoutsRevient { get { return _coutsRevient; } private set { _coutsRevient = value; } }
		/// <summary>
		/// Costs are kept apart from the nullable CoutRevient total. Nothing in this type keeps the
		/// total equal to the sum of Montant; for example, entries of 100 and 50 do not set
		/// CoutRevient to 150.
		/// </summary>
		private List<CoutRevientGRC> _coutsRevient = new List<CoutRevientGRC>();

		#endregion Propriétés
	}
	#endregion PeriodeGRC

	#region CoutRevientGRC
	/// <summary>
	/// Class métier décrivant un Cout de revient de Periode.
	/// </summary>
	[DataContract]
	public class CoutRevientGRC
	{
		#region Propriétés

		/// <summary>
		/// Id du Frai
		/// </summary>
		[DataMember]
		public Guid FraiId { get; set; }

		/// <summary>
		/// Montant du coût de revient
		/// </summary>
		[DataMember]
		public decimal Montant { get; set; }

		#endregion Propriétés
	}
	#endregion CoutRevientGRC

}
