namespace Lanlavik.GC.GestionCom.Compta {
	using Lanlavik.Data;
	using Lanlavik.GC.Common.Tiers;
	
	/// <summary>
	/// Interface pour les règles des objets de la compta.
	/// </summary>
	public interface IComptaUIRulesDataProvider {
		/// <summary>
		/// Donne les paramétres généraux de la compta.
		/// </summary>
		/// <returns>Les paramétres généraux</returns>
		BusinessResult<ComptaDossierParam> DonnerDossierParam();
		/// <summary>
		/// Donne une entrepriseFacturante pour une société sélectionnée.
		/// </summary>
		/// <param name="societe">La société recherchée.</param>
		/// <returns>Une entreprise comptable.</returns>
		BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(System.Guid societe);
		/// <summary>
		/// Donne le compte correspondant au paramétre demandé.
		/// </summary>
		/// <param name="compte">Le paramétre recherché</param>
		/// <param name="criteres">Le critére de recherche</param>
		/// <returns>Le compte correspondant au parametre</returns>
		BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres);
	}
}
