using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// Classe de contexte de filtre pour le <see cref="FormImpressionLookupModule"/>
    /// </summary>
    [DataContract]
    public class FormImpressionLookupFilter
    {
        /// <summary>
        /// Type des formes proposées (CommonCst.TypForm)
        /// </summary>
        [DataMember]
        public string FormType { get; set; }

        /// <summary>
        /// Affiche le code de la forme plutôt que son libellé
        /// </summary>
        [DataMember]
        public bool AfficherCode { get; set; }
    }

    /// <summary>
    /// Recherche d'une forme d'impression parmi celles du type que donne le filtre ; la clé est le code de la forme.
    /// </summary>
    public class FormImpressionLookupModule : UICustomLookupModule<FormImpressionLookupModule, FormImpression, string, FormImpressionLookupFilter>
    {
        private FormImpressionUIService UIService { get { return ModuleInstances.For<FormImpressionUIService>(); } }

        protected override IEnumerable<FormImpression> LoadEntities()
        {
            BusinessResult br;
            var liste = UIService.DonnerListeSuivantTypForm(Params.UpdatingEntity.FormType, out br);
            br.ShowViolations();
            return liste;
        }

        protected override FormImpression KeyToEntity(string key)
        {
            BusinessResult br;
            var forme = UIService.DonnerElementSuivantTypForm(Params.UpdatingEntity.FormType, key, out br);
            br.ShowViolations();
            return forme;
        }

        protected override string EntityToKey(FormImpression entity)
        {
            return entity == null ? null : entity.FormImpressionId;
        }

        protected override string ViewToText(EntityViewBase<FormImpression> view)
        {
            if (view == null || view.Entity == null) return string.Empty;
            return Params.UpdatingEntity.AfficherCode ? view.Entity.FormImpressionId : view.Entity.Libelle;
        }
    }
}
