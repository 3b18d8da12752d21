using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class StockOperationsRulesTests
    {
        private static Coupage CreerCoupage(FournisseurCoupageMvtComptaMat fournisseur, DateTime dt)
        {
            var condi = new Conditionnement { Id = Guid.NewGuid(), Code = "L", Volume = 1m };
            fournisseur.DicoConditionnement[condi.Id] = condi;
            Func<double, StockProduit> vin = degre =>
            {
                var produit = new Produit { Id = Guid.NewGuid(), Code = "VIN" + degre };
                fournisseur.DicoProduit[produit.Id] = produit;
                return new StockProduit { Id = produit.Id, CondiId = condi.Id, UniteStockId = StockCst.UniteStockCode.Volume, Degre = degre };
            };
            var coupage = new Coupage { Dt = dt, SocieteId = Guid.NewGuid(), DepotObtenuId = Guid.NewGuid(), ProduitDetail = vin(12), QtObtenue = 100, DegreObtenu = 12, PUObtenu = 2 };
            coupage.Lignes.Add(new CoupageDetail { ProduitDetail = vin(11), Quantite = 60, PrixUnitaire = 1, DepotId = coupage.DepotObtenuId });
            coupage.Lignes.Add(new CoupageDetail { ProduitDetail = vin(13), Quantite = 40, PrixUnitaire = 3.5, DepotId = coupage.DepotObtenuId });
            return coupage;
        }

        private static Produit ProduitVin(FournisseurAncetreMvtBase fournisseur)
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid() };
            var famArt = new FamArt { Id = Guid.NewGuid(), VinAlcId = vinAlc.Id };
            var produit = new Produit { Id = Guid.NewGuid(), Code = "VIN", FamPdtId = famArt.Id };
            fournisseur.DicoVinAlc[vinAlc.Id] = vinAlc;
            fournisseur.DicoFamArt[famArt.Id] = famArt;
            fournisseur.DicoProduit[produit.Id] = produit;
            return produit;
        }

        private static InfosLieesEntrFisc EntrepotAvecCampagne(FournisseurAncetreMvtBase fournisseur)
        {
            var infos = new InfosLieesEntrFisc { EntrepotFiscal = new EntrFisc { Id = Guid.NewGuid(), AdressePostale = new AdressePostale() } };
            infos.AjouterCampagne(new Campagne { Id = Guid.NewGuid(), DtDebut = new DateTime(2023, 8, 1), DtFin = new DateTime(2024, 7, 31) });
            fournisseur.ListeInfosLieesEntrFisc.Add(infos);
            return infos;
        }

        [Fact]
        public void ChampagneEnrichmentBooksTheVolumeGainInBulkLikeItsStockLine()
        {
            var fournisseur = new FournisseurChaptalisationMvtComptaMat { PieceReference = "C1", EstContexteChampenois = true, EstModuleRegistreDeCaveActif = true };
            EntrepotAvecCampagne(fournisseur);
            var vin = ProduitVin(fournisseur);
            var chaptalisation = new Chaptalisation { Dt = new DateTime(2024, 5, 2), ProduitManipuleId = vin.Id, VolumeAvantChapta = 100m, VolumeApresChapta = 102m, TavApresChapta = 11m };

            MvtComptaMat mvt = ChaptalisationTransformation.VersMvtComptaMat(chaptalisation, fournisseur, out BusinessResult erreurs);
            MvtComptaMatDetail gain = Assert.Single(mvt.Details);
            Assert.Equal(2m, gain.Volume);
            Assert.Equal(TypeConditionnementEnum.Vrac, gain.TypeConditionnementId);
        }

        [Fact]
        public void CellarSaleLinesPointToTheirMovement()
        {
            var fournisseur = new FournisseurAncetreMvtBase { PieceReference = "V1" };
            EntrepotAvecCampagne(fournisseur);
            var bouteille = new Conditionnement { Id = Guid.NewGuid(), Code = "BT", Volume = 0.75m, Loge = true };
            fournisseur.DicoConditionnement[bouteille.Id] = bouteille;
            var produit = new Produit { Id = Guid.NewGuid(), Code = "BT75" };
            fournisseur.DicoProduit[produit.Id] = produit;
            var vente = new RegistreCaveVente { Dt = new DateTime(2024, 5, 2), MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Cst11 };
            vente.ListeVenteRegistreCaveDetail.Add(new RegistreCaveVenteDetail { Quantite = 6, ProduitDetail = new StockProduit { Id = produit.Id, CondiId = bouteille.Id, UniteStockId = StockCst.UniteStockCode.Quantite,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu, EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun } });

            BusinessResult<MvtComptaMat> result = RegistreCaveAchatVenteTransformation.VersMvtComptaMat(vente, fournisseur);
            Assert.NotEqual(Guid.Empty, result.Value.Id);
            Assert.Equal(result.Value.Id, Assert.Single(result.Value.Details).MvtComptaMatId);
        }

        [Fact]
        public void CoupageEntersTheBlendAndTakesOutItsWines()
        {
            var fournisseur = new FournisseurCoupageMvtComptaMat();
            var coupage = CreerCoupage(fournisseur, new DateTime(2024, 5, 2));
            var mvtComptaMatId = Guid.NewGuid();

            BusinessResult<MvtStock> result = CoupageTransformation.VersMvtStock(mvtComptaMatId, coupage, fournisseur);
            Assert.True(result.IsSuccess);
            Assert.Equal(StockCst.MvtStockNatureCode.Coupage, result.Value.MvtStockNatureId);
            Assert.Equal(mvtComptaMatId, result.Value.MvtComptaMatId);
            var details = result.Value.MvtStockDetail;
            Assert.Equal(new[] { StockCst.MvtStockSensCode.Entree, StockCst.MvtStockSensCode.Sortie, StockCst.MvtStockSensCode.Sortie }, details.Select(d => d.MvtStockSensId));
            Assert.Equal(new[] { 100m, 60m, 40m }, details.Select(d => d.Volume));
            Assert.Equal(coupage.ProduitDetail.Id, details[0].ProduitId);

            // A date carrying a time of day is refused and no movement is returned.
            var avecHeure = CoupageTransformation.VersMvtStock(mvtComptaMatId, CreerCoupage(fournisseur, new DateTime(2024, 5, 2, 10, 30, 0)), fournisseur);
            Assert.True(avecHeure.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DateSansTemps));
            Assert.Null(avecHeure.Value);
        }

        [Fact]
        public void PurchasesOfSugarAndOfOtherArticlesNeedTheirData()
        {
            var erreurs = AchatSucreRules.ControlerEntiteAchatSucre(new AchatSucre(), false);
            Assert.True(erreurs.HasViolations(BusinessErrorKindsGestionCom.Depot.DepotObligatoire));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsGestionCom.AchatSucre.QtNegativeOuZero));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));

            var achat = new AchatSucre { DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), ProduitId = Guid.NewGuid(), Quantite = 25 };
            Assert.True(AchatSucreRules.ControlerEntiteAchatSucre(achat, false).IsSuccess);
            // A product managed by lot needs its lot.
            Assert.False(AchatSucreRules.ControlerEntiteAchatSucre(achat, true).IsSuccess);

            Assert.True(AchatAutreArticleRules.ControlerReception(new AchatAutreArticle()).HasViolations(BusinessErrorKindsGestionCom.AchatAutreArticle.AuMoinsUneReception));
        }

        [Fact]
        public void InventoryStockComputationFiltersOnTheDateCompanyAndDepots()
        {
            Guid societe = Guid.NewGuid(), depot = Guid.NewGuid();
            var options = CalculStockRules.InitialiserPourInventaire(StockCst.StockTypeArticleEnum.VinAlc, true, new DateTime(2024, 7, 31), societe, new List<Guid> { depot }, null);
            Assert.Equal(new DateTime(2024, 7, 31), options.Filtres.DtFin);
            Assert.Equal(new[] { societe }, options.Filtres.Societes);
            Assert.Equal(new[] { depot }, options.Filtres.Depots);
            Assert.Empty(options.Filtres.DetentionsDroit);
            Assert.Contains(StockCst.StockCritereRegroupementEnum.EtatFiscalBt, options.Regroupements);
            Assert.DoesNotContain(StockCst.StockCritereRegroupementEnum.EtatFiscalBt,
                CalculStockRules.InitialiserPourInventaire(StockCst.StockTypeArticleEnum.VinAlc, false, DateTime.Today, societe, new List<Guid>(), "S").Regroupements);
        }

        [Fact]
        public void BlockedWineNeedsAVolume()
        {
            var br = new BusinessResult();
            VinBloqueRules.ControlerVinBloque(new VinBloque { TypeActionId = ParametreCst.TypeActionEnum.Blocage, ProduitId = Guid.NewGuid() }, false, null, br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.VinBloque.VolumeZero));
        }

        [Fact]
        public void DiversLineWithoutTaxWarehouseGetsAnErrorInsteadOfACrash()
        {
            var fournisseur = new FournisseurMvtDiversMvtComptaMat(new FournisseurMvtDiversMvt());
            var produit = ProduitVin(fournisseur);
            var divers = new Divers { Dt = new DateTime(2024, 5, 2) };
            divers.DiversDetail.Add(new DiversDetail { DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), EstMvterComptaMat = true, QteSortie = 6, ProduitDetail = new StockProduit { Id = produit.Id } });

            MvtComptaMat mvt = MvtDiversTransformation.VersMvtComptaMat(divers, fournisseur, out BusinessResult erreurs);
            Assert.True(erreurs.HasViolations(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant));
            Assert.Empty(mvt.Details);
        }

        [Fact]
        public void DiversLineOfCasesWithoutPackagingKeepsItsQuantity()
        {
            var fournisseur = new FournisseurMvtDiversMvtComptaMat(new FournisseurMvtDiversMvt());
            Guid depot = Guid.NewGuid(), societe = Guid.NewGuid();
            var infos = new InfosLieesEntrFisc { DepotId = depot, SocieteId = societe, EntrepotFiscal = new EntrFisc { Id = Guid.NewGuid(), AdressePostale = new AdressePostale() } };
            infos.AjouterCampagne(new Campagne { Id = Guid.NewGuid(), DtDebut = new DateTime(2023, 8, 1), DtFin = new DateTime(2024, 7, 31) });
            fournisseur.ListeInfosLieesEntrFisc.Add(infos);
            var produit = ProduitVin(fournisseur);
            var divers = new Divers { Dt = new DateTime(2024, 5, 2) };
            divers.DiversDetail.Add(new DiversDetail { DepotId = depot, SocieteId = societe, EstMvterComptaMat = true, QteSortie = 6, ProduitDetail = new StockProduit { Id = produit.Id, UniteStockId = StockCst.UniteStockCode.Colis } });

            MvtComptaMat mvt = MvtDiversTransformation.VersMvtComptaMat(divers, fournisseur, out BusinessResult erreurs);
            Assert.Equal(6d, mvt.Details[0].Quantite);
            Assert.Equal(6m, mvt.Details[0].Volume);
        }

        [Fact]
        public void RepackagingIntoAnUnknownPackagingDoesNotCrashTheStockMovement()
        {
            var fournisseur = new FournisseurReconditionnementMvtComptaMat();
            var bouteille = new Conditionnement { Id = Guid.NewGuid(), Code = "BT", Volume = 0.75m };
            fournisseur.DicoConditionnement[bouteille.Id] = bouteille;
            var origine = new Produit { Id = Guid.NewGuid(), Code = "BT75" };
            var destination = new Produit { Id = Guid.NewGuid(), Code = "MAG" };
            fournisseur.DicoProduit[origine.Id] = origine;
            fournisseur.DicoProduit[destination.Id] = destination;
            var reconditionnement = new Reconditionnement
            {
                Dt = new DateTime(2024, 5, 2),
                QuantiteTheoriqueOrigine = 4,
                QuantiteDestination = 2,
                ProduitOrigine = new StockProduit { Id = origine.Id, CondiId = bouteille.Id, UniteStockId = StockCst.UniteStockCode.Quantite },
                // the destination's packaging is not known to the provider
                ProduitDestination = new StockProduit { Id = destination.Id, CondiId = Guid.NewGuid(), UniteStockId = StockCst.UniteStockCode.Volume },
            };

            BusinessResult<MvtStock> result = ReconditionnementTransformation.VersMvtStock(reconditionnement, fournisseur, false);
            MvtStockDetail entree = result.Value.MvtStockDetail.Single(d => d.MvtStockSensId == StockCst.MvtStockSensCode.Entree);
            Assert.Equal(0m, entree.Centilisation);
            Assert.Equal(2m, entree.Volume);
        }

        [Fact]
        public void OenologicalProductMovementWithAnEmptyStockIdGetsANewOne()
        {
            var pdtOeno = new PdtOeno { Id = Guid.NewGuid(), GestionStock = true, UniteStockId = StockCst.UniteStockCode.Quantite };
            var mvt = new MvtProduitOeno { Dt = new DateTime(2024, 5, 2), MvtStockId = Guid.Empty };
            mvt.Details.Add(new MvtProduitOenoDetail { ProduitOenoId = pdtOeno.Id, Quantite = 3 });

            BusinessResult<MvtStock> result = MvtProduitOenoTransformation.VersMvtStock(Guid.NewGuid(), mvt, new FournisseurAncetreMvtBase(), new List<PdtOeno> { pdtOeno });
            Assert.NotEqual(Guid.Empty, result.Value.MvtStockId);
        }

        [Fact]
        public void BlockedWineOfADeclaredMonthMayNotChangeItsVolume()
        {
            var avant = new VinBloque { TypeActionId = ParametreCst.TypeActionEnum.Blocage, Dt = new DateTime(2024, 3, 10), Volume = 10m };
            var apres = new VinBloque { TypeActionId = ParametreCst.TypeActionEnum.Blocage, Dt = new DateTime(2024, 3, 10), Volume = 25m };
            var br = new BusinessResult();
            VinBloqueRules.ControlerVinBloquePourDRM(apres, avant, ParametreCst.TypeActionEnum.Blocage, ParametreCst.SituationDt.Avant, br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.VinBloque.MoisDRMClotureBlocage));
        }

        [Fact]
        public void CustomWorkLineWhoseWineHasNoTypeIsCheckedWithoutCrashing()
        {
            var detail = new TravailAFaconDetail { Volume = 10m };
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), TypeVinAlcId = null };
            Assert.True(TravailAFaconRules.ControlerTravailAFaconDetail(detail, id => null, null, false, vinAlc).IsSuccess);
        }

        [Fact]
        public void HarvestVatVolumeLeavesOutTheReserveVolumes()
        {
            var ligne = new RecolteDetail { VolRecolte = 100m, VolVendMoutVendu = 10m, VolLies = 5m, VolDPLC = 10m, VolVCISubstitutionQual = 3m, VolVCIRemplacement = 2m };
            Assert.Equal(70m, RecolteRules.RecalculVolEnCave(ligne));
        }

        [Fact]
        public void StockLineOnAnUnknownDepotIsCheckedWithoutCrashing()
        {
            var fournisseur = new FournisseurAncetreMvtBase { PieceReference = "P1" };
            var produit = new Produit { Id = Guid.NewGuid(), Code = "BT", GestionEmplacement = true, UniteStockId = StockCst.UniteStockCode.Quantite };
            fournisseur.DicoProduit[produit.Id] = produit;
            var mvtStock = new MvtStock();
            var ligne = new MvtStockDetail { Dt = new DateTime(2024, 5, 2), ProduitId = produit.Id, DepotId = Guid.NewGuid(), UniteStockId = StockCst.UniteStockCode.Quantite, EmplacementId = Guid.NewGuid(),
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun, DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu, Quantite = 6 };
            mvtStock.MvtStockDetail.Add(ligne);

            var br = new BusinessResult();
            MvtStockRules.Controler(mvtStock, fournisseur, br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.MvtStockDetail.EmplacementNonGereFmt));
        }

        [Fact]
        public void ReintegratedCasesAreBookedWithTheirWholeVolume()
        {
            var fournisseur = new FournisseurReintegrationMvtComptaMat { PieceReference = "R1" };
            var infos = new InfosLieesEntrFisc { EntrepotFiscal = new EntrFisc { Id = Guid.NewGuid() } };
            infos.AjouterCampagne(new Campagne { Id = Guid.NewGuid(), DtDebut = new DateTime(2023, 8, 1), DtFin = new DateTime(2024, 7, 31) });
            fournisseur.ListeInfosLieesEntrFisc.Add(infos);
            var bouteille = new Conditionnement { Id = Guid.NewGuid(), Code = "BT", Volume = 0.75m, Loge = true };
            var carton = new Emballage { Id = Guid.NewGuid(), Code = "C6", QtColis = 6 };
            var produit = ProduitVin(fournisseur);
            produit.EmballageId = carton.Id;
            fournisseur.DicoConditionnement[bouteille.Id] = bouteille;
            fournisseur.DicoEmballage[carton.Id] = carton;
            var reintegration = new Reintegration { Dt = new DateTime(2024, 5, 2), DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu };
            reintegration.Details.Add(new ReintegrationDetail { Quantite = 2, Produit = new StockProduit { Id = produit.Id, CondiId = bouteille.Id, UniteStockId = StockCst.UniteStockCode.Colis, EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun } });

            BusinessResult<MvtComptaMat> result = ReintegrationTransformation.VersMvtComptaMat(reintegration, fournisseur);
            Assert.Equal(9m, result.Value.Details[0].Volume);
        }

        [Fact]
        public void AssociatedArticleValuationAcceptsAProductWithoutFamily()
        {
            var produit = new Produit { Id = Guid.NewGuid(), Code = "COFFRET" };
            var composant = new Produit { Id = Guid.NewGuid(), Code = "BT" };
            var entree = new MvtStockDetail { Id = Guid.NewGuid(), ProduitId = produit.Id, MvtStockSensId = StockCst.MvtStockSensCode.Entree };
            var sortie = new MvtStockDetail { Id = Guid.NewGuid(), ProduitId = composant.Id, MvtStockSensId = StockCst.MvtStockSensCode.Sortie, ParentMvtStockDetailId = entree.Id };
            var fabrications = new Dictionary<CriteresCalculPMPA, List<MvtStockDetail>> { { new CriteresCalculPMPA { ProduitId = produit.Id }, new List<MvtStockDetail> { entree, sortie } } };
            var produits = new Dictionary<Guid, Produit> { { produit.Id, produit }, { composant.Id, composant } };

            var manager = new ValorisationPmpaArticleAssocieManager(fabrications, new ParamStock(), produits, null, null);
            BusinessResult<List<CriteresCalculPMPA>> result = manager.TaiterSaisieMetierAvecArticleAssocie();
            Assert.True(result.IsSuccess);
            Assert.Equal(produit.Id, Assert.Single(result.Value).ProduitId);
        }
    }
}
