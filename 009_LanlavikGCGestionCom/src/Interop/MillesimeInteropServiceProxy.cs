using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Proxy du service d'interop pour les millésimes
	/// </summary>
	public class MillesimeInteropServiceProxy
	{
		#region Constructeur

		/// <summary>
		/// The private constructor keeps all access going through Instance.
		/// </summary>
		private MillesimeInteropServiceProxy()
		{ }

		#endregion

		#region Variables

		/// <summary>
		/// The instance is created once, when the type is first used, and is shared by all callers.
		/// </summary>
		private static IMillesimeInteropService  _instance = new MillesimeInteropService();

		#endregion

		#region Propriétés

		/// <summary>
		/// Renvoi l'instance du service proxy Interop pour les millésimes
		/// </summary>
		public static IMillesimeInteropService Instance
		{
			get { return _instance; }
		}

		#endregion
	}
}
