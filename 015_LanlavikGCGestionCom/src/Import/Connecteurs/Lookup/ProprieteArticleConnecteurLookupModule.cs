/*
 * Builds the lookup over connector article properties, with one entry per member of
 * ProprieteArticleConnecteurEnum, each paired with a display label. LoadEntities and KeyToEntity
 * both rebuild the entries through GenererListeProprieteArticleConnecteurUI. That method fetches
 * the article free-zone settings from the article interop proxy. It maps each numbered member to a
 * zone type and a 1-based order, and takes that zone's label. Members without such a mapping take
 * their label from the enum's resource string, and ViewToText displays the label alone.
 */
#region Usages

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.Internal;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Classe du lookup des propriétés articles d'un connecteur.
    /// </summary>
    public class ProprieteArticleConnecteurLookupModule : UICustomLookupModule<ProprieteArticleConnecteurLookupModule, ProprieteArticleConnecteurUI, ProprieteArticleConnecteurEnum>
    {
        #region Propriété(s)

        /// <summary>
        /// Liste de l'objet métier avec la liste déroulante des propriétés article.
        /// </summary>
        public List<ProprieteArticleConnecteurUI> ListeProprieteArticleConnecteurUI { get; private set; } = new List<ProprieteArticleConnecteurUI>();

        #endregion

        #region Surcharges - Accès et modification

        /// <summary>
        /// Lire l'élément correspondant à la clé spécifiée.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité nommée de clé <paramref name="key"/>.</returns>
        protected override ProprieteArticleConnecteurUI KeyToEntity(ProprieteArticleConnecteurEnum key)
        {
            // Placeholder result; it is replaced whenever the list below is not empty.
            ProprieteArticleConnecteurUI result = new ProprieteArticleConnecteurUI();
            // Each call appends a freshly generated set of entries to the public list rather than
            // replacing its contents.
            ListeProprieteArticleConnecteurUI.AddRange(GenererListeProprieteArticleConnecteurUI());
            if (!ListeProprieteArticleConnecteurUI.IsNullOrEmpty())
            {
                // If no entry carries the key, FirstOrDefault yields null, so the caller gets null
                // rather than the instance created above.
                result = ListeProprieteArticleConnecteurUI.Where(x => x.ProprieteArticle == key).FirstOrDefault();
            }
            return result;
        }

        /// <summary>
        /// Recharger la liste des entités.
        /// </summary>
        /// <returns>La liste des entités.</returns>
        protected override IEnumerable<ProprieteArticleConnecteurUI> LoadEntities()
        {
            // The list is regenerated on every load, so labels follow the free-zone settings as
            // fetched at that moment.
            return GenererListeProprieteArticleConnecteurUI();
        }

        /// <summary>
        /// Générer la liste de l'objet métier avec la liste déroulante des propriétés article.
        /// </summary>
        /// <returns>Liste des propriétés articles.</returns>
        private List<ProprieteArticleConnecteurUI> GenererListeProprieteArticleConnecteurUI()
        {
            List<ProprieteArticleConnecteurUI> listeResult = new List<ProprieteArticleConnecteurUI>();
            // Fetched once per generation and shared by every enum member in the loop.
            var listeZoneLibre = RecupererListeZonesLibres();
            // Declared outside the loop, so it keeps the last value assigned by a case below; the
            // default case does not set it.
            TypeZoneLibreArticleEnum typeZone = new TypeZoneLibreArticleEnum();
            // Enum.GetValues returns members in ascending order of their underlying values, so the
            // result list follows that order.
            foreach (ProprieteArticleConnecteurEnum article in Enum.GetValues(typeof(ProprieteArticleConnecteurEnum)))
            {
                // Reset for each member, so a member handled by the default case keeps order 0.
                var nOrdre = 0;
                var libelle = string.Empty;
                // Numbered members select a zone type and an order; for example,
                // POINT_ENTREE_PERSONNALISABLE_3 becomes the pair (PointEntreePersonnalisable, 3)
                // and REGIME_PRIX_2 becomes (RegimeDePrix, 2).
                switch (article)
                {
                    // Propriétés libres
                    case ProprieteArticleConnecteurEnum.Propriete1:
                        typeZone = TypeZoneLibreArticleEnum.Propriete;
                        nOrdre = 1;
                        break;
                    case ProprieteArticleConnecteurEnum.Propriete2:
                        typeZone = TypeZoneLibreArticleEnum.Propriete;
                        nOrdre = 2;
                        break;
                    case ProprieteArticleConnecteurEnum.Propriete3:
                        typeZone = TypeZoneLibreArticleEnum.Propriete;
                        nOrdre = 3;
                        break;
                    case ProprieteArticleConnecteurEnum.Propriete4:
                        typeZone = TypeZoneLibreArticleEnum.Propriete;
                        nOrdre = 4;
                        break;
                    // Point d'entrée personnalisable 
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_PERSONNALISABLE_1:
                        typeZone = TypeZoneLibreArticleEnum.PointEntreePersonnalisable;
                        nOrdre = 1;
                        break;
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_PERSONNALISABLE_2:
                        typeZone = TypeZoneLibreArticleEnum.PointEntreePersonnalisable;
                        nOrdre = 2;
                        break;
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_PERSONNALISABLE_3:
                        typeZone = TypeZoneLibreArticleEnum.PointEntreePersonnalisable;
                        nOrdre = 3;
                        break;
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_PERSONNALISABLE_4:
                        typeZone = TypeZoneLibreArticleEnum.PointEntreePersonnalisable;
                        nOrdre = 4;
                        break;
                    //Régime de prix article (commercial)
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_REGIME_PRIX_1:
                        typeZone = TypeZoneLibreArticleEnum.RegimeDePrix;
                        nOrdre = 1;
                        break;
                    case ProprieteArticleConnecteurEnum.POINT_ENTREE_REGIME_PRIX_2:
                        typeZone = TypeZoneLibreArticleEnum.RegimeDePrix;
                        nOrdre = 2;
                        break;
                    // Commentaire bool
                    case ProprieteArticleConnecteurEnum.Boolean_Commentaire_1:
                        typeZone = TypeZoneLibreArticleEnum.CommentaireBoolean;
                        nOrdre = 1;
                        break;
                    case ProprieteArticleConnecteurEnum.Boolean_Commentaire_2:
                        typeZone = TypeZoneLibreArticleEnum.CommentaireBoolean;
                        nOrdre = 2;
                        break;
                    case ProprieteArticleConnecteurEnum.Boolean_Commentaire_3:
                        typeZone = TypeZoneLibreArticleEnum.CommentaireBoolean;
                        nOrdre = 3;
                        break;
                    case ProprieteArticleConnecteurEnum.Boolean_Commentaire_4:
                        typeZone = TypeZoneLibreArticleEnum.CommentaireBoolean;
                        nOrdre = 4;
                        break;
                    default:
                        // A non-empty resource string becomes the label and skips the zone lookup
                        // below.
                        libelle = article.GetResourceString();
                        break;
                }
                // Only a member whose label is still empty looks up a free zone.
                if (String.IsNullOrEmpty(libelle))
                {
                    // The match needs both type and order; for example, Boolean_Commentaire_2
                    // takes the first zone with type CommentaireBoolean and Ordre 2, and with no
                    // match the label stays empty.
                    var zone = listeZoneLibre.FirstOrDefault(x => x.TypeZoneLibre == typeZone && x.Ordre == nOrdre);
                    if (zone != null)
                    {
                        libelle = zone.Libelle;
                    }
                }
                // Every enum member gets an entry, even when its label is empty.
                listeResult.Add(new ProprieteArticleConnecteurUI() { ProprieteArticle = article, LibelleProprieteArticle = libelle });
            }
            return listeResult;
        }

        /// <summary>
        /// Méthode privée de récupération de la liste des zones libres d'un article.
        /// </summary>
        ///  <returns>Un objet <see cref="List{ArticleZoneLibre}"/> représentant la liste des zones libres d'un article.</returns>
        private List<ArticleZoneLibre> RecupererListeZonesLibres()
        {
            // The free-zone settings come from the shared proxy instance, and result.Value is
            // returned after the business result is checked.
            var result = ArticleInteropServiceProxy.Instance.ChargerParamZoneLibreArticle();
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Retourner le texte résumant la vue donnée.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>Un <see cref="T:System.String"/> contenant le texte résumant la vue donnée.</returns>
        protected override string ViewToText(EntityViewBase<ProprieteArticleConnecteurUI> view)
        {
            // The label may be empty when neither a resource string nor a matching zone supplied
            // one.
            return view.Entity.LibelleProprieteArticle;
        }

        #endregion

    }
}
