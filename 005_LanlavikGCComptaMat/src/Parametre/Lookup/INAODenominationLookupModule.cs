using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    /// <summary>
    /// Lookup over INAO denominations for one appellation. Denominations loaded per appellation are
    /// kept in a static list shared by every instance.
    /// </summary>
    public class INAODenominationLookupModule : UICustomLookupModule<
        INAODenominationLookupModule,
        INAODenomination,
        INAODenominationView,
        int,
        INAODenominationListeFilter,
        INAODenominationListeFilterView>
    {

        /// <summary>
        /// Static cache shared across all lookup instances. Entries are added and never removed
        /// during the process.
        /// </summary>
        private static IList<INAOAppellation> listeAppellations
        {
            get;
            set;
        }

        /// <summary>
        /// Type de droit utilisé pour afficher ou non la checkbox "Communes de production"
        /// </summary>
        public static RightType CommunesProductionRightType
        {
            get
            {
                return VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Concept)
                                    ? RightType.ReadWrite
                                    : RightType.Invisible;
            }
        }

        /// <summary>
        /// Creates the cache once, before the first use.
        /// </summary>
        static INAODenominationLookupModule()
        {
            listeAppellations = new List<INAOAppellation>();
        }

        /// <summary>
        /// Charge en liste les déominations en fonction du filtre
        /// </summary>
        protected override IEnumerable<INAODenomination> LoadEntities()
        {
            // Stays null when no service call runs; it is read only after a call.
            BusinessResult resultat = null;
            IList<INAODenomination> listeRetour = null;
            IList<INAODenomination> listeRetour2 = null;

            // rechargement de la liste filtrée selon l'id choisi
            if (Params.Entity.INAOAppellationId != null && Params.Entity.INAOAppellationId > 0)
            {
                // The commune-based path always calls the service and never uses or fills the
                // static cache.
                if (Params.Entity.CommunesProduction)
                {
                    // on filtre toutes les communes de productions
                    listeRetour = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeDenominationsSuivantAppellationCommunesProduction((int)Params.Entity.INAOAppellationId, Params.Entity.ListeCommunesProduction, out resultat);
                    if (resultat.HasViolations())
                    {
                        AffichageErreurs.Afficher(resultat);
                        listeRetour = null;
                    }
                    else
                    {
                        // Extra entry with only the appellation id set and no label; the Contient
                        // filter drops it.
                        listeRetour.Add(new INAODenomination() { InaoAppelationId = (int)Params.Entity.INAOAppellationId });
                    }
                }
                else
                {
                    // on va charger les denominations mais seulement ceux liées à l'Appellation choisie dans le Filtre
                    INAOAppellation appel = null;
                    try
                    {
                        // ToList takes a copy, so the search runs on a snapshot of the shared
                        // list.
                        appel = listeAppellations.ToList().Find((typeVA) => (typeVA.Id == (int)Params.Entity.INAOAppellationId));
                    }
                    catch (InvalidOperationException)
                    {
                        appel = null;
                    }

                    if (appel != null)
                    {
                        // The cached list is returned as is, so later changes to it also change
                        // the cache.
                        listeRetour = appel.Denominations;
                    }
                    else
                    {
                        listeRetour = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeDenominationsSuivantINAOAppellation((int)Params.Entity.INAOAppellationId, out resultat);
                        if (resultat.HasViolations())
                        {
                            AffichageErreurs.Afficher(resultat);
                            listeRetour = null;
                        }
                        else
                        {
                            // The extra entry is added before caching, so it is stored in the
                            // cache as well.
                            listeRetour.Add(new INAODenomination() { InaoAppelationId = (int)Params.Entity.INAOAppellationId });
                            appel = new INAOAppellation();
                            appel.Id = (int)Params.Entity.INAOAppellationId;
                            appel.Denominations.AddRange(listeRetour);
                            // Only successful loads are cached; a result with violations is
                            // reloaded on the next call.
                            listeAppellations.Add(appel);
                        }
                    }
                }
            }


            // on filtre sur l'attribut Contient s'il est renseigné
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && listeRetour != null && listeRetour.Count > 0)
            {
                // Filtered into a separate list so the cached denomination list itself is never
                // replaced.
                listeRetour2 = listeRetour.Where(deno => !string.IsNullOrEmpty(deno.Libelle) && deno.Libelle.ToUpper().Contains(Params.Entity.Contient.ToUpper())).ToList();
            }


            // s'il y a un filtre de saisie et qu'une liste filtrée a été créée, on la retourne
            if (!string.IsNullOrEmpty(Params.Entity.Contient) && listeRetour2 != null)
            {
                // May be empty when nothing matches the typed text.
                return listeRetour2;
            }
            // Never returns null; with no appellation chosen the result is an empty list.
            return listeRetour ?? (listeRetour = new List<INAODenomination>());
        }

        /// <summary>
        /// On recupere le dataProvider
        /// </summary>
        private ParametreComptaMatDataProvider dataProviderParamatre
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Recupere l'objet à partir de sa clé primaire
        /// </summary>
        /// <param name="key"> clé primaire</param>
        /// <returns>Objet associé à la clé</returns>
        protected override INAODenomination KeyToEntity(int key)
        {
            //Sauvegarde dans le cache
            if (Items.CurrentItem != null)
            {
                // The row shown before the change is added to the cache first, so the lookup below
                // can find it.
                dataProviderParamatre.INAODenominationUIService.AjouterElement(Items.CurrentItem.Entity);
            }

            BusinessResult resultat;
            var item = dataProviderParamatre.INAODenominationUIService.DonnerElement(key, out resultat);
            // Violations from the cache service are raised, not shown.
            ThrowBusinessResult(resultat);
            return item;
        }

        /// <summary>
        /// On retourne la propriété du libelle afin qu'elle soit affichée dans l'auto complete
        /// </summary>
        protected override string ViewToText(INAODenominationView view)
        {
            // Each entry shown in the auto-complete is added to the cache so that KeyToEntity can
            // resolve it later.
            dataProviderParamatre.INAODenominationUIService.AjouterElement(view.Entity);
            return view.Entity.Libelle;
        }

        /// <summary>
        /// Permet de réinitialiser les filtre de la liste
        /// </summary>
        public override void ClearFilters()
        {
            base.ClearFilters();

            // Set to null here, whereas the appellation lookup resets it to an empty string. Both
            // count as no filter.
            Params.Contient = null;
            Params.CommunesProduction = false;
        }
    }
}
