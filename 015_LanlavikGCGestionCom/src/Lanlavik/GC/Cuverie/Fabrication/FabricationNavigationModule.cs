using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Cuverie.Fabrication
{
    /// <summary>
    /// Module de navigation dans les fiches de fabrication
    /// </summary>
    public class FabricationNavigationModule : Lanlavik.GC.Common.NavigationListeModule<FabricationListe, EntityViewBase<FabricationListe>>
    {
        private IList<FabricationListe> _fabricationListe;

        /// <summary>
        /// Charge la liste des fiches de fabrications
        /// </summary>
        /// <returns></returns>
        protected override IList<FabricationListe> LoadItems()
        {
            // The list is loaded once and cached; a failed load keeps it null so the next call
            // tries again.
            if (_fabricationListe == null)
            {
                BusinessResult callResult;
                _fabricationListe = ServiceProviderHelper<IFabricationService>.Instance.ChargerFabricationListe(out callResult);
                if (callResult.HasViolations())
                {
                    _fabricationListe = null;
                }
            }
            return _fabricationListe;
        }

        /// <summary>
        /// Mise à jour des champs d'une vue suivant une entité
        /// </summary>
        /// <param name="entite">L'entité à utiliser</param>
        /// <param name="view">La vue à mettre à jour</param>
        protected override void MiseAJourViewSuivantUneEntite(FabricationListe entite, EntityViewBase<FabricationListe> view)
        {
            view.Entity.Id = entite.Id;
            view.Entity.NrPiece = entite.NrPiece;
            view.Entity.Commentaire = entite.Commentaire;
            view.Entity.Dt = entite.Dt;
        }

        /// <summary>
        /// Defini le tri de la collection sur la propriété NrPiece, par ordre décroissant
        /// </summary>
        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            CurrentItems.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Descending, PropertyName = "NrPiece" });
        }
    }
}
