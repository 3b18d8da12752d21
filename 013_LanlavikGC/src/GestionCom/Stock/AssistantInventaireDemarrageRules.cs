using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules.CommonValeurs;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules.Parametres;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de règles de gestion pour l'assistant d'inventaire de démarrage
    /// </summary>
    public static class AssistantInventaireDemarrageRules
    {
        /// <summary>
        /// Donner les noms d'étape de l'assistant en fonction de leur position
        /// </summary>
        /// <returns>Les noms d'étape de l'assistant en fonction de leur position</returns>
        public static Dictionary<int, string> DonnerNomsEtapesAssistant()
        {
            // The keys are the wizard step positions from 1 to 7, in display order. Their labels
            // come from the resource strings, so the text follows the current UI culture.
            return new Dictionary<int, string>
            {
                { 1, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.Accueil") },
                { 2, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.DatesTirage") },
                { 3, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.SaisieLignesDateTirage") },
                { 4, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.SaisieLignesDateCommercialisable") },
                { 5, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.SaisieLignesAutresVracs") },
                { 6, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.SaisieLignesAutresLoges") },
                { 7, ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.Fin") }
            };
        }

        /// <summary>
        /// Valider l'entité d'`AssistantInventaireDemarrageDetail`
        /// </summary>
        /// <param name="entiteAValider">Entité de liste d'`AssistantInventaireDemarrageDetail` à valider</param>
        /// <param name="millesime">Le millesime est renseigné (Non `Null` ou vide)</param>
        /// <param name="estSansCapsuleCRD">`Vrai` Si gestion sans capsule CRD est Actif</param>
        /// <param name="codeProduit">Le code d'un produit </param>
        /// <returns>Résultat de l'opération de validation</returns>
        public static BusinessResult ValiderAssistantInventaireDemarrageDetail(AssistantInventaireDemarrageDetail entiteAValider, bool millesime, bool estSansCapsuleCRD, string codeProduit)
        {
            // Every check below reads the entity, so it must be non-null before any rule is
            // applied.
            Requires.NotNull(entiteAValider, "entiteAValider");

            // All failed rules are collected in one result rather than stopping at the first one,
            // so the user sees every error at once.
            var busResult = new BusinessResult();

            // Packaging is always required, whatever the other flags say. An empty Guid counts as
            // missing, just like null.
            if (GuidHelper.IsNullOrEmpty(entiteAValider.CondiProduitId))
            {
                busResult.AddError(() => entiteAValider.CondiProduitId, GC.GestionCom.BusinessErrorKindsGestionCom.Conditionnement.ConditionnementObligatoire,
                                                GC.GestionCom.BusinessErrorResGestionCom.Conditionnement.ConditionnementObligatoire);
            }

            // The vintage is only required when the caller says the product is vintage-managed.
            // Otherwise an empty MillesimeId is accepted.
            if (millesime && GuidHelper.IsNullOrEmpty(entiteAValider.MillesimeId))
            {
                busResult.AddError(() => entiteAValider.MillesimeId, GC.Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                                                GC.GestionCom.BusinessErrorResGestionCom.AssistantInventaireDemarrage.MillesimeObligatoire);
            }

            // When CRD-less management is active, a line in the bottled "under CRD" fiscal state
            // contradicts that mode. The product code is passed so the message can name it.
            if (estSansCapsuleCRD && string.Equals(entiteAValider.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD))
            {
                busResult.AddError(() => entiteAValider.EtatFiscalId, GC.GestionCom.BusinessErrorKindsGestionCom.Produit.VinAlcNonCRD, 
                                                GC.GestionCom.BusinessErrorResGestionCom.Produit.VinAlcNonCRD, codeProduit);
            }
                                                    
            // An empty result means the detail passed all three rules.
            return busResult;
        }

        /// <summary>
        /// Donne le titre de la saisie du lot
        /// </summary>
        /// <param name="modeGestionLot">Le mode de gestion du lot pour les registres de caves.</param>
        /// <param name="possedeModuleRegistreDeCaveActif">Le DMP Registre de cave est présent et paramétré.</param>
        /// <returns>Le titre de saisi du lot</returns>
        public static string DonnerTitreSaisieLot(ModeGestionLotRegistreCaveEnum modeGestionLot, bool possedeModuleRegistreDeCaveActif)
        {
            string titre = string.Empty;

            // Lot-based titling needs both the ParLot mode and an active cellar-register module.
            // Either condition alone falls back to the date-based title.
            if (EstSaisieParLot(modeGestionLot, possedeModuleRegistreDeCaveActif))
            {
                titre = ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.TitreSaisieLotsParLot");
            }
            else
            {
                titre = ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.TitreSaisieLotsParDate");
            }

            return titre;
        }

        /// <summary>
        /// Détermine si la saisie a été effectuée par lot ou par date
        /// </summary>
        /// <param name="modeGesionLot">Le mode de gestion de lots des registres de caves</param>
        /// <param name="possedeModuleRegistreDeCaveActif">le DMP de Registre de cave est actif</param>
        /// <returns>Retourne vrai si la saisie a été effectuée par lot</returns>
        public static bool EstSaisieParLot(ModeGestionLotRegistreCaveEnum modeGesionLot, bool possedeModuleRegistreDeCaveActif)
        {
            // The module flag is part of the test, so ParLot on its own is not enough for lot
            // entry.
            return modeGesionLot == ModeGestionLotRegistreCaveEnum.ParLot && possedeModuleRegistreDeCaveActif;
        }

        /// <summary>
        /// Indique si le Detaillot id associé au détail que l'on vient de modifier change le lot du filtre qui est affiché. 
        /// </summary>
        /// <param name="lotIdDetail">Lot id associé au détail modifié</param>
        /// <param name="lotIdAffiche">Lot id associé à la grille des détails présents</param>
        /// <returns>Vrai si le détail modifié appartient au lot affiché</returns>
        public static bool MiseAJourFiltrage(Guid? lotIdDetail, Guid lotIdAffiche)
        {
            // A detail with no lot never matches, even when the displayed lot id is Guid.Empty.
            return lotIdDetail.HasValue && GuidHelper.IsEqual(lotIdDetail, lotIdAffiche);
        }

        /// <summary>
        /// Donner le texte de rappel des paramètres de l'inventaire dans l'assistant d'inventaire de démarrage
        /// </summary>
        /// <param name="dateInventaire">Date de l'inventaire</param>
        /// <param name="listeCodesDepot">Liste des codes de dépôt</param>
        /// <returns>Le texte de rappel des paramètre de l'inventaire</returns>
        public static string DonnerTexteRappelParametresInventaire(DateTime dateInventaire, List<string> listeCodesDepot)
        {
            // The depot list is always joined into the text, so it must not be null. An empty list
            // gives an empty depot part.
            Requires.NotNull(listeCodesDepot, "listeCodesDepot");

            var texteRappelParametreInventaire = string.Empty;

            // DateTime.MinValue stands for "no date chosen yet". In that case the recap stays
            // empty instead of showing a bogus date. Only the date part is compared, so the time
            // of day is ignored.
            if (!DateHelper.IsEqualTo(dateInventaire, DateTime.MinValue, DateComparisonType.Date))
            {
                texteRappelParametreInventaire = ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.TexteRappelParametresInventaire",
                                                                                         dateInventaire.ToString("d", CultureInfo.CurrentCulture), string.Join(", ", listeCodesDepot));
            }

            return texteRappelParametreInventaire;
        }

        /// <summary>
        /// Vérifier si la liste de depot est multi dépot
        /// </summary>
        /// <param name="depotsId">liste des dépot</param>
        /// <returns>Vérité si la liste de dépot est multi dépot</returns>
        public static bool EstMultiDepot(List<Guid> depotsId)
        {
            bool estMultiDepot = false;

            // A null or single-item list is not multi-depot. Two or more depots are needed.
            if (depotsId != null && depotsId.Count > 1)
            {
                estMultiDepot = true;
            }

            return estMultiDepot;
        }

        /// <summary>
        /// Déterminer l'étape courante dans le but de changer la couleur dans le fil d'ariane
        /// </summary>
        /// <param name="etapeFilAriane">étape de l'assistant d'inventaire</param>
        /// <returns>Etape réelle au lieu de l'etape actuelle</returns>
        public static EtapeAssistantInventaireDemarrageEnum DonnerEtapeCourante(EtapeFilArianeEnum etapeFilAriane)
        {
            // Maps each breadcrumb step to the wizard step with the same meaning. Any value not
            // listed here falls back to Fin.
            switch (etapeFilAriane)
            {
                case EtapeFilArianeEnum.FilArianeEtapeAccueil:
                    return EtapeAssistantInventaireDemarrageEnum.Accueil;
                case EtapeFilArianeEnum.FilArianeEtapeDatesTirage:
                    return EtapeAssistantInventaireDemarrageEnum.DatesTirage;
                case EtapeFilArianeEnum.FilArianeEtapeSaisieLignesCpgnxDonneesTirage:
                    return EtapeAssistantInventaireDemarrageEnum.SaisieLignesDateTirage;
                case EtapeFilArianeEnum.FilArianeEtapeSaisieLignesCpgnxDonneesCommercialisable:
                    return EtapeAssistantInventaireDemarrageEnum.SaisieLignesDateCommercialisable;
                case EtapeFilArianeEnum.FilArianeEtapeSaisieLignesCpgnxDonneesAutresVracs:
                    return EtapeAssistantInventaireDemarrageEnum.SaisieLignesAutresVracs;
                case EtapeFilArianeEnum.FilArianeEtapeSaisieLignesCpgnxDonneesAutresLoges:
                    return EtapeAssistantInventaireDemarrageEnum.SaisieLignesAutresLoges;
                case EtapeFilArianeEnum.FilArianeEtapeFin:
                    return EtapeAssistantInventaireDemarrageEnum.Fin;
                default:
                    return EtapeAssistantInventaireDemarrageEnum.Fin;
            }
        }

        /// <summary>
        /// Compléter le filtre de table TOP_PRODUIT_LISTE de selection des produits 
        /// </summary>
        /// <param name="etapeCourante">l'étape de l'assistant d'inventaire affichée à l'instant T</param>
        /// <param name="filtreProduitSupplementaire">Filtre des produits supplémentaires</param>
        /// <param name="produitListeFiltre">Filtre de table TOP_PRODUIT_LISTE</param>
        /// <param name="estRegistreCaveAutonomeActif">Indique si le DMP de registre de cave autonome est activé</param>
        public static void CompleterProduitListeFiltre(EtapeAssistantInventaireDemarrageEnum etapeCourante,
                                                       Func<ProduitListe, bool> filtreProduitSupplementaire, ProduitListeFilter produitListeFiltre, bool estRegistreCaveAutonomeActif)
        {
            // The filter is changed in place, so a null filter cannot be filled.
            Requires.NotNull(produitListeFiltre, "produitListeFiltre");

            // The caller's extra predicate is always set, even when it is null, which replaces any
            // previous predicate.
            produitListeFiltre.TrierProduitListePredicate = filtreProduitSupplementaire;

            // In autonomous cellar-register mode, the product type is forced to finished product
            // for every step. The switch below only overrides the type when that mode is off.
            if (estRegistreCaveAutonomeActif)
            {
                produitListeFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitFini;
            }

            switch (etapeCourante)
            {
                // Both champagne entry steps, by draw date and by marketable date, limit the
                // choice to the Champagne AOP and to packaged items.
                case EtapeAssistantInventaireDemarrageEnum.SaisieLignesDateTirage:
                case EtapeAssistantInventaireDemarrageEnum.SaisieLignesDateCommercialisable:
                    produitListeFiltre.INAOAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE;
                    produitListeFiltre.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Conditionnement;

                    if (!estRegistreCaveAutonomeActif)
                    {
                        produitListeFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ArticleProduct;
                    }
                    break;
                // For the other bottled stock, the packaging and article filters only apply
                // outside autonomous mode. In autonomous mode no packaging filter is set.
                case EtapeAssistantInventaireDemarrageEnum.SaisieLignesAutresLoges:
                    if (!estRegistreCaveAutonomeActif)
                    {
                        produitListeFiltre.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Conditionnement;
                        produitListeFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ArticleProduct;
                    }
                    break;
                // Bulk stock uses finished products filtered by article rather than by packaging,
                // again only outside autonomous mode.
                case EtapeAssistantInventaireDemarrageEnum.SaisieLignesAutresVracs:
                    if (!estRegistreCaveAutonomeActif)
                    {
                        produitListeFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitFini;
                        produitListeFiltre.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Article;
                    }
                    break;
            }
        }

        /// <summary>
        /// Tenter de récupérer le conditionnement métier du registre de cave autonome.
        /// </summary>
        /// <param name="condis">Liste de conditionnements métier possiblement à 75 cL.</param>
        /// <returns>L'identifiant du conditionnement si trouvé sinon `Null`.</returns>
        public static Guid? DonnerConditionnementIdRCAutonome(IEnumerable<Conditionnement> condis)
        {
            // condis is enumerated without a null check, so the caller must pass a non-null
            // sequence.
            Guid? condiId = null;

            // A bottled 0.75 L packaging is preferred first.
            var condiTrouve = condis.FirstOrDefault(c => c.Loge && c.Volume == 0.75M);

            if (condiTrouve != null)
            {
                condiId = condiTrouve.Id;
            }

            // If no 75 cL item exists, the first bottled packaging of any volume is used. If there
            // is none, null is returned.
            if (GuidHelper.IsNullOrEmpty(condiId))
            {
                var condiPossibleTrouve = condis.FirstOrDefault(c => c.Loge);

                if (condiPossibleTrouve != null)
                {
                    condiId = condiPossibleTrouve.Id;
                }
            }

            return condiId;
        }

    }
}
