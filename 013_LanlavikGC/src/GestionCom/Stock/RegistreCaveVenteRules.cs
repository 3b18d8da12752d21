using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles métiers concernant le registre de cave.
    /// </summary>
    public static class RegistreCaveVenteRules
    {
        /// <summary>
        /// Donne l'état fiscal correspondant à la justification.
        /// </summary>
        /// <param name="justification">Code renseignant le type de mouvement.</param>
        /// <returns>Code d'état fiscal.</returns>
        public static string DonnerEtatFiscalPourJustification(ParametreCst.MvtComptaMatNature justification)
        {
            // Justifications not listed below return an empty string, which callers receive as the
            // fiscal state; for example TransfertBC gives SousCRD while an unlisted nature gives
            // "".
            string etatFiscal = string.Empty;
            switch (justification)
            {
                case MvtComptaMatNature.TransfertBC:
                case MvtComptaMatNature.TransfertTransporteur:
                case MvtComptaMatNature.TransfertCommAutreVin:
                    etatFiscal = EtatFiscalLogeCode.SousCRD;
                    break;
                case MvtComptaMatNature.PerteControleeInventaire:
                case MvtComptaMatNature.AffectationCommAutreVin:
                case MvtComptaMatNature.Destruction:
                    etatFiscal = EtatFiscalLogeCode.Aucun;
                    break;
                case MvtComptaMatNature.EnlevementSansDroit:
                case MvtComptaMatNature.RetourSansDroit:
                    etatFiscal = EtatFiscalLogeCode.Neutre;
                    break;
            }

            return etatFiscal;
        }

        /// <summary>
        /// Contrôler le registre cave vente détail.
        /// </summary>
        /// <param name="justification">Code correspondant à la justification.</param>
        /// <param name="detail">Détail du registre cave vente.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ControlerRegistreCaveVenteDetail(RegistreCaveVenteDetail detail, ParametreCst.MvtComptaMatNature? justification)
        {
            BusinessResult result = new BusinessResult();

            // Contrôle capsule nécessaire.
            if (justification.HasValue == true)
            {
                switch (justification.Value)
                {
                    case MvtComptaMatNature.TransfertBC:
                    case MvtComptaMatNature.TransfertCommAutreVin:
                    case MvtComptaMatNature.TransfertTransporteur:
                        // A capsule is demanded only for products held with suspended duties; the
                        // duty code is compared without regard to case, and acquitted products may
                        // go without one.
                        if (string.Equals(detail.ProduitDetail.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) == true
                            && detail.CapsuleId.HasValue == false)
                        {
                            result.AddError(() => detail.CapsuleId,
                                BusinessErrorKindsGestionCom.RegistreCaveVente.CapsuleObligatoire,
                                BusinessErrorResGestionCom.RegistreCaveVente.CapsuleObligatoire);
                        }

                        break;
                    case MvtComptaMatNature.PerteControleeInventaire:
                    case MvtComptaMatNature.AffectationCommAutreVin:
                    case MvtComptaMatNature.Destruction:
                        // These three natures map to the fiscal state Aucun, so any capsule
                        // entered on them is refused rather than ignored.
                        if (detail.CapsuleId.HasValue == true)
                        {
                            result.AddError(
                                () => detail.CapsuleId,
                                BusinessErrorKindsGestionCom.RegistreCaveVente.CapsuleNonRenseignable,
                                BusinessErrorResGestionCom.RegistreCaveVente.CapsuleNonRenseignable);
                        }

                        break;
                }
            }

            // Contrôle quantité obligatoire.
            if (detail.Quantite == decimal.Zero)
            {
                result.AddError(() => detail.Quantite, BusinessErrorKindsGestionCom.RegistreCaveVente.QuantiteNonRenseignee,
                                BusinessErrorResGestionCom.RegistreCaveVente.QuantiteNonRenseignee);
            }

            return result;
        }

        /// <summary>
        /// Contrôler le registre cave vente.
        /// </summary>
        /// <param name="registreCaveVente">Registre cave vente à vérifier.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ControlerRegistreCaveVente(RegistreCaveVente registreCaveVente)
        {
            BusinessResult result = new BusinessResult();

            // The movement number is required only when a real document type is chosen; a null
            // type or Inconnu allows an empty number.
            if (registreCaveVente.TypeTitreMvtId.HasValue == true
                && registreCaveVente.TypeTitreMvtId != TypeTitreMvtEnum.Inconnu
                && registreCaveVente.NrTitreMvt.IsNullOrEmpty())
            {
                result.AddError(() => registreCaveVente.NrTitreMvt, BusinessErrorKindsGestionCom.RegistreCaveVente.NrTitreMvtObligatoire,
                                BusinessErrorResGestionCom.RegistreCaveVente.NrTitreMvtObligatoire);
            }

            if (registreCaveVente.MvtComptaMatNatureId.HasValue == false)
            {
                result.AddError(() => registreCaveVente.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.RegistreCaveVente.JustificationObligatoire,
                        BusinessErrorResGestionCom.RegistreCaveVente.JustificationObligatoire);
            }
            else
            {
                // The combination check reads MvtComptaMatNatureId.Value, so it must stay in the
                // branch where the justification is known to be present.
                result.Merge(ControlerJustificationParTypeTitreMvt(registreCaveVente));
            }

            // A register with no detail line is refused; the list itself must not be null, or Any
            // throws.
            if (registreCaveVente.ListeVenteRegistreCaveDetail.Any() == false)
            {
                result.AddError(BusinessErrorKindsGestionCom.RegistreCaveVente.LigneObligatoire,
                        BusinessErrorResGestionCom.RegistreCaveVente.LigneObligatoire);
            }
            
            return result;
        }

        /// <summary>
        /// Contrôler la combinaison jusitification avec type titre du mouvement.
        /// </summary>
        /// <param name="registreCaveVente">Registre cave vente à vérifier.</param>
        /// <returns>Résultat du controle.</returns>
        private static BusinessResult ControlerJustificationParTypeTitreMvt(RegistreCaveVente registreCaveVente)
        {
            BusinessResult result = new BusinessResult();

            // Only these four justifications constrain the document type; every other
            // justification accepts any type, including none.
            if (registreCaveVente.MvtComptaMatNatureId.Value == MvtComptaMatNature.RetourSansDroit
                || registreCaveVente.MvtComptaMatNatureId.Value == MvtComptaMatNature.AffectationCommAutreVin
                || registreCaveVente.MvtComptaMatNatureId.Value == MvtComptaMatNature.EnlevementSansDroit
                || registreCaveVente.MvtComptaMatNatureId.Value == MvtComptaMatNature.TransfertCommAutreVin)
            {
                switch (registreCaveVente.TypeTitreMvtId)
                {
                    // A missing or unknown document type is tolerated only for
                    // AffectationCommAutreVin; the other three justifications need one.
                    case null:
                    case TypeTitreMvtEnum.Inconnu:
                        if (registreCaveVente.MvtComptaMatNatureId.Value != MvtComptaMatNature.AffectationCommAutreVin)
                        {
                            result.AddError(() => registreCaveVente.TypeTitreMvtId,
                                BusinessErrorKindsGestionCom.RegistreCaveVente.TypeTitreDeMouvementObligatoire,
                                BusinessErrorResGestionCom.RegistreCaveVente.TypeTitreDeMouvementObligatoire);
                        }

                        break;
                    // An invoice or accounting document is refused for all four justifications;
                    // the message names both the type and the justification.
                    case TypeTitreMvtEnum.FactureOuRepositoireComptable:
                        result.AddError(
                            () => registreCaveVente.TypeTitreMvtId,
                            BusinessErrorKindsGestionCom.RegistreCaveVente.TypeTitreDeMouvementImpossible,
                            BusinessErrorResGestionCom.RegistreCaveVente.TypeTitreDeMouvementImpossible,
                            EnumHelper.GetResourceString(registreCaveVente.TypeTitreMvtId),
                            EnumHelper.GetResourceString(registreCaveVente.MvtComptaMatNatureId.Value));
                        break;
                    // A delivery note is refused only for AffectationCommAutreVin and accepted for
                    // the other three.
                    case TypeTitreMvtEnum.BonDeLivraison:
                        if (registreCaveVente.MvtComptaMatNatureId.Value == MvtComptaMatNature.AffectationCommAutreVin)
                        {
                            result.AddError(
                                () => registreCaveVente.TypeTitreMvtId,
                                BusinessErrorKindsGestionCom.RegistreCaveVente.TypeTitreDeMouvementImpossible,
                                BusinessErrorResGestionCom.RegistreCaveVente.TypeTitreDeMouvementImpossible,
                                EnumHelper.GetResourceString(registreCaveVente.TypeTitreMvtId),
                                EnumHelper.GetResourceString(registreCaveVente.MvtComptaMatNatureId.Value));
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Initialiser detail registre cave vente.
        /// </summary>
        /// <param name="registreCaveVenteDetail">Registre cave vente detail à initialiser.</param>
        /// <param name="registreCaveVente">Registre cave vente.</param>
        /// <param name="listeCapsuleNeutre">Liste des capsules neutres disponibles.</param>
        public static void InitialiserRegistreCaveVenteDetail(RegistreCaveVenteDetail registreCaveVenteDetail, RegistreCaveVente registreCaveVente, List<Capsule> listeCapsuleNeutre)
        {
            Requires.NotNull(listeCapsuleNeutre, nameof(listeCapsuleNeutre));
            if (registreCaveVenteDetail == null)
            {
                throw new ArgumentNullException(nameof(registreCaveVenteDetail));
            }

            if (registreCaveVente == null)
            {
                throw new ArgumentNullException(nameof(registreCaveVente));
            }

            // Each call gives the detail a new identity, so calling this again on an existing line
            // replaces its Id.
            registreCaveVenteDetail.Id = Guid.NewGuid();
            registreCaveVenteDetail.SocieteId = registreCaveVente.SocieteId;
            registreCaveVenteDetail.EmplacementId = registreCaveVente.EmplacementId;
            registreCaveVenteDetail.DepotId = registreCaveVente.DepotId;

            // Par défaut l'état fiscal correspond à la justification.
            if (registreCaveVente.MvtComptaMatNatureId.HasValue == true)
            {
                // This overwrites any fiscal state already on the product detail; without a
                // justification the existing state is kept.
                registreCaveVenteDetail.ProduitDetail.EtatFiscalId = RegistreCaveVenteRules.DonnerEtatFiscalPourJustification(registreCaveVente.MvtComptaMatNatureId.Value);
            }

            // Par défaut l'Id de capsule si la liste des capsules dispos est égale à 1.
            if (string.Equals(registreCaveVenteDetail.ProduitDetail.EtatFiscalId, EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase) == true
                && listeCapsuleNeutre.Count == 1)
            {
                Capsule capsule = listeCapsuleNeutre.FirstOrDefault();
                registreCaveVenteDetail.CapsuleId = capsule.Id;
            }
        }

        /// <summary>
        /// Initialiser un registre cave vente.
        /// </summary>
        /// <param name="dateTravail">Date travail.</param>
        /// <param name="societeId">Société.</param>
        /// <param name="depotId">Dépôt.</param>
        /// <returns>Registre cave vente initialisé.</returns>
        public static RegistreCaveVente InitialiserRegistreCaveVente(DateTime dateTravail, Guid societeId, Guid depotId)
        {
            // The register and its accounting movement each get a fresh id, and DtSysteme records
            // local server time, unlike Dt, which is the working date passed in.
            return new RegistreCaveVente
            {
                Dt = dateTravail,
                SocieteId = societeId,
                DepotId = depotId,
                DtSysteme = DateTime.Now,
                Id = Guid.NewGuid(),
                MvtComptaMatId = Guid.NewGuid()
            };
        }

        /// <summary>
        /// Déterminer Le type de capsule en fonction de l'état fiscal.
        /// </summary>
        /// <param name="capsuleListeFilter">Filtre de capsule.</param>
        /// <param name="produitDetail">Produit detail du registre de cave.</param>
        /// <param name="vinAlc">Vin alcool du produit du registre de cave.</param>
        /// <param name="conditionnement">Conditionnement du produit.</param>
        public static void DeterminerCapsuleListeFilter(CapsuleListeFilter capsuleListeFilter, Produits.StockProduit produitDetail, VinAlc vinAlc, Conditionnement conditionnement)
        {
            // The VinAlc and packaging arguments may be null and only narrow the filter when
            // present; the product detail and the filter are mandatory.
            if (produitDetail == null)
            {
                throw new ArgumentNullException(nameof(produitDetail));
            }

            if (capsuleListeFilter == null)
            {
                throw new ArgumentNullException(nameof(capsuleListeFilter));
            }
            
            // Capsule correspondant à l'état fiscal.
            if (string.Equals(produitDetail.EtatFiscalId, EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase) == true)
            {
                // Retrait possible uniquement si capsule banale neutre du même type ou à défaut capsule neutre du même type. 
                capsuleListeFilter.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.RetraitPossibleCapsBanalNeutreOuNeutre;
            }
            else if (string.Equals(produitDetail.EtatFiscalId, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) == true)
            {
                // Retrait possible uniquement de capsule Ouverte(CRD).
                capsuleListeFilter.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.RetraitPossibleCapsuleOuverte;
            }
            else
            {
                // Pas de restriction sur les capsules car l'état fiscal est 'Acquitté'.
                capsuleListeFilter.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.Tous;
            }

            // Filtre sur la couleur.
            if (vinAlc != null)
            {
                // The colour filter is skipped for neutral capsules and when the wine type is
                // unknown, leaving ListeCouleurCapsule as it was.
                if (vinAlc.TypeVinAlcId.HasValue == true && capsuleListeFilter.TypeCapsule != Produits.CapsuleListeCst.TypeCapsuleListeEnum.RetraitPossibleCapsBanalNeutreOuNeutre)
                {
                    capsuleListeFilter.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId);
                }
            }

            // Filtre sur la centilisation.
            capsuleListeFilter.Centilisation = conditionnement != null && conditionnement.Volume != decimal.Zero ? (decimal?)conditionnement.Volume : null;

            // Filtre sur bib.
            capsuleListeFilter.EstBib = conditionnement != null ? (bool?)conditionnement.EstBib : false;
        }

        /// <summary>
        /// Controler stock produit.
        /// </summary>
        /// <param name="stockProduitId">L'Id du produit.</param>
        /// <param name="dataProvider">Le provider DataProvider.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ControlerStockProduit(Guid stockProduitId, IRegistreCaveVenteDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, nameof(dataProvider));

            BusinessResult result = new BusinessResult();

            // Récupérer le produit pour connaître le nom de la famille article.
            Produit produit = null;
            FamArt famArt = null;
            VinAlc vinAlc = null;

            var produitResult = dataProvider.DonnerProduit(stockProduitId);
            result.Merge(produitResult);
            // Every step tests the merged result, so the first failing lookup stops the later ones
            // and vinAlc stays null.
            if (result.IsSuccess)
            {
                produit = produitResult.Value;

                // Test sur la famille article supprimée.
                if (produit.FamPdtId.HasValue)
                {
                    var famArtResult = dataProvider.DonnerFamilleArticle(produit.FamPdtId.Value);
                    result.Merge(famArtResult);
                    if (result.IsSuccess)
                    {
                        famArt = famArtResult.Value;

                        // The wine type is loaded only when the product code equals its family
                        // code, compared without regard to case, and the family has a wine id.
                        if (string.Equals(produit.Code, famArt.Code, StringComparison.OrdinalIgnoreCase) == true
                            && famArt.VinAlcId.IsNullOrEmpty() == false)
                        {
                            // Récupérer le type de vin.
                            var typeVinResult = dataProvider.DonnerVinAlc(famArt.VinAlcId);
                            result.Merge(typeVinResult);
                            if (result.IsSuccess)
                            {
                                vinAlc = typeVinResult.Value;
                            }
                        }
                    }
                }
            }

            // Contrôle alcool fort.
            if (result.IsSuccess && vinAlc != null)
            {
                // The strong spirit rule applies only where the provider says such sales are not
                // allowed; otherwise any wine type passes.
                if (dataProvider.EstVentePossibleAlcoolFort() == false)
                {
                    // Vente non possible si alcool pur.
                    if (VinAlcRules.EstConcerneParAlcoolPur((int)vinAlc.TypeVinAlcId.GetValueOrDefault(), vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal) == true)
                    {
                        result.AddError(
                                BusinessErrorKindsGestionCom.RegistreCaveVente.AlcoolFortNonUtilisable,
                                BusinessErrorResGestionCom.RegistreCaveVente.AlcoolFortNonUtilisable);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Est non commercialisable d'un lot selon son Id lot.
        /// </summary>
        /// <param name="lotId">Id du lot.</param>
        /// <param name="chargerLotParId">Function pour charger le lot.</param>
        /// <returns>True si lot non commercialisable.</returns>
        public static BusinessResult<bool> EstNonCommercialisableSelonLot(Guid? lotId, ChargerLotParId chargerLotParId)
        {
            Requires.NotNull(chargerLotParId, nameof(chargerLotParId));

            BusinessResult<bool> result = new BusinessResult<bool>();
            // Without a lot id the result stays successful with Value false.
            if (lotId.HasValue)
            {
                var lotResult = chargerLotParId(lotId.Value);
                result.Merge(lotResult);
                // A lot counts as not sellable only when it loads and has a draw date; a load
                // failure or a missing lot gives false, with any error kept in the result.
                result.Value = result.IsSuccess && lotResult.Value != null && lotResult.Value.DtTirage.HasValue;
            }

            return result;
        }

        /// <summary>
        /// Déterminer la détention des droits de la capsule CRD.
        /// </summary>
        /// <param name="typeCapsule">Type de la capsule.</param>
        /// <param name="entrFisc">Paramètre entreprise fiscal.</param>
        /// <returns>Retourne le type de capsule crd.</returns>
        public static string DeterminerDetentionDroitCapsuleCRD(TypeCapsuleEnum typeCapsule, EntrFisc entrFisc)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));

            // Any mode other than paid capsules gives suspended duties, including the empty string
            // returned for a capsule type that is neither banal nor personalised.
            if (string.Equals(DonnerModePaieCaps(entrFisc, typeCapsule), ModePaieCapsEnum.CapsPayees.ToString(), StringComparison.OrdinalIgnoreCase) == false)
            {
                return DetentionDroitCode.Suspendu;
            }

            return DetentionDroitCode.Acquitte;
        }

        /// <summary>
        /// Détermine si la justification permet de modifier le type d'un titre de mouvement.
        /// </summary>
        /// <param name="mvtComptaMatNature">Code de la justification.</param>
        /// <returns>True si le type du titre du mouvement est modifiable.</returns>
        public static bool EstModifiableTypeTitreMvt(ParametreCst.MvtComptaMatNature mvtComptaMatNature)
        {
            // TransfertBC is the only justification handled elsewhere in this class that is absent
            // here, so its document type cannot be changed.
            return mvtComptaMatNature == MvtComptaMatNature.TransfertCommAutreVin
                || mvtComptaMatNature == MvtComptaMatNature.TransfertTransporteur
                || mvtComptaMatNature == MvtComptaMatNature.AffectationCommAutreVin
                || mvtComptaMatNature == MvtComptaMatNature.Destruction
                || mvtComptaMatNature == MvtComptaMatNature.PerteControleeInventaire
                || mvtComptaMatNature == MvtComptaMatNature.EnlevementSansDroit
                || mvtComptaMatNature == MvtComptaMatNature.RetourSansDroit;
        }

        /// <summary>
        /// Donner le paramètre mode payé caps sous la forme d'une chaine string.
        /// </summary>
        /// <param name="entrFisc">Les paramètres fiscaux.</param>
        /// <param name="typeCapsule">Le type de capsule.</param>
        /// <returns>Le paramètre mode payé caps sous la forme d'une chaine string.</returns>
        private static string DonnerModePaieCaps(EntrFisc entrFisc, TypeCapsuleEnum typeCapsule)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));

            switch (typeCapsule)
            {
                case TypeCapsuleEnum.Banale:
                    return entrFisc.ModePaieCapsBanal.ToString();
                case TypeCapsuleEnum.Personnalisee:
                    return entrFisc.ModePaieCapsPerso.ToString();
                default:
                    // Capsule types other than banal and personalised have no payment mode and
                    // give an empty string, which the caller treats as not paid.
                    return string.Empty;
            }
        }
    }
}
