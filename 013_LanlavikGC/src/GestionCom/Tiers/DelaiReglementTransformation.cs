using Lanlavik.GC.GestionCom.AutresEntites;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Classe de transformation des valeurs d'un objet DelaiReglement interop en un objet DelaiReglement métier.
	/// </summary>
	public static class DelaiReglementTransformation
	{
		/// <summary>
		/// Transformer un DelaiReglementInterop en DelaiReglement.
		/// </summary>
		/// <param name="delaiReglementInterop">le delai de l'objet interop</param>
		/// <returns>le delai de l'objet métier</returns>
		public static DelaiReglement DelaiReglementInteropVersDelaiReglement(DelaiReglementInterop delaiReglementInterop)
		{
			// The interop object must not be null; only the code, the label and the payment type
			// are copied.
			return new DelaiReglement() {
				Code = delaiReglementInterop.Code,
				Libelle = delaiReglementInterop.Libelle,
				TypeReglement = delaiReglementInterop.TypeReglement
			};
		}
	}
}
