using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    /// <summary>
    /// Lookup over INAO appellations, narrowed by the wine type, quality, production communes and
    /// the typed text held in Params.Entity.
    /// </summary>
    public class INAOAppellationLookupModule : UICustomLookupModuleGC<INAOAppellationLookupModule,
            INAOAppellation,
            INAOAppellationView,
            int,
            INAOAppellationListeFilter,
            INAOAppellationListeFilterView,
            INAOAppellationUIService>
    {

        /// <summary>
        /// Type de droit utilisé pour afficher ou non la checkbox "Communes de production"
        /// </summary>
        public static RightType CommunesProductionRightType
        {
            get
            {
                // Same visibility rule as in the denomination lookup: the checkbox is editable
                // only when the Concept visibility is on, otherwise hidden.
                return VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Concept)
                                    ? RightType.ReadWrite
                                    : RightType.Invisible;
            }
        }

        /// <summary>
        /// Charge en liste les appellations en fonction du filtre
        /// </summary>
        protected override IEnumerable<INAOAppellation> LoadEntities()
        {


            // Assigned by whichever service call runs; read only after that call.
            BusinessResult resultat;
            IList<INAOAppellation> listeRetour = null;

            // With the communes option on, a missing or zero wine type loads nothing at all, and
            // the result ends up as an empty list.
            if (Params.Entity.CommunesProduction)
            {
                if (Params.Entity.TypeVinAlcId != null && Params.Entity.TypeVinAlcId > 0)
                {
                    //Rechargement de la liste filtrée
                    listeRetour = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeAppellationSuivantTypeVinAlcEtCommunesProduction(
                        (int)Params.Entity.TypeVinAlcId, Params.Entity.QualiteAlcId, Params.Entity.ListeCommunesProduction, out resultat);
                    // On violations the errors are shown and the list is dropped, so the lookup
                    // shows an empty list instead of a partial result.
                    if (resultat.HasViolations())
                    {
                        AffichageErreurs.Afficher(resultat);
                        listeRetour = null;
                    }
                    else
                    {
                        // Adds one extra entry with only the wine type set and no label. The
                        // Contient filter below removes it, because entries with an empty label
                        // never match.
                        listeRetour.Add(new INAOAppellation { TypeVinAlcId = (int)Params.Entity.TypeVinAlcId });
                    }
                }
            }
            else if (Params.Entity.TypeVinAlcId != null && Params.Entity.TypeVinAlcId > 0)
            {
                // Without the communes option only the wine type and quality narrow the list. A
                // null or zero type loads nothing.
                listeRetour = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeAppellationParTypeVin((int)Params.Entity.TypeVinAlcId, Params.Entity.QualiteAlcId, out resultat);
                if (resultat.HasViolations())
                {
                    AffichageErreurs.Afficher(resultat);
                    listeRetour = null;
                }
                else
                {
                    // Extra entry with id 0 and an empty label and reference. Like the one above,
                    // it is dropped once a Contient text is typed.
                    listeRetour.Add(new INAOAppellation() { TypeVinAlcId = (int)Params.Entity.TypeVinAlcId, Libelle = "", Id = 0, Reference = "" });
                }
            }
            // Case-insensitive substring match on the label. For example, typing "bor" keeps a
            // label such as "BORDEAUX".
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && listeRetour != null && listeRetour.Count > 0)
            {
                // fait un filtrage supplémentaire sur les appellations si besoin
                listeRetour = listeRetour.Where(app => !string.IsNullOrEmpty(app.Libelle) && app.Libelle.ToUpper().Contains(Params.Entity.Contient.ToUpper())).ToList();
            }

            // s'il y a un filtre de saisie et qu'une liste a été créée après filtrage, on rétablit la liste filtrée
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && listeRetour != null)
            {
                // Reached only when a text filter is set; the list may be empty after filtering.
                return listeRetour;
            }
            // Never returns null; a failed or skipped load gives an empty list.
            return listeRetour ?? (listeRetour = new List<INAOAppellation>());
        }

        /// <summary>
        /// On retourne la propriété du libelle afin qu'elle soit affichée dans l'auto complete
        /// </summary>
        protected override string ViewToText(INAOAppellationView view)
        {
            // Text used by the auto-complete, so entries with an empty label show as blank.
            return view.Entity.Libelle;
        }

        /// <summary>
        /// Permet de réinitialiser les filtre de la liste
        /// </summary>
        public override void ClearFilters()
        {
            // Only the communes option and the typed text are reset; the wine type and quality are
            // kept.
            Params.CommunesProduction = false;
            Params.Contient = string.Empty;
        }

        /// <summary>
        /// On recupere le service à partir du dataProvider
        ///     afin de pouvoir invalider l'element en cache lors de la mise à jour
        /// </summary>
        protected override INAOAppellationUIService GetServiceCache()
        {
            // Same data provider instance as the one returned by dataProviderParamatre.
            return dataProviderParamatre.INAOAppellationUIService;
        }

        /// <summary>
        /// On recupere le dataProvider
        /// </summary>
        private ParametreComptaMatDataProvider dataProviderParamatre
        {
            // Resolved on every access, with the provider's default description.
            get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

    }
}
