/*
 * Gives callers one shared IFamArtInteropService through the static Instance property; the private
 * constructor stops other code from creating this holder class.
 */
using Lanlavik.ComptaMat.Articles;
using Lanlavik.ComptaMat.Familles;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.UIEntities.Produits;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
	public class FamArtInteropServiceProxy
	{
		/// <summary>
		/// Constructeur privé
		/// </summary>
		private FamArtInteropServiceProxy()
			: base()
		{
		}

		#region InteropService

		public static IFamArtInteropService Instance { get { return _instance; } }

		/// <summary>
		/// Created by the static field initializer before Instance first reads it, so every caller
		/// shares this one object.
		/// </summary>
		static IFamArtInteropService _instance = new FamArtInteropService();

		#endregion
	}
}
