using System.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de navigation spécifique à la liste des vins bloqués.
    /// </summary>
    public class VinBloqueListeNavigationModule : NavigationListeModule<VinBloqueListe, EntityViewBase<VinBloqueListe>>
    {
        /// <summary>
        /// Cache for the list; stays null until a load succeeds, so a failed load is retried on the
        /// next call.
        /// </summary>
        private System.Collections.Generic.IList<VinBloqueListe> _listeVinBloque = null;

        #region Surcharge des fonctions de _ModuleBase

        /// <summary>
        /// Méthode d'implémentation du chargement des données.
        /// </summary>
        /// <returns>List.</returns>
        protected override System.Collections.Generic.IList<VinBloqueListe> LoadItems()
        {
            // The service is called only while nothing is cached; later calls return the same list
            // instance.
            if (_listeVinBloque == null)
            {
                Lanlavik.Data.BusinessResult result;
                _listeVinBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerPourListeNavigation(out result);

                // When the business result is rejected, the cache is reset to null, so this call
                // returns null and the service is queried again next time.
                if (!CheckBusinessResult(result))
                {
                    _listeVinBloque = null;
                }
            }
            return _listeVinBloque;
        }

        /// <summary>
        /// Met à jour la vue passée en paramètre avec les informations de l'entité sélectionnée dans la liste de navigation.
        /// </summary>
        /// <param name="entite">entite</param>
        /// <param name="view">view</param>
        protected override void MiseAJourViewSuivantUneEntite(VinBloqueListe entite, EntityViewBase<VinBloqueListe> view)
        {
            Lanlavik.Requires.NotNull(view, "view");
            Lanlavik.Requires.NotNull(entite, "entite");
            // Only these five fields are copied into the view's existing entity, so its other
            // properties keep their previous values.
            view.Entity.Commentaire = entite.Commentaire;
            view.Entity.Dt = entite.Dt;
            view.Entity.NrPiece = entite.NrPiece;
            view.Entity.TypeActionId = entite.TypeActionId;
            view.Entity.Id = entite.Id;
        }

        /// <summary>
        /// Définition du tri initial lorsqu'on charge la CurrentItems.
        /// </summary>
        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();

            // Added after the base sort, so the piece-number order comes after any base
            // descriptions and the highest piece number shows first.
            CurrentItems.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Descending, PropertyName = "NrPiece" });
        }
        #endregion
    }
}
