using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// Critères de la recherche des formes d'impression : le type de forme (CommonCst.TypForm) et l'affichage du code.
    /// </summary>
    public class FormImpressionLookupFilter
    {
        /// <summary>Type de forme proposé (CommonCst.TypForm...).</summary>
        public string FormType { get; set; }

        /// <summary>Affiche le code de la forme devant son libellé.</summary>
        public bool AfficherCode { get; set; }
    }

    /// <summary>
    /// Recherche des formes d'impression d'un type, lues par le service FormImpressionUIService ; la clé est l'identifiant de la forme.
    /// </summary>
    public class FormImpressionLookupModule : UICustomLookupModule<FormImpressionLookupModule, FormImpression, string, FormImpressionLookupFilter>
    {
        private FormImpressionUIService Service { get { return InstanceFor<FormImpressionUIService>(); } }

        protected override IEnumerable<FormImpression> LoadEntities()
        {
            BusinessResult br;
            var liste = Service.DonnerListeSuivantTypForm(Params.Entity.FormType, out br);
            br.ShowViolations();
            return liste;
        }

        protected override FormImpression KeyToEntity(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            BusinessResult br;
            var forme = Service.DonnerListeSuivantTypForm(Params.Entity.FormType, out br)?.FirstOrDefault(f => string.Equals(f.FormImpressionId, key, System.StringComparison.Ordinal));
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
            return Params.Entity.AfficherCode ? view.Entity.FormImpressionId + " - " + view.Entity.Libelle : view.Entity.Libelle;
        }
    }
}
