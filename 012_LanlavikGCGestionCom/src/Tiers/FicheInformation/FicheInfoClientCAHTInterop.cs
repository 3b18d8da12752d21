using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Permet trouver des informations stats par Tl pour les fiches info client
	/// </summary>
	public class FicheInfoClientCAHTInterop
	{
		/// <summary>
		/// Chiffre d'affaire du client
		/// </summary>
		[DataMember]
		public float ChiffreAffaire { get; set; }

		/// <summary>
		/// Le code de la période
		/// </summary>
		[DataMember]
		public string CodePeriode { get; set; }

		/// <summary>
		/// L'ordre de la période
		/// </summary>
		[DataMember]
		public int Ordre { get; set; }

		/// <summary>
		/// La période
		/// </summary>
		[DataMember]
		public int Periode { get; set; }
	}
}
