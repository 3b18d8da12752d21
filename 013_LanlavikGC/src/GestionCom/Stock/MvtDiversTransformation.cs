/*
 * Converts a miscellaneous stock movement (a Divers with its DiversDetail lines) into the two
 * records built from it: a MvtComptaMat for the regulated material accounting registers, and a
 * MvtStock for physical stock. VersMvtComptaMat walks the lines, builds one main detail per
 * eligible line, then adds derived copies on other registers, using
 * DeterminerRegistreIdMvtComptaMatDetail to pick the register and
 * MouvementerSucreLiqueursVersRegistreSUCLI for the extra liqueur copy. It then fills the header
 * and runs the shared controls. VersMvtStock builds stock details through
 * DiversDetailVersMvtStockDetail, adds capsule exits, and runs the stock controls. Errors from
 * both paths build up in a BusinessResult instead of stopping the run, and VersMvtComptaMat writes
 * a default nature into the caller's lines.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;


#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe assurant les fonctions relatives à la transformation d'un MvtDivers métier en MvtComptaMat ou en MvtStock
    /// </summary>
    public class MvtDiversTransformation : MvtMetierTransformationBase
    {
        #region Méthodes Statiques

        /// <summary>
        /// Transforme le mouvement de Divers métier en mouvement de ComptaMat
        /// </summary>
        /// <param name="mvtDiversATransformer">Divers à transformer</param>
        /// <param name="fournisseurMvtDiversMvtComptaMat">Fournisseur de données pour la transformation</param>
        /// <param name="gestionErreurs">Erreurs de transformation du mouvement</param>
        /// <returns>Mouvement de comptaMat transformé</returns>
        public static MvtComptaMat VersMvtComptaMat(Divers mvtDiversATransformer
            , FournisseurMvtDiversMvtComptaMat fournisseurMvtDiversMvtComptaMat
            , out BusinessResult gestionErreurs)
        {
            // The error collector is shared by every line of the loop below, so an error raised on
            // one line stays in it while later lines are processed. Later checks such as
            // gestionErreurs.IsSuccess therefore see errors from earlier lines too.
            gestionErreurs = new BusinessResult();
            var mvtComptaMat = new MvtComptaMat();
            Lanlavik.Requires.NotNull(mvtDiversATransformer, "mvtDiversATransformer");
            Lanlavik.Requires.NotNull(fournisseurMvtDiversMvtComptaMat, "fournisseurMvtDiversMvtComptaMat");

            // Each line is handled on its own. A line marked EstMvterComptaMat yields one main
            // detail plus any derived copies. An unmarked line with a known VinAlc is only
            // checked. Any other line yields nothing.
            foreach (DiversDetail mvtDiversDetail in mvtDiversATransformer.DiversDetail)
            {
                // These four lookups run for every line, whether or not it is moved to comptaMat.
                // The product leads to its article family, and the family's VinAlcId leads to the
                // VinAlc. The packaging comes from the line's own CondiId.
                Produit produitUtilise = fournisseurMvtDiversMvtComptaMat.ProduitUtilise(mvtDiversDetail.ProduitDetail.Id);
                FamArt familleArticleUtilise = fournisseurMvtDiversMvtComptaMat.FamArtUtilise(produitUtilise.FamPdtId);
                VinAlc vinAlcUtilise = fournisseurMvtDiversMvtComptaMat.VinAlcUtilise(familleArticleUtilise.VinAlcId);
                Conditionnement conditionnementUtilise = fournisseurMvtDiversMvtComptaMat.CondiUtilise(mvtDiversDetail.ProduitDetail.CondiId);

                if (mvtDiversDetail.EstMvterComptaMat)
                {
                    // Two capsules are read here. capsuleUtilise is found from the product id and
                    // describes the moved product when it is itself a capsule. capsuleSortie is
                    // found from the line's CapsuleId and is the capsule leaving with a wine
                    // product.
                    PdtOeno pdtOenoUtilise = fournisseurMvtDiversMvtComptaMat.ProduitOenologique(mvtDiversDetail.ProduitDetail.Id);
                    Capsule capsuleUtilise = fournisseurMvtDiversMvtComptaMat.CapsuleUtilise(mvtDiversDetail.ProduitDetail.Id);
                    Lot lotUtilise = fournisseurMvtDiversMvtComptaMat.LotUtilise(mvtDiversDetail.ProduitDetail.LotId);
                    Capsule capsuleSortie = fournisseurMvtDiversMvtComptaMat.CapsuleUtilise(mvtDiversDetail.CapsuleId);

                    // Find returns null when no tax warehouse matches the depot and company pair;
                    // the line is then skipped and an error is added.
                    InfosLieesEntrFisc entrepotFiscalUtilise = fournisseurMvtDiversMvtComptaMat.ListeInfosLieesEntrFisc.Find(il => il.DepotId.IsEqual(mvtDiversDetail.DepotId) && il.SocieteId.IsEqual(mvtDiversDetail.SocieteId));
                    if (entrepotFiscalUtilise == null)
                    {
                        gestionErreurs.AddError(() => mvtDiversDetail.EstMvterComptaMat, BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                        continue;
                    }
                    // The detail is added to the movement before it is filled. Every later
                    // assignment still reaches the listed object because it is the same reference,
                    // but the deep copies made further down only take the values set up to that
                    // point.
                    var mvtComptaMatDetail = new MvtComptaMatDetail();
                    mvtComptaMat.Details.Add(mvtComptaMatDetail);
                    mvtComptaMatDetail.Id = Guid.NewGuid();
                    mvtComptaMatDetail.EntrFiscId = entrepotFiscalUtilise.EntrepotFiscal.Id;
                    // The campaign comes from the matched tax warehouse entry, so the detail sits
                    // in that warehouse's campaign and not in one taken from the movement date.
                    mvtComptaMatDetail.CampagneId = entrepotFiscalUtilise.CampagneCorrespondante().Id;
                    mvtComptaMatDetail.Dt = mvtDiversATransformer.Dt;
                    // The default is written back into the caller's DiversDetail, not only into
                    // the output. The register choice at the next step therefore never sees a null
                    // nature. Later checks in this method, and any later VersMvtStock call on the
                    // same object, see INVENT_VOL_UM as well.
                    if (mvtDiversDetail.MvtComptaMatNatureId == null)
                    {
                        mvtDiversDetail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.INVENT_VOL_UM.GetDataValue();
                    }
                    // The register flag is true when either the register module or the standalone
                    // register module is active, because DeterminerRegistreIdMvtComptaMatDetail
                    // only uses it to decide whether liqueurs go to DeConsLiqueurs.
                    mvtComptaMatDetail.RegistreId = DeterminerRegistreIdMvtComptaMatDetail(produitUtilise, mvtDiversDetail
                        , fournisseurMvtDiversMvtComptaMat.EstModuleRegistreDeCaveActif || fournisseurMvtDiversMvtComptaMat.EstModuleRegistreDeCaveAutonomeActif);
                    mvtComptaMatDetail.DetentionDroitId = mvtDiversDetail.ProduitDetail.DetentionDroitId;
                    mvtComptaMatDetail.EtatFiscalLogeId = mvtDiversDetail.ProduitDetail.EtatFiscalId;
                    // Inconnu is the default. Only the RCA branch below may replace it, with a
                    // value worked out from the product's lot.
                    mvtComptaMatDetail.TypeCommercialisation = TypeCommercialisationEnum.Inconnu;

                    // The movement type follows the product type: a capsule gives CapsRemuage, a
                    // derived product gives LiqEss, an oenological product gives OenoAutre with a
                    // cuverie sub-detail, and any other product gives a manual stock accounting
                    // movement.
                    if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.CapsRemuage.GetDataValue();
                    }
                    else if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.LiqEss.GetDataValue();
                    }
                    else if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.OenoAutre.GetDataValue();

                        // On renseigne le détail de mvt de type oeno
                        mvtComptaMatDetail.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie();
                        // The sub-detail carries the parent detail id and the product id. Its
                        // presence is what later steps test to tell oenological lines apart: it
                        // decides where the quantity is stored and whether ProduitId is filled.
                        mvtComptaMatDetail.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
                        mvtComptaMatDetail.MvtComptaMatDetailCuverie.PdtOenoId = produitUtilise.Id;
                    }
                    else
                    {
                        mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.MvterManuelleStockCpta.GetDataValue();
                        // The RCA test's errors are merged even when its Value is false. Only when
                        // it is true is the lot read, and a missing lot simply leaves
                        // TypeCommercialisation at Inconnu.
                        BusinessResult<bool> estProduitContexteChampagneRCA = ProduitRules.EstProduitContexteChampagneRCA(produitUtilise, vinAlcUtilise, fournisseurMvtDiversMvtComptaMat.AppellationRCA(vinAlcUtilise.InaoAppelationId), fournisseurMvtDiversMvtComptaMat.EstConcerneRegistreDeCave, conditionnementUtilise);
                        gestionErreurs.Merge(estProduitContexteChampagneRCA);
                        if (estProduitContexteChampagneRCA.Value)
                        {
                            Lot lot = fournisseurMvtDiversMvtComptaMat.LotUtilise(mvtDiversDetail.ProduitDetail.LotId);
                            if (lot != null)
                            {
                                // The lot's own type is converted to the comptaMat enumeration,
                                // then combined with its registration flag, number, draw date and
                                // the movement date to get the final commercialisation type. Any
                                // errors from that are merged.
                                BusinessResult<TypeCommercialisationEnum> result = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, mvtDiversATransformer.Dt);
                                gestionErreurs.Merge(result);
                                mvtComptaMatDetail.TypeCommercialisation = result.Value;
                            }
                        }
                    }

                    mvtComptaMatDetail.MvtComptaMatNatureId = mvtDiversDetail.MvtComptaMatNatureId;

                    // VinAlcId is only set for wine and alcohol products. Capsule, derived and
                    // oenological lines keep it unset.
                    if (!Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE)
                        && !Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE)
                        && !Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE)) // Pas de VinAlcId pour les liqueurs
                    {
                        mvtComptaMatDetail.VinAlcId = vinAlcUtilise.Id;
                    }

                    //[IW-4289] Pour la nature 44, on met le flag estRetourRelogement à vrai
                    if (String.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.RETOUR_RELOGEMENT.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteEntree))
                    {
                        mvtComptaMatDetail.EstRetourRelogement = true;
                    }
                    // ProduitId stays empty for oenological lines, whose product is held in the
                    // cuverie sub-detail instead. It also stays empty for sugar and rectified
                    // concentrated must derived products.
                    if (mvtComptaMatDetail.MvtComptaMatDetailCuverie == null
                        && !string.Equals(produitUtilise.ProduitDeriveId, ParametreCst.ProduitDerive.Sucre.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !string.Equals(produitUtilise.ProduitDeriveId, ParametreCst.ProduitDerive.MOUT_CONC_RECT.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMatDetail.ProduitId = produitUtilise.Id;
                    }
                    mvtComptaMatDetail.Reference = produitUtilise.Code;
                    mvtComptaMatDetail.ForcerTaxable = mvtDiversDetail.EstPaiementDroit;

                    // The packaging may be null. Each conversion call below then gets a colis
                    // quantity of 0 and a null packaging code.
                    Emballage emballageUtilise = fournisseurMvtDiversMvtComptaMat.EmballageUtilise(produitUtilise.EmballageId);
                    // An empty entry quantity means the line is an exit and its exit quantity is
                    // used. Otherwise the line is an entry. An oenological line stores the
                    // quantity in QteOpOeno, and any other line in Quantite.
                    if (MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteEntree))
                    {
                        //MouvementSortie=FB, FC, DC 
                        if (mvtComptaMatDetail.MvtComptaMatDetailCuverie != null)
                        {
                            mvtComptaMatDetail.MvtComptaMatDetailCuverie.QteOpOeno = Convert.ToDouble(mvtDiversDetail.QteSortie, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            mvtComptaMatDetail.Quantite = Convert.ToDouble(mvtDiversDetail.QteSortie, CultureInfo.InvariantCulture);
                        }
                        mvtComptaMatDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
                    }
                    else
                    {
                        //MouvementEntree=DC, DR, FR/DR/AC
                        if (mvtComptaMatDetail.MvtComptaMatDetailCuverie != null)
                        {
                            mvtComptaMatDetail.MvtComptaMatDetailCuverie.QteOpOeno = Convert.ToDouble(mvtDiversDetail.QteEntree, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            mvtComptaMatDetail.Quantite = Convert.ToDouble(mvtDiversDetail.QteEntree, CultureInfo.InvariantCulture);
                        }
                        mvtComptaMatDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    }
                    if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMatDetail.ProduitDeriveId = produitUtilise.ProduitDeriveId;
                    }

                    if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                    {
                        // For a capsule product, the centilisation is the capsule volume and the
                        // volume is worked out from the stock quantity. The capsule colour also
                        // gives the taxable category.
                        mvtComptaMatDetail.Centilisation = capsuleUtilise.Volume.Value;
                        mvtComptaMatDetail.TypeCapsuleId = capsuleUtilise.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                        mvtComptaMatDetail.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                        mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUtilise.CouleurCapsuleId);
                        // Errors from this conversion are merged, as in the packaging branch below.
                        mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite, mvtDiversDetail.ProduitDetail.UniteStockId
                            , capsuleUtilise.Volume.Value, null, (emballageUtilise != null ? emballageUtilise.QtColis : 0), (emballageUtilise != null ? emballageUtilise.Code : null), out BusinessResult gestionErreursLocal);
                        gestionErreurs.Merge(gestionErreursLocal);
                        mvtComptaMatDetail.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilise);
                    }
                    else if (Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
                    {
                        mvtComptaMatDetail.Centilisation = 1;
                        // The oenological quantity is copied back from QteOpOeno into Quantite,
                        // and Centilisation is forced to 1. As an example, a line Volume of 1.5
                        // gives a detail Volume of 150.
                        mvtComptaMatDetail.Quantite = mvtComptaMatDetail.MvtComptaMatDetailCuverie.QteOpOeno.GetValueOrDefault();
                        mvtComptaMatDetail.Volume = Convert.ToDecimal(mvtDiversDetail.Volume, CultureInfo.InvariantCulture) * 100; //En dL
                    }
                    else
                    {
                        if (conditionnementUtilise == null)
                        {
                            mvtComptaMatDetail.Centilisation = 1;
                            // Without packaging the volume is the quantity itself with
                            // centilisation 1. For example, a quantity of 12 gives a volume of 12.
                            mvtComptaMatDetail.Volume = (decimal)mvtComptaMatDetail.Quantite;
                        }
                        else
                        {
                            mvtComptaMatDetail.Centilisation = conditionnementUtilise.Volume;
                            // With packaging, the entered stock quantity is turned into a volume
                            // using the packaging volume and code and the colis quantity. That
                            // volume is later turned back into a unit count.
                            mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite, mvtDiversDetail.ProduitDetail.UniteStockId
                                , conditionnementUtilise.Volume, conditionnementUtilise.Code, (emballageUtilise != null ? emballageUtilise.QtColis : 0), (emballageUtilise != null ? emballageUtilise.Code : null), out BusinessResult gestionErreursLocal);
                            gestionErreurs.Merge(gestionErreursLocal);
                            // A wine line that leaves with a CRD capsule carries that capsule's
                            // type, colour and taxable category on its own detail. A separate
                            // capsule detail is also added near the end of the loop.
                            if (capsuleSortie != null && CapsuleRules.EstCapsuleCRD(capsuleSortie.TypeDeCapsule))
                            {
                                mvtComptaMatDetail.TypeCapsuleId = capsuleSortie.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                                mvtComptaMatDetail.CouleurCapsuleId = capsuleSortie.CouleurCapsuleId;
                                mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleSortie.CouleurCapsuleId);
                            }
                        }
                    }

                    // This step is skipped as soon as any error has been collected, including
                    // errors from earlier lines. In that case Quantite keeps the quantity as
                    // entered rather than the converted unit count.
                    if (gestionErreurs.IsSuccess)
                    {
                        // The conversion is needed only when stock is kept in a unit other than
                        // Quantite and the product is not a derived product, capsule or
                        // oenological product. The volume worked out above is then turned into a
                        // unit count.
                        if (conditionnementUtilise != null
                            && !string.Equals(mvtDiversDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
                        {
                            // This runs only when conditionnementUtilise is non-null; without
                            // packaging the quantity is kept as entered.
                            mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite
                                , conditionnementUtilise.Volume, conditionnementUtilise.Code, (emballageUtilise != null ? emballageUtilise.QtColis : 0), (emballageUtilise != null ? emballageUtilise.Code : null), out BusinessResult gestionErreursLocal);
                            gestionErreurs.Merge(gestionErreursLocal);
                        }
                    }

                    //ref IW-5443
                    if (mvtDiversDetail.ProduitDetail.Degre.HasValue)
                    {
                        // The degree and the vintage are copied only when the line has them, so
                        // empty values never overwrite the detail's defaults.
                        mvtComptaMatDetail.Degre = mvtDiversDetail.ProduitDetail.Degre.Value;
                    }
                    if (!GuidHelper.IsNullOrEmpty(mvtDiversDetail.ProduitDetail.MillesimeId)) mvtComptaMatDetail.MillesimeId = mvtDiversDetail.ProduitDetail.MillesimeId.Value;

                    if (conditionnementUtilise != null)
                    {
                        // Packaging marked Loge gives the Loge container type, and any other
                        // packaging gives Consigne. The conditioning type is set here only for
                        // manual stock accounting moves. Capsule lines got theirs from
                        // CapsuleRules above.
                        mvtComptaMatDetail.TypeContenantId = conditionnementUtilise.Loge ? ParametreCst.TypeContenant.Loge.GetDataValue() : ParametreCst.TypeContenant.Consigne.GetDataValue();
                        if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.MvterManuelleStockCpta.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        {
                            mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(conditionnementUtilise);
                        }
                    }
                    if (!GuidHelper.IsNullOrEmpty(mvtDiversDetail.ProduitDetail.LotId))
                    {
                        // The lot number is copied only when the line names a lot, using the lot
                        // read at the top of this branch.
                        mvtComptaMatDetail.NrLot = lotUtilise.NrLot;
                    }
                    if (!string.IsNullOrEmpty(mvtDiversATransformer.TypeTitreMvtsId))
                    {
                        // The movement title type is taken from the header and is set on this
                        // detail only when it is not empty.
                        mvtComptaMatDetail.TypeTitreMvtId = mvtDiversATransformer.TypeTitreMvtsId;
                    }

                    // Each duplicated detail below gets its own new Id. Only the fields written
                    // after DeepCopy differ from the main detail. Trace: a VALORISATION line is
                    // put on DeReserveBIB by the register rules, and when it is an exit this copy
                    // puts the same quantity as an entry on DeChampagnisable.
                    if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId,
                                       ParametreCst.MvtComptaMatNature.VALORISATION.GetDataValue(),
                                       StringComparison.OrdinalIgnoreCase)
                        && !MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteSortie))
                    {
                        var copieValorisation = new MvtComptaMatDetail();
                        CloneableManager.DeepCopy(mvtComptaMatDetail, copieValorisation);
                        mvtComptaMat.Details.Add(copieValorisation);
                        copieValorisation.Id = Guid.NewGuid();
                        copieValorisation.RegistreId = ParametreCst.Registre.DeChampagnisable.GetDataValue();
                        copieValorisation.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    }

                    // SUPTIRLIQ lines are mirrored on the DeContrôlé register, with the same
                    // direction and quantity as the main detail.
                    if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.SUPTIRLIQ.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        var copieControle = new MvtComptaMatDetail();
                        CloneableManager.DeepCopy(mvtComptaMatDetail, copieControle);
                        mvtComptaMat.Details.Add(copieControle);
                        copieControle.Id = Guid.NewGuid();
                        copieControle.RegistreId = ParametreCst.Registre.DeContrôlé.GetDataValue();
                    }

                    // SINSOL and PTECH lines also get a mirror on DeContrôlé. They use the same
                    // copying steps as the SUPTIRLIQ case just above.
                    if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.SINSOL.GetDataValue(), StringComparison.OrdinalIgnoreCase) || string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.PTECH.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        var copieControle = new MvtComptaMatDetail();
                        CloneableManager.DeepCopy(mvtComptaMatDetail, copieControle);
                        mvtComptaMat.Details.Add(copieControle);
                        copieControle.Id = Guid.NewGuid();
                        copieControle.RegistreId = ParametreCst.Registre.DeContrôlé.GetDataValue();
                    }

                    // When the warehouse's postal country matches the CommonCst.Pays.Pays_Espagne
                    // code, an alcohol exit with the INVENT_VOL_UM nature is copied to
                    // DeTraceBoissonSoutraite as an Adoption. INVENT_VOL_UM is also the default
                    // nature set earlier. The copy is taken first, so it keeps the line's
                    // detention and fiscal state, and only the main detail is then switched to
                    // Suspendu and Aucun.
                    if (entrepotFiscalUtilise.EntrepotFiscal.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2]
                          && string.Equals(mvtComptaMatDetail.ProduitDeriveId, ParametreCst.ProduitDerive.ALCOOL.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                          && string.Equals(mvtComptaMatDetail.MvtComptaMatSensId, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                          && string.Equals(mvtComptaMatDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.INVENT_VOL_UM.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        MvtComptaMatDetail newMvtComptaMatDetail = CloneableManager.DeepCopy(mvtComptaMatDetail);
                        mvtComptaMat.Details.Add(newMvtComptaMatDetail);
                        newMvtComptaMatDetail.Id = Guid.NewGuid();
                        newMvtComptaMatDetail.RegistreId = ParametreCst.Registre.DeTraceBoissonSoutraite.GetDataValue();
                        newMvtComptaMatDetail.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Adoption;
                        mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    }

                    // This applies only to oenological products found by the provider whose main
                    // detail is on DeSucre. Acidification and deacidification treatments add a
                    // copy on DeAcidification, DETAC adds a copy on DeDétail, and any other
                    // treatment adds nothing.
                    if (pdtOenoUtilise != null && mvtComptaMatDetail.RegistreId.Equals(ParametreCst.Registre.DeSucre.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        string codeRegistre = null;
                        if (string.Equals(pdtOenoUtilise.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.ACID, StringComparison.OrdinalIgnoreCase) || string.Equals(pdtOenoUtilise.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DESAC, StringComparison.OrdinalIgnoreCase))
                        {
                            codeRegistre = ParametreCst.Registre.DeAcidification.GetDataValue();
                        }
                        else if (string.Equals(pdtOenoUtilise.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DETAC, StringComparison.OrdinalIgnoreCase))
                        {
                            codeRegistre = ParametreCst.Registre.DeDétail.GetDataValue();
                        }

                        if (!string.IsNullOrEmpty(codeRegistre))
                        {
                            // The copy gets a new Id, and its cuverie sub-detail is pointed at
                            // that new Id. Its ProduitId is also filled, although the main
                            // oenological detail leaves it empty.
                            MvtComptaMatDetail mvtComptaMatDetailAlcool = CloneableManager.DeepCopy(mvtComptaMatDetail);
                            mvtComptaMatDetailAlcool.Id = Guid.NewGuid();
                            mvtComptaMatDetailAlcool.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetailAlcool.Id;
                            mvtComptaMatDetailAlcool.ProduitId = produitUtilise.Id;

                            if (conditionnementUtilise != null)
                            {
                                mvtComptaMatDetail.TypeContenantId = conditionnementUtilise.Loge ? ParametreCst.TypeContenant.Loge.GetDataValue() : ParametreCst.TypeContenant.Consigne.GetDataValue();
                            }

                            mvtComptaMatDetailAlcool.RegistreId = codeRegistre;
                            mvtComptaMat.Details.Add(mvtComptaMatDetailAlcool);
                        }
                    }

                    // This runs after all the copies above. It duplicates the main detail as it is
                    // at this point, including any change made by the Spain branch.
                    MouvementerSucreLiqueursVersRegistreSUCLI(mvtComptaMat, mvtComptaMatDetail, produitUtilise);

                    // IW-1823 partie 6 : Mise en sortie d'un PdtOeno (capsules) -> TIV ou PRC
                    if (capsuleSortie != null && CapsuleRules.EstCapsuleCRD(capsuleSortie.TypeDeCapsule))
                    {
                        // The capsule exit detail is added only when the warehouse's rules for
                        // this capsule type give a payment mode that is set and is not Aucun.
                        ParametreCst.ModePaieCapsEnum? modePaieCapsUtilise = EntrFiscRules.SortieCapsule(capsuleSortie.TypeDeCapsule, entrepotFiscalUtilise.EntrepotFiscal);
                        if (modePaieCapsUtilise.HasValue && modePaieCapsUtilise.Value != ParametreCst.ModePaieCapsEnum.Aucun)
                        {
                            MvtComptaMatDetail mvtComptaMatDetailCapsule = new MvtComptaMatDetail();
                            mvtComptaMatDetailCapsule.Id = Guid.NewGuid();
                            mvtComptaMatDetailCapsule.CampagneId = entrepotFiscalUtilise.CampagneCorrespondante().Id;
                            mvtComptaMatDetailCapsule.EntrFiscId = entrepotFiscalUtilise.EntrepotFiscal.Id;
                            mvtComptaMatDetailCapsule.RegistreId = ParametreCst.Registre.DeChampagnisable.GetDataValue();
                            mvtComptaMatDetailCapsule.TypeMvtId = ParametreCst.MvtComptaMatType.CapsRemuage.GetDataValue();
                            mvtComptaMatDetailCapsule.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleSortie.CouleurCapsuleId);
                            mvtComptaMatDetailCapsule.CouleurCapsuleId = capsuleSortie.CouleurCapsuleId;
                            mvtComptaMatDetailCapsule.TypeCapsuleId = capsuleSortie.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                            mvtComptaMatDetailCapsule.Dt = mvtDiversATransformer.Dt;
                            mvtComptaMatDetailCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                            mvtComptaMatDetailCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                            mvtComptaMatDetailCapsule.MvtComptaMatNatureId = mvtDiversDetail.MvtComptaMatNatureId;
                            mvtComptaMatDetailCapsule.Reference = capsuleSortie.Code;
                            // The direction follows the parent line. For a unit-counted product
                            // the entered quantity is used. Otherwise the count is the volume
                            // divided by the capsule volume: for example 150 / 75 = 2 capsules.
                            if (MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteEntree))
                            {
                                mvtComptaMatDetailCapsule.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
                                if (string.Equals(mvtDiversDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                                    mvtComptaMatDetailCapsule.Quantite = mvtDiversDetail.QteSortie.Value;
                                else
                                    mvtComptaMatDetailCapsule.Quantite = Convert.ToDouble(mvtDiversDetail.Volume.Value / capsuleSortie.Volume, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                mvtComptaMatDetailCapsule.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                                if (string.Equals(mvtDiversDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                                    mvtComptaMatDetailCapsule.Quantite = mvtDiversDetail.QteEntree.Value;
                                else
                                    mvtComptaMatDetailCapsule.Quantite = Convert.ToDouble(mvtDiversDetail.Volume.Value / capsuleSortie.Volume, CultureInfo.InvariantCulture);
                            }
                            mvtComptaMatDetailCapsule.Centilisation = capsuleSortie.Volume.GetValueOrDefault();
                            // The capsule detail is linked to the main detail through its Id,
                            // which stays the same whatever copies were made of that main detail.
                            mvtComptaMatDetailCapsule.ParentMvtComptaMatDetailId = mvtComptaMatDetail.Id;
                            if (conditionnementUtilise != null)
                            {
                                mvtComptaMatDetailCapsule.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(conditionnementUtilise);
                            }
                            mvtComptaMat.Details.Add(mvtComptaMatDetailCapsule);
                        }
                    }
                }
                else if (vinAlcUtilise != null)
                {
                    BusinessResult<bool> estProduitContexteChampagneRCA = ProduitRules.EstProduitContexteChampagneRCA(produitUtilise, vinAlcUtilise, fournisseurMvtDiversMvtComptaMat.AppellationRCA(vinAlcUtilise.InaoAppelationId), fournisseurMvtDiversMvtComptaMat.EstConcerneRegistreDeCave, conditionnementUtilise);
                    gestionErreurs.Merge(estProduitContexteChampagneRCA);
                    if (estProduitContexteChampagneRCA.Value)
                    {
                        InfosLieesEntrFisc entrepotFiscalUtilise = fournisseurMvtDiversMvtComptaMat.ListeInfosLieesEntrFisc.Find(il => il.DepotId.IsEqual(mvtDiversDetail.DepotId) && il.SocieteId.IsEqual(mvtDiversDetail.SocieteId));
                        if (entrepotFiscalUtilise == null)
                        {
                            gestionErreurs.AddError(() => mvtDiversDetail.EstMvterComptaMat, BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                        }
                        else if (entrepotFiscalUtilise.EntrepotFiscal != null)
                        {
                            Lot lotUtilise = fournisseurMvtDiversMvtComptaMat.LotUtilise(mvtDiversDetail.ProduitDetail.LotId);
                            if (lotUtilise != null && (lotUtilise.TypeCommercialisation == StockCst.TypeCommercialisation.MisEnMarche))
                                gestionErreurs.AddError(() => mvtDiversDetail.EstMvterComptaMat, BusinessErrorKindsGestionCom.MvtDivers.ProduitCommercialisableComptaMatObligatoire, BusinessErrorResGestionCom.MvtDivers.ProduitCommercialisableComptaMatObligatoireFmt, produitUtilise.Code);
                        }
                    }
                }
            }

            // When no line produced a detail, the header is left unfilled, no control runs, and
            // the returned movement has an empty Details list.
            if (mvtComptaMat.Details.Count != 0)
            {
                mvtComptaMat.Id = Guid.NewGuid();
                mvtComptaMat.DtReference = mvtDiversATransformer.Dt;
                mvtComptaMat.Observations = mvtDiversATransformer.Commentaire;
                mvtComptaMat.ObservationsDRMDemat = mvtDiversATransformer.ObservationsDRMDemat;

                // The piece reference joins the provider's reference and title label with the
                // movement's title number.
                mvtComptaMat.PieceReference = MvtComptaMatRules.ConcatenerTitreMvt(fournisseurMvtDiversMvtComptaMat.PieceReference, fournisseurMvtDiversMvtComptaMat.LibelleTitreMvt, mvtDiversATransformer.NrTitreMvt);
                var listeCampagne = new List<Campagne>();
                var dicoParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();
                var dicoEntrFiscPourControle = new Dictionary<Guid, EntrFisc>();

                // Campaigns are kept once per Id across all warehouse entries. Parameters and
                // warehouses are gathered into dictionaries keyed by Id, where the first entry met
                // wins and null entries are skipped. These collections feed the global control
                // below.
                foreach (InfosLieesEntrFisc infosLieesEntrFisc in fournisseurMvtDiversMvtComptaMat.ListeInfosLieesEntrFisc)
                {
                    foreach (Campagne uneCampagne in infosLieesEntrFisc.ListeCampagne)
                    {
                        if (listeCampagne.Find(p => p.Id.IsEqual(uneCampagne.Id)) == null)
                        {
                            listeCampagne.Add(uneCampagne);
                        }
                    }
                    if (infosLieesEntrFisc.ParamEntrFisc != null && !dicoParamEntrFisc.ContainsKey(infosLieesEntrFisc.ParamEntrFisc.Id))
                    {
                        dicoParamEntrFisc.Add(infosLieesEntrFisc.ParamEntrFisc.Id, infosLieesEntrFisc.ParamEntrFisc);
                    }
                    if (infosLieesEntrFisc.EntrepotFiscal != null && !dicoEntrFiscPourControle.ContainsKey(infosLieesEntrFisc.EntrepotFiscal.Id))
                    {
                        dicoEntrFiscPourControle.Add(infosLieesEntrFisc.EntrepotFiscal.Id, infosLieesEntrFisc.EntrepotFiscal);
                    }
                }

                var paramPourControleEntrFisc = new ParamPourControleEntrFisc(
                dicoEntrFiscPourControle,
                dicoParamEntrFisc
                );

                // The whole movement is checked against campaigns, VinAlc data, fiscal labels, DRM
                // closing months, declarant statuses and warehouse parameters, and all errors are
                // merged into the result returned to the caller.
                gestionErreurs.Merge(MvtComptaMatRules.Controler(mvtComptaMat
                    , listeCampagne
                    , fournisseurMvtDiversMvtComptaMat.DicoVinAlc
                    , fournisseurMvtDiversMvtComptaMat.ListeLibelleFiscal
                    , fournisseurMvtDiversMvtComptaMat.DictionnaireMoisClotureDematDRM
                    , fournisseurMvtDiversMvtComptaMat.EstConcerneRegistreDeCave
                    , fournisseurMvtDiversMvtComptaMat.DicoStatutDeclarant
                    , paramPourControleEntrFisc));
            }

            return mvtComptaMat;
        }

        /// <summary>
        /// Définit le registre à porter dans le détail du mouvement de comptaMat selon les règles métier ce
        /// certains cas de figures. <br />
        /// ref : <source>ConvMvtDivMvtComptaMat() - Divers.pas</source>
        /// </summary>
        /// <param name="produitUtilise">Produit utilisé dans le mouvement divers</param>
        /// <param name="mvtDiversDetail">Détail de mouvement divers à transformer</param>
        /// <param name="estRegistreDeCaveActif">Module Registre de Cave est-il actif (pour utiliser le registre champagnisable)?</param>
        /// <returns>Code du registre sur lequel porter le mouvement</returns>
        /// <remarks>
        /// Corps levé lors de l'Uberisation en M_COM_MVTDIVERS.<br />
        /// </remarks>
        internal static string DeterminerRegistreIdMvtComptaMatDetail(Produit produitUtilise, DiversDetail mvtDiversDetail, bool estRegistreDeCaveActif)
        {
            // The checks run in order and the first match wins. Nature-based registers come before
            // product-based ones, so a sugar product with the VALORISATION nature goes to
            // DeReserveBIB and not to DeSucre. Liqueurs go to DeConsLiqueurs only when the
            // register module flag is false, and everything else goes to DeChampagnisable.
            string registre;

            if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.FABDEFHAB.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.VALORISATION.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.CONTRA_P2.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                registre = ParametreCst.Registre.DeReserveBIB.GetDataValue();
            }
            else if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.INVENT_VOL_RDU.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                     || string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.CONTRA_P1.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                registre = ParametreCst.Registre.DeReserveBAS.GetDataValue();
            }
            else if (string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase)
                     && (string.Equals(produitUtilise.Code, ProduitCst.CodeProduitCst.SUCRE, StringComparison.OrdinalIgnoreCase)
                         || string.Equals(produitUtilise.ProduitDeriveId, ParametreCst.ProduitDerive.Sucre.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(produitUtilise.Code, ProduitCst.CodeProduitCst.MCR, StringComparison.OrdinalIgnoreCase)
                         || string.Equals(produitUtilise.ProduitDeriveId, ParametreCst.ProduitDerive.MOUT_CONC_RECT.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                     || string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
            {
                registre = ParametreCst.Registre.DeSucre.GetDataValue();
            }
            else if (!estRegistreDeCaveActif && string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase)
                     && (string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQCH, StringComparison.OrdinalIgnoreCase)
                         || string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQEX, StringComparison.OrdinalIgnoreCase)
                         || string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQTI, StringComparison.OrdinalIgnoreCase)))
            {
                registre = ParametreCst.Registre.DeConsLiqueurs.GetDataValue();
            }
            else
            {
                registre = ParametreCst.Registre.DeChampagnisable.GetDataValue();
            }

            return registre;
        }

        /// <summary>
        /// Mouvemente les produits dérivés commerciaux vers les registres SUCLI
        /// </summary>
        /// <param name="mvtComptaMat">Mouvement comptaMat à compléter avec le detail de mvt supplémentaire</param>
        /// <param name="mvtComptaMatDetail">Mouvement comptaMat à dupliquer</param>
        /// <param name="produitUtilise">Produit utilisé</param>
        private static void MouvementerSucreLiqueursVersRegistreSUCLI(MvtComptaMat mvtComptaMat, MvtComptaMatDetail mvtComptaMatDetail, Produit produitUtilise)
        {
            // The product matches on its derived product id: the three liqueur ids, SUCRE or MCR.
            // A matching detail is duplicated onto DeConsLiqueurs unless it is already there, so
            // that register never gets the same line twice.
            if (string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQCH, StringComparison.OrdinalIgnoreCase) ||
                                                                string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQEX, StringComparison.OrdinalIgnoreCase) ||
                                                                    string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQTI, StringComparison.OrdinalIgnoreCase) ||
                                                                            string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.SUCRE, StringComparison.OrdinalIgnoreCase) ||
                                                                                string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.MCR, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.Equals(mvtComptaMatDetail.RegistreId, ParametreCst.Registre.DeConsLiqueurs.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    MvtComptaMatDetail copieMvtComptaMatDetail = new MvtComptaMatDetail();
                    // The copy gets a new Id and only its register is changed. It is appended to
                    // the movement's details and is not linked to the source detail.
                    CloneableManager.DeepCopy(mvtComptaMatDetail, copieMvtComptaMatDetail);
                    copieMvtComptaMatDetail.Id = Guid.NewGuid();
                    copieMvtComptaMatDetail.RegistreId = ParametreCst.Registre.DeConsLiqueurs.GetDataValue();

                    mvtComptaMat.Details.Add(copieMvtComptaMatDetail);
                }
            }
        }

        /// <summary>
        /// Transforme le mouvement de Divers métier en mouvement de stock
        /// </summary>
        /// <param name="mvtStockARenvoyer">Mouvement de stock transformé</param>
        /// <param name="mvtComptaMatId">Identifiant du mouvement de comptaMat associé</param>
        /// <param name="mvtDiversASauver">Divers à transformer</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour la transformation</param>
        /// <param name="aSynchroniser">Les détails de mouvement doivent-ils être synchronisés ?</param>
        /// <returns>Erreurs de transformation du mouvement</returns>
        public static BusinessResult VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, Divers mvtDiversASauver, FournisseurMvtDiversMvt fournisseurDonnees, bool aSynchroniser)
        {
            // Errors are collected in the result rather than thrown. The out parameter is always
            // assigned once the argument checks have passed.
            var gestionErreurs = new BusinessResult();
            Lanlavik.Requires.NotNull(mvtDiversASauver, "mvtDiversASauver");
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            mvtStockARenvoyer = new MvtStock();
            // The base method fills the shared header fields from the Divers. The nature code and
            // the comptaMat link are set after it, so they take the final values.
            MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, mvtDiversASauver);
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.MvtDivers;
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;

            foreach (DiversDetail mvtDiversDetail in mvtDiversASauver.DiversDetail)
            {
                // Regularisation and change-of-detention lines give no stock detail at all, since
                // they do not move physical stock.
                if (!string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.REGULARISATION.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.CHANGEMENT_DETENTION.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    MvtStockDetail mvtStockDetail = DiversDetailVersMvtStockDetail(mvtDiversASauver, fournisseurDonnees, aSynchroniser, mvtDiversDetail);
                    mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);

                    // Sortie de la capsule associée au produit
                    if (string.Equals(mvtDiversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.CONSO.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !GuidHelper.IsNullOrEmpty(mvtDiversDetail.CapsuleId)
                        && !MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteSortie)
                        && fournisseurDonnees.ParamStock.CapsStockPhyLivVte)
                    {
                        var mvtStockDetailCapsule = new MvtStockDetail();
                        Conditionnement conditionnementUtilise = fournisseurDonnees.CondiUtilise(mvtDiversDetail.ProduitDetail.CondiId);
                        mvtStockDetailCapsule.Id = Guid.NewGuid();
                        mvtStockDetailCapsule.DepotId = mvtDiversDetail.DepotId;
                        mvtStockDetailCapsule.SocieteId = mvtDiversDetail.SocieteId;
                        mvtStockDetailCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtStockDetailCapsule.UniteStockId = StockCst.UniteStockCode.Quantite;
                        mvtStockDetailCapsule.ProduitId = mvtDiversDetail.CapsuleId.Value;
                        mvtStockDetailCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        mvtStockDetailCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                        mvtStockDetailCapsule.Dt = mvtDiversASauver.Dt;
                        mvtStockDetailCapsule.DtSysteme = mvtDiversASauver.DtSysteme;
                        // The capsule centilisation is taken from the product's packaging volume.
                        // That volume is used as the divisor for volume-based quantities.
                        mvtStockDetailCapsule.Centilisation = conditionnementUtilise.Volume;
                        mvtStockDetailCapsule.ParentMvtStockDetailId = mvtStockDetail.Id;
                        if (!string.Equals(mvtDiversDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                        {
                            // For a volume-based product the capsule count is the volume divided
                            // by the centilisation, rounded to 8 decimals. For example, 150 / 75
                            // gives 2, while 100 / 75 gives 1.33333333.
                            mvtStockDetailCapsule.Quantite = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, Convert.ToDouble(mvtDiversDetail.Volume / mvtStockDetailCapsule.Centilisation, CultureInfo.InvariantCulture), 8);
                        }
                        else
                        {
                            mvtStockDetailCapsule.Quantite = mvtDiversDetail.QteSortie.Value;
                        }

                        // A count with a fractional part, such as 1.33333333, raises an error. The
                        // capsule detail is still added, so the error is reported together with
                        // the rest of the movement.
                        if (mvtStockDetailCapsule.Quantite - Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, mvtStockDetailCapsule.Quantite, 0) != 0)
                        {
                            gestionErreurs.AddError(() => mvtDiversDetail.QteSortie, BusinessErrorKindsGestionCom.MvtDivers.QteCapsuleDecimale, BusinessErrorResGestionCom.MvtDivers.QteCapsuleDecimale);
                        }
                        mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailCapsule);
                    }
                }
            }

            // The stock controls run on the finished movement and add their findings to the same
            // result returned to the caller.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, gestionErreurs);
            return gestionErreurs;
        }

        /// <summary>
        /// Transforme un détail de mouvement divers en détail de mouvement de stock
        /// </summary>
        /// <param name="mvtDivers">Divers à transformer</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour la transformation</param>
        /// <param name="aSynchroniser">Le détail de mouvement doit-il être synchronisé ?</param>
        /// <param name="mvtDiversDetail">Détail de mouvement divers à transformer</param>
        /// <returns>Détail de mouvement de stock</returns>
        private static MvtStockDetail DiversDetailVersMvtStockDetail(Divers mvtDivers, FournisseurMvtDiversMvt fournisseurDonnees, bool aSynchroniser, DiversDetail mvtDiversDetail)
        {
            var mvtStockDetail = new MvtStockDetail();
            // The packaging is read once and used both for the synchronisation state and for the
            // centilisation.
            Conditionnement conditionnementUtilise = fournisseurDonnees.CondiUtilise(mvtDiversDetail.ProduitDetail.CondiId);
            mvtStockDetail.Id = Guid.NewGuid();
            mvtStockDetail.DepotId = mvtDiversDetail.DepotId;
            mvtStockDetail.SocieteId = mvtDiversDetail.SocieteId;
            mvtStockDetail.EmplacementId = mvtDiversDetail.EmplacementId;
            mvtStockDetail.ProduitId = mvtDiversDetail.ProduitDetail.Id;
            mvtStockDetail.MillesimeId = mvtDiversDetail.ProduitDetail.MillesimeId;
            mvtStockDetail.CondiId = mvtDiversDetail.ProduitDetail.CondiId;
            mvtStockDetail.CuveeId = mvtDiversDetail.ProduitDetail.CuveeId;
            mvtStockDetail.DetentionDroitId = mvtDiversDetail.ProduitDetail.DetentionDroitId;
            mvtStockDetail.EtatFiscalLogeId = mvtDiversDetail.ProduitDetail.EtatFiscalId;
            mvtStockDetail.LotId = mvtDiversDetail.ProduitDetail.LotId;
            // Most identity and fiscal fields are copied straight from the line's product detail.
            // Volume and price come from the line itself.
            mvtStockDetail.Volume = Convert.ToDecimal(mvtDiversDetail.Volume, CultureInfo.InvariantCulture);
            mvtStockDetail.PrixUnitaire = mvtDiversDetail.PrixUnitaireEntree;
            mvtStockDetail.Degre = mvtDiversDetail.ProduitDetail.Degre;

            // The synchronisation state is set only when the product and its family are found, the
            // family has a VinAlcId, and synchronisation is asked for. Otherwise EtatSynchroId is
            // left unset.
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(mvtStockDetail.ProduitId);
            if (produitUtilise != null)
            {
                FamArt familleArticleUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
                if (familleArticleUtilise != null && !GuidHelper.IsNullOrEmpty(familleArticleUtilise.VinAlcId) && aSynchroniser)
                {
                    bool estVrac = string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase);
                    // NSync is chosen for Loge packaging when the product is not bulk and has no
                    // lot indication, or when it is bulk and its family does not require a lot.
                    // Every other case is ASync.
                    if (conditionnementUtilise != null && conditionnementUtilise.Loge
                        && (!estVrac && !produitUtilise.IndicationLot || estVrac && !familleArticleUtilise.LotObligatoireTireBouche))
                    {
                        mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                    }
                    else
                    {
                        mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                    }
                }
            }

            if (!GuidHelper.IsNullOrEmpty(mvtDiversDetail.ProduitDetail.CondiId) && conditionnementUtilise != null)
            {
                // The centilisation is set only when the line names packaging and that packaging
                // is found. Otherwise it keeps its default value.
                mvtStockDetail.Centilisation = conditionnementUtilise.Volume;
            }

            // An empty entry quantity makes the line an exit, and QteSortie must then hold a value
            // because .Value is read. Otherwise the entry quantity is used and the direction is
            // Entree.
            if (MathHelper.IsDoubleNullOrEmpty(mvtDiversDetail.QteEntree))
            {
                mvtStockDetail.Quantite = mvtDiversDetail.QteSortie.Value;
                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            }
            else
            {
                mvtStockDetail.Quantite = mvtDiversDetail.QteEntree.Value;
                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            }
            mvtStockDetail.UniteStockId = mvtDiversDetail.ProduitDetail.UniteStockId;
            // The business date and the system date both come from the Divers header, so all
            // details of one movement share them.
            mvtStockDetail.Dt = mvtDivers.Dt;
            mvtStockDetail.DtSysteme = mvtDivers.DtSysteme;
            return mvtStockDetail;
        }
        #endregion

    }
}
