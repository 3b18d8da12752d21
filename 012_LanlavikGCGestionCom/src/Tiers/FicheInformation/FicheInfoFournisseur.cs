using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Fiche d'information des fournisseurs
	/// </summary>
	[DataContract]
	public class FicheInfoFournisseur : FicheInfoClientFournisseur
	{
	}
}
