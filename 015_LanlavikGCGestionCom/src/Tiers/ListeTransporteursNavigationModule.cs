using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.Common;
using Lanlavik.GC.Common.Messages;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Module de liste des Transporteurs en saisie
	/// </summary>
	public class ListeTransporteursNavigationModule : NavigationListeModule<Transporteur, SaisieTransporteur.TransporteurView>
	{
        #region Membres

        private ListeTransporteursFiltreModule _filtreModule = new ListeTransporteursFiltreModule();
        /// <summary>
        /// Module de filtre
        /// </summary>
        public ListeTransporteursFiltreModule FiltreModule
        {
            get { return _filtreModule; }
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Charger la liste des <see cref="Transporteur"/>
        /// </summary>
        /// <returns>>Liste des <see cref="Transporteur"/></returns>
        protected override IList<Transporteur> LoadItems()
        {
            // Dans cette liste, pour faciliter les champs de recherche, on charge les intitulés de pays quasi systématiquement (qui sont sur les adresses notamment).

            BusinessResult<IEnumerable<Transporteur>> res =
                ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteursAvecFiltre(
                    InfosAChargerTransporteurEnum.PaysAdresseSeulement, FiltreModule.Filtre.UpdatingEntity);
            CheckBusinessResult(res);

            // Materialised here so the base class gets a list it can index and count.
            return (res.Value).ToList();
        }

        /// <summary>
        /// Définir le tri par défaut lorsque la liste est chargée.
        /// </summary>
        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            // Added after the base defaults, so the code order comes after any sort the base class
            // sets; newest codes appear first.
            CurrentItems.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Descending));
        }

        /// <summary>
        /// Mettre à jour la vue suivant une entité.
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="view"></param>
        protected override void MiseAJourViewSuivantUneEntite(Transporteur entite, SaisieTransporteur.TransporteurView view)
        {
            // Copies into the existing view entity rather than replacing it, so bindings to that
            // view keep working.
            CloneableManager.DeepCopy(entite, view.Entity);
        }

        #endregion

        #region Chargement d'un élément depuis le contexte.
        /// <summary>
        /// Se positionner sur l'id donné dans la liste.
        /// </summary>
        /// <param name="idTransporteur"></param>
        /// <returns>True si l'élément à été trouvé false sinon.</returns>
        internal bool AllerSurTransporteur(Guid idTransporteur)
        {
            // An empty view can mean nothing was loaded yet, so the list is loaded once before
            // searching it.
            if (!CurrentItems.Any())
            {
                ChargerListe();
            }

            foreach (SaisieTransporteur.TransporteurView transporteurListe in CurrentItems)
            {
                if (GuidHelper.IsEqual(transporteurListe.Entity.Id, idTransporteur))
                {
                    // The result of MoveCurrentTo is returned, so a match the view refuses to
                    // select still reports false.
                    return CurrentItems.MoveCurrentTo(transporteurListe);
                }
            }

            // When the carrier is not in the loaded list, for instance because the current filter
            // excludes it, it is fetched by id with the same country-only detail as the list.
            BusinessResult<Transporteur> resultat = ServiceProviderHelper<ITransporteurService>.Instance.ChargerTransporteurParId(InfosAChargerTransporteurEnum.PaysAdresseSeulement, idTransporteur);
            if (CheckBusinessResult(resultat)
                && resultat.Value != null)
            {
                // The fetched carrier is added to the displayed list so the caller can still
                // position on it.
                AjouterElementDansListe(resultat.Value, true);
                return true;
            }

            return false;
        }

        #endregion
    }
}
