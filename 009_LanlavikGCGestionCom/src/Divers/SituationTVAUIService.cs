using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Divers
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de service UI de l'entité <see cref="SituationTVA"/>.
    /// </summary>
    public class SituationTVAUIService : Common.UIServiceListeCacheBase<SituationTVAUIService, string, SituationTVA>
    {
        #region Fields

        /// <summary>
        /// Description du cache.
        /// </summary>
        private static Data.CacheDescription<string, SituationTVA> situationTvaCacheDescription = new Data.CacheDescription<string, SituationTVA>(ComponentModel.ObjectScope.Application);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Se charge de fournir de retourner la description du cache des élements de la liste.
        /// </summary>
        /// <returns>La description du cache des données clients.</returns>
        protected override Data.CacheDescription<string, SituationTVA> GetCacheDescription()
        {
            // Application scope, unlike the session-scoped free-form lists, so one VAT situation
            // list serves the whole application.
            return situationTvaCacheDescription;
        }

        /// <summary>
        /// Charger la liste des élements à mettre dans le cache.
        /// </summary>
        /// <returns>
        /// La liste des éléments chargés.
        /// </returns>
        protected override Data.BusinessResult<System.Collections.Generic.IEnumerable<SituationTVA>> ChargerListe()
        {
            return GestionCom.Interop.SituationTVAInteropServiceProxy.Instance.ChargerListeSituationsTVA();
        }

        /// <summary>
        /// Retourner la situation tva par défaut.
        /// </summary>
        /// <param name="br">Le retour opération.</param>
        /// <returns>La situation tva par defaut.</returns>
        public string DonnerSituationTVADefaut(out Data.BusinessResult br)
        {
            string situationTVACode = string.Empty;
            // The default VAT situation is read from the article settings, not from the cached VAT
            // situation list.
            ParamArticle paramArticle = InstanceFor<GestionCom.Interop.InteropDataProvider>(Common.DataProviderGCBase<GestionCom.Interop.InteropDataProvider, GestionCom.Interop.InteropRequetesCache>.DefaultDescription).ParamArticleUIService.DonnerElement(out br);
            // br comes from DonnerElement and is written to below, so it must exist even when the
            // settings could not be read.
            Requires.NotNull(br, "br");
            if (br.IsSuccess && paramArticle != null)
            {
                situationTVACode = paramArticle.SituationTVA;
            }

            // Covers both a failed settings read and settings with no VAT situation. Either way
            // the caller gets an empty code and only a warning, never an error.
            if (StringHelper.IsNullOrEmpty(situationTVACode))
            {
                br.AddWarning(BusinessErrorKindsGestionCom.OptimisationFraisPort.SituationTVANonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.SituationTVANonTrouve);
            }

            return situationTVACode;
        }

        #endregion Methods
    }
}
