using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>Module de recherche sur les bases de calcul de commision</summary>
    public class BaseCalculCommissionLookupModule : UICustomLookupModule<BaseCalculCommissionLookupModule, RessourceSysteme, string>
    {
        /// <summary>Constructeur</summary>
        public BaseCalculCommissionLookupModule()
        {
        }

        /// <summary>DataProvider Tiers.</summary>
        public TiersDataProvider TiersDataProvider
        {
            // Resolved on each access instead of being kept in a field.
            get { return InstanceFor<Lanlavik.GC.GestionCom.Tiers.TiersDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription); }
        }
        /// <summary>Méthode permettant d'obtenir une entité à partir de sa clé.</summary>
        /// <param name="key">Clé de l'entité recherchée.</param>
        /// <returns>Entité recherchée.</returns>
        protected override RessourceSysteme KeyToEntity(string key)
        {
            BusinessResult bResult;
            // The service returns the element and reports its status through bResult, which is
            // checked before the element is returned.
            var baseCalculComission = TiersDataProvider.BaseCalculCommisionUIService.DonnerElement(key, out bResult);
            CheckBusinessResult(bResult);
            return baseCalculComission;
        }
        /// <summary>Méthode permettant de charger les entités.</summary>
		/// <returns>Entités chargées.</returns>
		protected override IEnumerable<RessourceSysteme> LoadEntities()
        {
            BusinessResult bResult;
            // Only the visible commission bases are loaded, so hidden ones are offered neither for
            // search nor for selection.
            var response = TiersDataProvider.BaseCalculCommisionUIService.DonnerListeVisible(out bResult);
            CheckBusinessResult(bResult);
            return response;
        }

        /// <summary>Méthode permettant de renvoyer le texte d'une entité sélectionnée dans <see cref="UICustomLookupModuleBase{TModule, TEntity, TKey, TUIFilter}.View"/>.</summary>
        /// <param name="view">Vue obtenue.</param>
        /// <returns>Texte de l'entité.</returns>
        protected override string ViewToText(EntityViewBase<RessourceSysteme> view)
        {
            return view.Entity.Libelle;
        }
    }
}
