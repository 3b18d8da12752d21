using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
	/// <summary>
	/// Interface à remplir pour implenter des services dont le nom des méthodes
	/// va être décliné en variantes COM en fonction du poste.
	/// 
    /// Ce service va permettre de gérer des infos domaines du domaine initialisé
	/// </summary>
	public interface IInfosDomaineInteropService
	{
		/// <summary>
		/// Retourne les parametres infos domaines
		/// </summary>
        /// <returns> infos domaines </returns>
		InfosDomaine ChargerInfosDomaine();

        /// <summary>Retourne les parametres quantité</summary>
        /// <returns> paramquantite</returns>
        ParamQuantite ChargerParamQuantite();
    }
}
