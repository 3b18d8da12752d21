/*
 * Supplies a navigation list of article families, choosing between wine/alcohol families and other
 * article families according to TypeFamille. Each kind is loaded once through
 * FamArtInteropServiceProxy and kept in its own field, so later calls reuse it. A failed load
 * leaves that field null, so the next call queries again. Wine/alcohol families flagged
 * EstFamilleVCI are removed before they are returned. Views receive only Code, Id and Libelle from
 * each entity, and the loaded items are sorted by Libelle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Classe adaptateur pour la navigation dans les familles de Vin/Alcool
    /// </summary>
    public class FamVinAlcNavigationModule : NavigationListeModule<FamArtListe, EntityViewBase<FamArtListe>>
    {
        #region Propriétés

        /// <summary>
        /// Type de familles à charger
        /// </summary>
        public string TypeFamille { get; set; }

        #endregion

        #region Variables privées

        /// <summary>Liste des familles de Vins / Alcools déjà chargée.</summary>
        private IList<FamArtListe> _listeVinAlc;
        /// <summary>Liste d'éléments déjà chargée depuis FamArtListe</summary>
        private IList<FamArtListe> _listeFamAutre;

        #endregion Variables privées

        #region Charger la liste
        
        /// <summary>
        /// TypeFamille is compared with both constants case-insensitively, so "famille" and
        /// "FAMILLE" select the same branch.
        /// </summary>
        protected override IList<FamArtListe> LoadItems()
        {
            BusinessResult result;

            // Familles Vin / Alc
            if (string.Equals(TypeFamille, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.OrdinalIgnoreCase))
            {
                if (_listeVinAlc == null)
                {
                    _listeVinAlc = FamArtInteropServiceProxy.Instance.ChargerListeVinAlcListe(out result);
                    if (!result.IsSuccess)
                    {
                        // Whatever a failed call returned is discarded, so the cache stays empty
                        // and the next call retries the load.
                        _listeVinAlc = null;
                    }
                }
                if(!_listeVinAlc.IsNullOrEmpty())
                {
                    // The filter runs on every call. It only drops EstFamilleVCI entries, so
                    // running it again on the already filtered cache changes nothing.
                    _listeVinAlc = _listeVinAlc.Where(f => !f.EstFamilleVCI).ToList();
                }
                return _listeVinAlc;
            }

            // Article seulement
            if (string.Equals(TypeFamille, ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE, StringComparison.OrdinalIgnoreCase))
            {
                if (_listeFamAutre == null)
                {
                    _listeFamAutre = FamArtInteropServiceProxy.Instance.ChargerListeFamArtAutreListe(out result);
                    if (!result.IsSuccess)
                    {
                        _listeFamAutre = null;
                    }
                }
                return _listeFamAutre;
            }

            // Reached when TypeFamille matches neither constant, including when it is null.
            return null;
        }

        #endregion

        #region Méthodes Virtuelles

        /// <summary>
        /// Only Code, Id and Libelle are copied, and other members of the view's entity keep their
        /// values.
        /// </summary>
        protected override void MiseAJourViewSuivantUneEntite(FamArtListe entite, EntityViewBase<FamArtListe> view)
        {
            // Copie les caractéristiques de l'entite vers la vue
            view.Entity.Code = entite.Code;
            view.Entity.Id = entite.Id;
            view.Entity.Libelle = entite.Libelle;
        }

        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            // This is added after the base defaults, so any sort those define keeps priority and
            // Libelle orders the items within it.
            this.CurrentItems.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Libelle" });
        }
        #endregion
    }
}
