/*
 * Ticket variant of the detail line rules. It adds nothing to the base initialisation.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
namespace Lanlavik.GC.GestionCom.Documents
{
	public class DocDetailVenteTicketClientRules : DocDetailVenteClientRules
	{
		public override void InitialiserDocDetailVente(IDocDetail docDetail, int compteur, out BusinessResult br)
		{
			base.InitialiserDocDetailVente(docDetail, compteur, out br);
		}
		
		/// <summary>
		/// Module-scoped description of this provider, the kind of handle passed to InstanceFor to
		/// obtain an instance.
		/// </summary>
		public static BusinessDataProviderDescription<DocDetailVenteTicketClientRules> DefaultDescription = new BusinessDataProviderDescription<DocDetailVenteTicketClientRules>(ObjectScope.Module);
	}
}
