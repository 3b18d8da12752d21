using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Xunit;
using ResCV = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieInterventionsRulesTests
    {
        private static MvtDetail Ligne(TypeMvtDetailEnum type, Guid? contenuId, decimal quantite)
        {
            var ligne = new MvtDetail { TypeMvtDetail = type, ContenuAvantMvtId = contenuId, Quantite = quantite };
            MvtDetailRules.Initialiser(ligne);
            return ligne;
        }

        private static string[] Messages(BusinessResult br)
        {
            return br.Violations.Select(v => v.Message).ToArray();
        }

        [Fact]
        public void ATransferNeedsOriginsAndDestinationsWithAContainerAndAPositiveVolume()
        {
            var transfert = new Transfert();
            TransfertRules.Initialiser(transfert);
            var br = new BusinessResult();
            TransfertRules.Controler(transfert, br);
            Assert.Equal(new[] { ResCV.Interventions.OrigineTransfertObligatoire, ResCV.Interventions.DestinationTransfertObligatoire }, Messages(br));

            transfert.Origines.Add(Ligne(TypeMvtDetailEnum.Transfert_Origine, Guid.NewGuid(), 0m));
            transfert.Destinations.Add(Ligne(TypeMvtDetailEnum.Destination, Guid.NewGuid(), -5m));
            transfert.Destinations.Add(Ligne(TypeMvtDetailEnum.Destination, null, 5m));
            br = new BusinessResult();
            TransfertRules.Controler(transfert, br);
            Assert.Equal(new[] { ResCV.MvtDetails.VolumeSortiObligatoire, ResCV.MvtDetails.VolumeEntreDoitEtrePositif, ResCV.ErreursCommunesCV.ContenantObligatoire }, Messages(br));
        }

        [Fact]
        public void AStartingInventoryNeedsOneFilledDestinationButDoesNotCheckVolumes()
        {
            var inventaire = new InventaireDepart();
            inventaire.Destinations.Add(Ligne(TypeMvtDetailEnum.Destination, Guid.NewGuid(), 0m));
            var br = new BusinessResult();
            InventaireDepartRules.Controler(inventaire, br);
            Assert.Equal(ResCV.Interventions.DestinationInventaireDepartObligatoire, Assert.Single(Messages(br)));

            inventaire.Destinations[0].Quantite = 10m;
            br = new BusinessResult();
            InventaireDepartRules.Controler(inventaire, br);
            Assert.True(br.IsSuccess);
        }

        [Fact]
        public void APressingLossNeedsAReportNumberAndOriginsWhileANewLossDoesNot()
        {
            var perte = new Perte();
            PerteRules.Initialiser(perte);
            perte.Origines.Add(Ligne(TypeMvtDetailEnum.Perte, Guid.NewGuid(), 3m));
            var br = new BusinessResult();
            PerteRules.Controler(perte, br);
            Assert.True(br.IsSuccess);

            perte.TypePerte = TypePerteEnum.Pression;
            perte.Origines.Clear();
            br = new BusinessResult();
            PerteRules.Controler(perte, br);
            Assert.Equal(new[] { ResCV.Interventions.OriginePerteObligatoire, ResCV.Interventions.NrProcesVerbalObligatoire }, Messages(br));
        }

        [Fact]
        public void AFillingNeedsDestinationsOrLotsOfOneUnitEachLotReportingItsFirstFault()
        {
            var br = new BusinessResult();
            RemplissageRules.Controler(new Remplissage(), br);
            Assert.Equal(ResCV.Interventions.DestinationOuParcelleRemplissageObligatoire, Assert.Single(Messages(br)));

            var remplissage = new Remplissage();
            var kg = new LotVendange { UniteId = Guid.NewGuid(), Quantite = 0m };
            LotVendangeRules.Initialise(kg);
            remplissage.LotsVendanges.Add(kg);
            remplissage.LotsVendanges.Add(new LotVendange { UniteId = Guid.NewGuid(), Quantite = 10m, EncepagementId = Guid.NewGuid() });
            br = new BusinessResult();
            RemplissageRules.Controler(remplissage, br);
            Assert.Equal(new[] { ResCV.LotVendange.UniteLotVendangeHomogene, ResCV.LotVendange.QuantitePositive }, Messages(br));
        }

        [Fact]
        public void HarvestLotsAreFilteredByDateAndByAssignmentToAMovement()
        {
            var libre = new LotVendange { Dt = new DateTime(2023, 9, 10) };
            var assigne = new LotVendange { Dt = new DateTime(2023, 9, 12), MvtId = Guid.NewGuid() };
            var ancien = new LotVendange { Dt = new DateTime(2022, 9, 12) };
            var filtre = new LotVendangeLookupFilter { DtDebut = new DateTime(2023, 1, 1), IgnorerLotsVendangesDejaAssignes = true };
            Assert.Equal(new[] { libre }, LotVendangeRules.FiltrerListeLotsVendanges(new[] { libre, assigne, ancien }, filtre, null).ToArray());
        }

        [Fact]
        public void MovedQuantitiesClampAtZeroAndUllageConvertsToAQuantity()
        {
            decimal? ecart;
            Assert.Equal(0m, MvtDetailRules.CalculerQuantiteFinaleParQuantiteDeplacee(TypeMvtDetailEnum.Transfert_Origine, 100m, 130m, out ecart));
            Assert.Equal(30m, ecart);
            Assert.Equal(130m, MvtDetailRules.CalculerQuantiteFinaleParQuantiteDeplacee(TypeMvtDetailEnum.Destination, 100m, 30m, out ecart));
            Assert.Equal(65m, MvtDetailRules.CalculerQuantiteFinaleParQuantiteDeplaceeEtEcart(TypeMvtDetailEnum.Transfert_Origine, 100m, 30m, -5m));
            Assert.Equal(750m, MvtDetailRules.CalculerQuantiteFinaleParCreux(200, 1000m, 50m));
            Assert.Equal(50, MvtDetailRules.CalculerCreux(200, 1000m, 750m));
            Assert.Equal(2m, MvtDetailRules.CalculerQuantiteEcart(TypeMvtDetailEnum.Transfert_Origine, 100m, 30m, 72m));
        }

        [Fact]
        public void TheDescriptionOfLinesGivesContainerAndQuantityInTheUnitAndStopsAtAnUnknownContent()
        {
            var provider = new Provider();
            var c1 = provider.Ajouter("C1");
            var transfert = new Transfert();
            transfert.Origines.Add(Ligne(TypeMvtDetailEnum.Transfert_Origine, c1, 150m));
            transfert.Origines.Add(Ligne(TypeMvtDetailEnum.Transfert_Origine, provider.Ajouter("C2"), 50m));
            BusinessResult br;
            Assert.Equal("C1 (1.50 hl), C2 (0.50 hl)", TransfertRules.DonnerDescriptionOrigines(transfert, provider, CultureInfo.InvariantCulture, out br));
            Assert.True(br.IsSuccess);

            transfert.Origines.Add(Ligne(TypeMvtDetailEnum.Transfert_Origine, Guid.NewGuid(), 1m));
            transfert.Origines.Add(Ligne(TypeMvtDetailEnum.Transfert_Origine, c1, 1m));
            Assert.Equal("C1 (1.50 hl), C2 (0.50 hl)", TransfertRules.DonnerDescriptionOrigines(transfert, provider, CultureInfo.InvariantCulture, out br));
        }

        [Fact]
        public void AFillingIntoAContentWhoseProductIsNotListedBooksNothing()
        {
            var depotId = Guid.NewGuid();
            var contenu = new ContenuListe { Id = Guid.NewGuid(), ProduitId = Guid.NewGuid(), ContenantListe = new ContenantListe { LieuId = depotId } };
            var fournisseur = new FournisseurCuverieMvtComptaMat();
            fournisseur.ListeContenu.Add(contenu);
            fournisseur.ListeInfosLieesEntrFisc.Add(new InfosLieesEntrFiscInterv { DepotId = depotId, EntrFisc = new Lanlavik.GC.ComptaMat.Parametre.EntrFisc { Id = Guid.NewGuid(), AdressePostale = new Lanlavik.GC.Common.AdressePostale { Pays = "ES" } } });
            var intervention = new Intervention { TypeMvtId = Lanlavik.GC.Cuverie.CuverieCst.TypeMvt.Remplissage, Remplissage = new Remplissage() };
            intervention.Remplissage.Destinations.Add(new MvtDetail { Id = Guid.NewGuid(), TypeMvtDetail = TypeMvtDetailEnum.Destination, ContenuApresMvtId = contenu.Id, Quantite = 100m });

            var br = InterventionTransformation.VersMvtComptaMat(intervention, null, false, fournisseur);

            Assert.True(br.IsSuccess);
            Assert.Null(br.Value);
        }

        [Fact]
        public void ABottlingLargerThanTheWineInTheVatsIsAnError()
        {
            var a = new ContenuListe { Id = Guid.NewGuid(), QuantiteInitiale = 100m, ContenantListe = new ContenantListe { Code = "A", Capacite = 1000m } };
            var b = new ContenuListe { Id = Guid.NewGuid(), QuantiteInitiale = 100m, ContenantListe = new ContenantListe { Code = "B", Capacite = 1000m } };
            bool ouvrir;
            var br = RepartitionVolumeContenantsRules.RepartirVolumeContenant(new List<Guid> { a.Id, b.Id }, 500m, 0m, new[] { a, b },
                LibelleMvtRepartitionEnum.Produits, TitreRepartitionVolumeContenantEnum.Stock, Lanlavik.GC.GestionCom.Stock.StockCst.MvtStockSensCode.Sortie, out ouvrir);
            Assert.False(br.IsSuccess);

            br = RepartitionVolumeContenantsRules.RepartirVolumeContenant(new List<Guid> { a.Id }, 500m, 0m, new[] { a },
                LibelleMvtRepartitionEnum.Produits, TitreRepartitionVolumeContenantEnum.Stock, Lanlavik.GC.GestionCom.Stock.StockCst.MvtStockSensCode.Sortie, out ouvrir);
            Assert.False(br.IsSuccess);
        }

        private sealed class Provider : IInterventionsRulesDataProvider
        {
            private readonly Dictionary<Guid, ContenuListe> _contenus = new Dictionary<Guid, ContenuListe>();

            public Guid Ajouter(string code)
            {
                var contenu = new ContenuListe { Id = Guid.NewGuid(), ContenantListe = new ContenantListe { Code = code } };
                _contenus.Add(contenu.Id, contenu);
                return contenu.Id;
            }

            public ContenuListe DonnerContenuListe(Guid? contenuId, out BusinessResult br)
            {
                br = new BusinessResult();
                ContenuListe contenu;
                return contenuId.HasValue && _contenus.TryGetValue(contenuId.Value, out contenu) ? contenu : null;
            }

            public ParamUniteContenu DonnerParamUniteContenu(out BusinessResult br)
            {
                br = new BusinessResult();
                return new ParamUniteContenu { UniteContenu = UniteContenuEnum.Hectolitre, CodeUniteContenu = Lanlavik.GC.Cuverie.CuverieCst.Unite.HECTOLITRE, LibelleUniteContenu = "hl", FormatQuantiteContenu = "0.00" };
            }

            public BusinessResult<ProduitListe> DonnerProduit(Guid produitId) { throw new NotSupportedException(); }

            public BusinessResult<Lanlavik.GC.GestionCom.Stock.Depot> DonnerDepot(Guid depotId) { throw new NotSupportedException(); }
        }
    }
}
