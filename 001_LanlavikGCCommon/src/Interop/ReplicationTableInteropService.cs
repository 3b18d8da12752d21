using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="ReplicationTableInteropService"/>
    /// </summary>
    public static class ReplicationTableInteropServiceProxy
    {
        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IReplicationTableInteropService Instance
        {
            // This is the single shared instance; its connector loads when the type initializes.
            get { return _instance; }
        }

        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IReplicationTableInteropService _instance = new ReplicationTableInteropService();
    }

    /// <summary>
    /// Classe permettant de répliquer des tables vers un dossier en Paradox.
    /// </summary>
    /// <remarks>
    /// Besoin de deux delphi : un serveur en console, l'autre natif en VCL.
    /// Le serveur attend les ordres de destruction de mise à jour Paradox des tables en attente de maj.
    /// Le natif attend les ordres de mise à jour des tables.
    /// Le pont interop permet de lancer le natif a réplication des tables.
    /// </remarks>
    public class ReplicationTableInteropService : InteropServiceBase, IReplicationTableInteropService
	{

        /// <summary>
        /// Commande pour répliquer les tables en Paradox.
        /// </summary>
        private const string CommandRepliquerTables = "RepliquerTables";

		/// <summary>
		/// This manager runs on the native VCL side described in the remarks above.
		/// </summary>
		private const string ClassNameInterop = "TReplicationTableInteropManager";

        /// <summary>
		/// Constructeur
		/// </summary>
		public ReplicationTableInteropService()
		{
			//Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
			InteropObject interopConnector = new InteropObject();
			//Chargement du connecteur sur la classe TReplicationTableInteropManager
			interopConnector.TypeName = ReplicationTableInteropService.ClassNameInterop;
			interopConnector.DllName = NativeFormManagers.DllName;
			interopConnector.CallFromNativeWorld += CallFromNativeWorld;

			interopConnector.Load();
			this.SetNativeWorldConnector(interopConnector);
		}

        /// <summary>
        /// Méthode permettant de répliquer les tables en paradox à partir des tables sélectionnées
        /// </summary>
        /// <param name="tablesARepliquer">Liste des tables à répliquer</param>
        /// <returns>True si la réplication s'est bien exécutée</returns>
        public bool RepliquerTablesParadox(IEnumerable<string> tablesARepliquer)
        {
            // L'appel intéropérable retourne O si OK
            return this.ExecuteToNativeWorld(CommandRepliquerTables, SerializeHelper.Serialize(InteropHelper.IEnumerableStringToStringCollectionContainer2(tablesARepliquer))) == "O";
        }

        /// <summary>
        /// Méthode permettant de répliquer les tables en paradox à partir des tables sélectionnées
        /// <param name="tablesARepliquer">Liste des tables à répliquer</param>
        /// </summary>
        /// <returns>True si la réplication s'est bien exécutée</returns>
        public bool RepliquerTablesParadox(ReplicationTableInteropEnum tablesARepliquer)
		{
			// With no table selected, the native side is not called and the result counts as a
			// success.
			if (tablesARepliquer == ReplicationTableInteropEnum.None)
			{
				return true;
			}

		    // Each flag set in the enum becomes its data value; flags without one give null and
		    // are dropped.
		    var v = GCEnumHelper.GetFlagedDataValues(tablesARepliquer).Where(s => s != null);
			// L'appel intéropérable retourne O si OK
			return  RepliquerTablesParadox(v);
		}
    }
}
