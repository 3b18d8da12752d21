using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>The search parameter of the print-form lookup: the kind of document the form prints (CommonCst.TypForm).</summary>
    public class FormImpressionLookupFilter
    {
        public string FormType { get; set; }

        /// <summary>Shows the form's code rather than its label.</summary>
        public bool AfficherCode { get; set; }
    }

    /// <summary>
    /// Lookup over the print forms of one kind (the source's Initialize handler sets FormType), from the cache of
    /// FormImpressionUIService; a form is chosen by its id.
    /// </summary>
    public class FormImpressionLookupModule : UICustomLookupModule<FormImpressionLookupModule, FormImpression, EntityViewBase<FormImpression>, string,
        FormImpressionLookupFilter, EntityViewBase<FormImpressionLookupFilter>>
    {
        private FormImpressionUIService UIService
        {
            get { return InstanceFor<FormImpressionUIService>(); }
        }

        protected override IEnumerable<FormImpression> LoadEntities()
        {
            BusinessResult br;
            var liste = UIService.DonnerListeSuivantTypForm(Params.Entity.FormType, out br);
            br.ShowViolations();
            return liste;
        }

        protected override FormImpression KeyToEntity(string key)
        {
            BusinessResult br;
            var element = UIService.DonnerElementSuivantTypForm(Params.Entity.FormType, key, out br);
            br.ShowViolations();
            return element;
        }

        protected override string EntityToKey(FormImpression entity)
        {
            return entity == null ? null : entity.FormImpressionId;
        }

        protected override string ViewToText(EntityViewBase<FormImpression> view)
        {
            if (view == null || view.Entity == null) return string.Empty;
            return Params.Entity.AfficherCode ? view.Entity.FormImpressionId : view.Entity.Libelle;
        }
    }
}
