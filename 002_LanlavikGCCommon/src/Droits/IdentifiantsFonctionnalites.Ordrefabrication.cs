namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region Ordre de fabrication EAU
        /// <summary>
        /// Production order actions. The entry code is Stocks.OrdreFabrication ("ORDREFABR").
        /// </summary>
        public static class Ordrefabrication
        {            
            public static readonly string OrdreFabricationCreation = "ORDREFACRE";
            public static readonly string OrdreFabricationModification = "ORDREFAMOD";
            public static readonly string OrdreFabricationSuppression = "ORDREFASUP";
            public static readonly string OrdreFabricationConsultation = "ORDREFACON";
            public static readonly string OrdreFabricationEdition = "ORDREFAEDI";
        }
        #endregion

    }
}
