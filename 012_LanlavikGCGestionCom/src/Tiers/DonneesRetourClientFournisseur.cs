using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Entité de définition des paramètres du retour d'une validation de clientFournisseur
	/// </summary>
	[DataContract(Name = "DonneesRetourClientFournisseur")]
	public class DonneesRetourClientFournisseur
	{
		/// <summary>
		/// Code du tiers associé au retour
		/// </summary>
		[DataMember]
		public string Code { get; set; }

        /// <summary>
        /// Numéro de compte comptable du tiers associé au retour
        /// </summary>
        [DataMember]
        public string CompteComptable { get; set; }

        /// <summary>
        /// True si le compte générale a été saisi à la main par l'utilisateur
        /// </summary>
        [DataMember]
        public bool CompteDejaUtilise { get; set; }

		/// <summary>
		/// True si le TiersComptable associé au tiers a déjà un code
		/// </summary>
		[DataMember]
		public bool CodeExistantEnCompta { get; set; }
    }
}
