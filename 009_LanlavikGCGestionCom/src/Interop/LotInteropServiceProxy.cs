namespace Lanlavik.GC.GestionCom.Interop
{
    using System;

    /// <summary>
    /// Service Interopérable pour gérer des lots
    /// </summary>
    public class LotInteropServiceProxy
    {
        /// <summary>
        /// Gestionnaire d'interopérabilité des lots
        /// </summary>
        private static ILotInteropService _instance = new LotInteropService();

        /// <summary>
        /// Constructeur privé pour éviter la création inutile
        /// </summary>
        private LotInteropServiceProxy()
        { 
 
        }

        /// <summary>
        /// Renvoi l'instance courante
        /// </summary>         
        public static ILotInteropService Instance
        {
            get 
            {
                return _instance;
            }
        }
    }
}
