using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;
using GcProduits = Lanlavik.GC.GestionCom.Produits;

namespace LanlavikGC.Tests.Part013
{
    public class DocumentsProduitsRulesTests
    {
        private static DocumentDetailBaseInterop Ligne(string type, double quantite, decimal montantHT)
        {
            return new DocumentDetailBaseInterop
            {
                Id = Guid.NewGuid(), TypeLigne = type,
                DocumentDetailInformation = new DocumentDetailInformationInterop { Quantite = quantite, QuantiteUnitaire = 1 },
                DocumentDetailSynthese = new DocumentDetailSyntheseInterop { MontantHT = montantHT, MontantTTC = montantHT * 1.2m },
            };
        }

        private static DocumentBase Livraison()
        {
            var interop = new DocumentBaseInterop
            {
                Id = Guid.NewGuid(), TypeDocument = "LV", NrDocument = "LV0001",
                Lignes = new DocumentDetailBaseInteropCollectionContainer { Items = new List<DocumentDetailBaseInterop> { Ligne("L", 6, 30m), Ligne("L", 12, 90m) } },
                Ports = new DocumentDetailBaseInteropCollectionContainer { Items = new List<DocumentDetailBaseInterop> { Ligne("P", 1, 15m) } },
            };
            return DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(interop, DocumentChargementEnum.DocumentBase,
                DocumentDetailChargementEnum.DocumentDetailBase | DocumentDetailChargementEnum.DocumentDetailInformation | DocumentDetailChargementEnum.DocumentDetailSynthese);
        }

        [Fact]
        public void DeliveryNoteHandedInKeepsItsLinesAndQuantities()
        {
            DocumentBase document = Livraison();
            Assert.Equal(DocumentCst.TypeDocumentEnum.Livraison, document.TypeDocument);
            Assert.Equal(new[] { 6d, 12d }, document.Lignes.Select(l => l.DocumentDetailInformation.Quantite));
            Assert.Single(document.Ports);
            // the carriage line is not a goods line: the quantity in stock units counts the two lines only
            Assert.Equal(18d, DocumentBaseRules.DonnerSommeQuantiteDocumentDetailLignesPourUniteStock(document.DonnerTousDocumentDetailBase(), StockCst.UniteStockCode.Quantite));
        }

        [Fact]
        public void LineAmountsAddUpByInvoicingModeWithoutCarriage()
        {
            var lignes = Livraison().DonnerTousDocumentDetailBase().ToList();
            Assert.Equal(120m, DocumentBaseRules.DonnerSommeMontantDocumentDetailLignesPourModeFacturation(lignes, DocumentCst.TypeFacturationEnum.HT));
            Assert.Equal(144m, DocumentBaseRules.DonnerSommeMontantDocumentDetailLignesPourModeFacturation(lignes, DocumentCst.TypeFacturationEnum.TTC));
            Assert.Equal(0m, DocumentBaseRules.DonnerSommeMontantDocumentDetailLignesPourModeFacturation(lignes, DocumentCst.TypeFacturationEnum.None));
        }

        private static DocumentDetailBase LigneProduit(int nrLigne, Guid produitId, int? nrLigneParent, decimal? volume)
        {
            return new DocumentDetailBase
            {
                Id = Guid.NewGuid(), NrLigne = nrLigne, TypeLigne = DocumentCst.TypeDocumentDetailEnum.Ligne,
                Produit = new DocumentDetailStockProduit { ProduitId = produitId },
                DocumentDetailInformation = new DocumentDetailInformation { NrLigneParent = nrLigneParent, Volume = volume, Quantite = 1, PrixUnitaireHT = 10m },
                DocumentDetailSynthese = new DocumentDetailSynthese(),
            };
        }

        [Fact]
        public void APalletComponentWithoutVolumeKeepsThePalletVolumeOfTheOthers()
        {
            var palette = new GcProduits.ProduitBase { Id = Guid.NewGuid(), TypeProduitId = GcProduits.ProduitCst.TypeProduit.PALETTE_STANDARD };
            var vin = new GcProduits.ProduitBase { Id = Guid.NewGuid(), TypeProduitId = GcProduits.ProduitCst.TypeProduit.COMMERCIALISABLE };
            var lignes = new List<DocumentDetailBase> { LigneProduit(1, palette.Id, null, null), LigneProduit(2, vin.Id, 1, 75m), LigneProduit(3, vin.Id, 1, null) };

            List<DocumentDetailBase> remisables = DocumentBaseRules.DonnerDocumentDetailsRemisablesQuantitativement(lignes,
                new Dictionary<Guid, GcProduits.ProduitBase> { { palette.Id, palette }, { vin.Id, vin } });

            Assert.Equal(75m, Assert.Single(remisables).DocumentDetailInformation.Volume);
        }

        [Fact]
        public void StockedDryGoodNeedsAStockUnit()
        {
            var produit = new GcProduits.ProduitBase { TypeProduitId = GcProduits.ProduitCst.TypeProduit.MATIERE_SECHE };
            var enBase = new GcProduits.Produit();
            BusinessResult sansUnite = GcProduits.ProduitRules.ControlerProduitsCuve(produit, enBase, 5);
            Assert.True(sansUnite.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
            Assert.True(GcProduits.ProduitRules.ControlerProduitsCuve(produit, enBase, 0).IsSuccess);
        }

        [Fact]
        public void DeferredLotsMatchOnlyOnTheSameTirageDay()
        {
            var differe = new GcProduits.Lot { TypeCommercialisation = StockCst.TypeCommercialisation.Differe, DtTirage = new DateTime(2024, 3, 1, 8, 0, 0) };
            Assert.True(GcProduits.LotRules.VerifierDateTirageCompatible(differe, new GcProduits.Lot { TypeCommercialisation = StockCst.TypeCommercialisation.Differe, DtTirage = new DateTime(2024, 3, 1, 18, 0, 0) }));
            Assert.False(GcProduits.LotRules.VerifierDateTirageCompatible(differe, new GcProduits.Lot { TypeCommercialisation = StockCst.TypeCommercialisation.Differe, DtTirage = new DateTime(2024, 3, 2) }));
            Assert.True(GcProduits.LotRules.VerifierDateTirageCompatible(differe, new GcProduits.Lot { TypeCommercialisation = StockCst.TypeCommercialisation.Immediat }));
            Assert.Equal(Lanlavik.GC.ComptaMat.Declarations.TypeCommercialisationEnum.Differee, GcProduits.LotRules.ConvertirTypeCommercialisationComptaMat(StockCst.TypeCommercialisation.Differe));
        }

        [Fact]
        public void AnImmediateLotWithoutTirageDateStillGivesItsSandboxParameters()
        {
            var param = GcProduits.LotRules.DonnerLotListeParam(new GcProduits.Lot { NrLot = "L24", TypeCommercialisation = StockCst.TypeCommercialisation.Immediat });
            Assert.Equal("L24", param.CodeLot);
            Assert.Equal(default(DateTime), param.DtTirage);
        }

        private class Fournisseur : IDocumentFacturXDataProvider
        {
            public BusinessResult<string> Devise = new BusinessResult<string> { Value = "EUR" };
            public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturanteParId(Guid id) { return new BusinessResult<EntrepriseFacturante>(); }
            public BusinessResult<ClientSaisie> DonnerClientParId(Guid id) { return new BusinessResult<ClientSaisie>(); }
            public BusinessResult<string> DonnerCodeDevise() { return Devise; }
        }

        [Fact]
        public void FacturXNeedsADocumentAndTheCurrencyAndNegatesCreditNotes()
        {
            var fournisseur = new Fournisseur();
            var regles = new DocumentFacturXRules(fournisseur);
            Assert.ThrowsAny<ArgumentException>(() => regles.CreerDocumentFacturX(null));
            var avoir = new DocumentBase { TypeDocument = DocumentCst.TypeDocumentEnum.Avoir, NrDocument = "AV1", DocumentTiers = new DocumentTiers(),
                DocumentSynthese = new DocumentSynthese { MontantHT = 100m, MontantTTC = 120m, MontantTVA = 20m, MontantRestantDu = 120m } };
            FacturXParams facturX = regles.CreerDocumentFacturX(avoir).Value;
            Assert.Equal(-100m, facturX.TaxBasisTotalAmount);
            Assert.Equal(-120m, facturX.DuePayableAmount);
            Assert.False(facturX.IsFacture);
            fournisseur.Devise = new BusinessResult<string>();
            fournisseur.Devise.AddError(1, "devise");
            var sansDevise = regles.CreerDocumentFacturX(avoir);
            Assert.False(sansDevise.IsSuccess);
            Assert.Null(sansDevise.Value);
        }
    }
}
