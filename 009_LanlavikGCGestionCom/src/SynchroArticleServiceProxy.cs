using System;

namespace Lanlavik.GC.GestionCom
{
	public class SynchroArticleServiceProxy
	{
		// Constructeur caché (cet objet ne contient que des méthodes statiques destinées à être accessibles partout sur le poste client)
		private SynchroArticleServiceProxy()
        {
        }

        /// <summary>
        /// Récupère l'instance du SynchroArticleService à utiliser
        /// </summary>
        public static ISynchroArticleService Instance
        { 
            get
            {
                return _instance;
            }
        }

		/// <summary>
		/// One shared instance is created when the class is first used, and every client caller
		/// gets that same object.
		/// </summary>
		private static ISynchroArticleService _instance = new SynchroArticleService();
	}
}
