using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Informations sur les factures impayées des fiches info client
	/// </summary>
	public class FicheInfoClientFacturesImpayeesInterop	{
		
		/// <summary>
		/// Code de la devise
		/// <remarks>Mapping XML : CodeDeviseFac</remarks>
		/// </summary>
		[DataMember]
		public string CodeDeviseFacture { get; set; }

		/// <summary>
		/// Date de la plus ancienne facture
		/// </summary>
		[DataMember]
		public DateTime DatePlusAncienneFacture { get; set; }

		/// <summary>
		/// Montant Toutes taxes comprises de la plus ancienne facture. Mapping XML : "xxx.xx"
		/// </summary>
		[DataMember]
		public float MontantTTCPlusAncienneFacture { get; set; }

		/// <summary>
		/// Nombre de facture impayées et échues
		/// </summary>
		[DataMember]
		public int NombreDeFactureImpayees { get; set; }

		/// <summary>
		/// Numéro du document de la plus ancienne facture, Mapping XML : "NumDocFac"
		/// </summary>
		[DataMember]
		public string NumeroPlusAncienneFacture { get; set; }

	    /// <summary>
        /// Type de facturation de la plus ancienne facture, Mapping XML :"TypeFac" 
		/// </summary>
        [DataMember]
        public string TypeFacturationPlusAncienneFacture { get; set; }

		/// <summary>
		/// Montant total dû des factures en Euros
		/// </summary>
		[DataMember]
		public float MontantTotalDesFactures { get; set; }

	}
}
