using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004.Declarations
{
    // A month's DRM balance worked out from the warehouse's movement lines: the lines before the month give the wine's opening
    // stock (StkVin), the month's lines its entries and exits (MvtVin), and the closing stock the e-declarations work out
    // from them is opening + entries - exits.
    public class DRMBalanceCalculRulesTests
    {
        private sealed class Fournisseur : IDematerialisationProvider
        {
            public BusinessResult<Millesime> DonnerMillesime(Guid millesimeId) { return new BusinessResult<Millesime> { Value = new Millesime { Id = millesimeId, Code = "2025" } }; }
            public BusinessResult<DRM> DonnerDRM(Guid dRMId) { return new BusinessResult<DRM>(); }
            public BusinessResult<Pays> DonnerPaysOrigine(string paysId) { return new BusinessResult<Pays>(); }
            public BusinessResult<string> DonnerProduitLibelle(Guid produitId) { return new BusinessResult<string>(); }
            public BusinessResult<string> DonnerProduitCode(Guid produitId) { return new BusinessResult<string>(); }
            public BusinessResult<ProduitDerive> DonnerProduitDerive(string produitDeriveId) { return new BusinessResult<ProduitDerive>(); }
            public BusinessResult<TypeVinAlc> DonnerTypeVinAlc(int typeVinAlcId) { return new BusinessResult<TypeVinAlc>(); }
            public BusinessResult<INAOAppellation> DonnerINAOAppellation(int iNAOAppellationId) { return new BusinessResult<INAOAppellation>(); }
            public BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId) { return new BusinessResult<INAODenomination>(); }
            public BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId) { return new BusinessResult<INAOProduit>(); }
        }

        private static MvtComptaMatDetail Ligne(Guid vinAlcId, DateTime dt, string sens, string nature, decimal volume)
        {
            return new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(), MvtComptaMatId = Guid.NewGuid(), TypeMvtId = "VA", VinAlcId = vinAlcId, DetentionDroitId = "S",
                MvtComptaMatSensId = sens, MvtComptaMatNatureId = nature, Dt = dt, Volume = volume, Degre = 12.5, RegistreId = "ES",
            };
        }

        [Fact]
        public void Job_BalanceDuMoisDepuisLesMouvements()
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), Code = "BLANC", Libelle = "Blanc", OrdreTri = 1 };
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne(vinAlc.Id, new DateTime(2026, 6, 10), "E", "RECOL", 120m),
                Ligne(vinAlc.Id, new DateTime(2026, 7, 20), "S", "DOCVT", 20m),
                Ligne(vinAlc.Id, new DateTime(2026, 8, 5), "S", "DOCVT", 30m),
                Ligne(vinAlc.Id, new DateTime(2026, 8, 12), "E", "ACHAT", 10m),
                Ligne(vinAlc.Id, new DateTime(2026, 9, 2), "S", "DOCVT", 5m),
            };

            List<AideDRMDematDetail> lignesMois = DRMBalanceCalculRules.ConstruireLignesPeriode(lignes, new DateTime(2026, 8, 1), new DateTime(2026, 8, 31), true);
            var anivin = new List<DRMAnivinIterationANIVIN>();
            BusinessResult<List<DRMBalanceIterationBALAN>> balance = DRMBalanceCalculRules.CalculerIterationsBALAN(lignesMois, new List<VinAlc> { vinAlc },
                new EntrFisc { Id = Guid.NewGuid() }, new Fournisseur(), false, new List<Guid>(), anivin);

            Assert.True(balance.IsSuccess);
            DRMBalanceIterationBALAN stock = Assert.Single(balance.Value, i => i.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin);
            Assert.Equal(100m, stock.VolEffEntree);
            Assert.Equal(1250m, stock.VolAPEntree);
            Assert.Equal(2, balance.Value.Count(i => i.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin));
            Assert.Equal("BLANC", stock.VinAlcCode);
            decimal stockFin = balance.Value.Where(i => i.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin)
                .Aggregate(stock.VolEffEntree, (fin, i) => DematerialisationRules.MettreAJourStockFin(i, fin, vinAlc));
            Assert.Equal(80m, stockFin);
        }

        [Fact]
        public void Job_ContratsAchatDuMoisDepuisLaBalance()
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), Code = "ROUGE", Libelle = "Rouge", OrdreTri = 1 };
            MvtComptaMatDetail vente = Ligne(vinAlc.Id, new DateTime(2026, 8, 5), "S", "DOCVT", 30m);
            vente.NrContratAchat = "C-2026-014";
            vente.NrBordRetiraison = "BR-7";
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne(vinAlc.Id, new DateTime(2026, 6, 10), "E", "RECOL", 120m),
                vente,
                Ligne(vinAlc.Id, new DateTime(2026, 8, 12), "S", "DOCVT", 10m),
            };

            List<AideDRMDematDetail> lignesMois = DRMBalanceCalculRules.ConstruireLignesPeriode(lignes, new DateTime(2026, 8, 1), new DateTime(2026, 8, 31), true);
            BusinessResult<List<DRMBalanceIterationBALAN>> balance = DRMBalanceCalculRules.CalculerIterationsBALAN(lignesMois, new List<VinAlc> { vinAlc },
                new EntrFisc { Id = Guid.NewGuid() }, new Fournisseur(), false, new List<Guid>(), new List<DRMAnivinIterationANIVIN>());
            List<DRMBalanceIterationCONTRAT> contrats = DRMBalanceCalculRules.CalculerIterationsCONTRAT(balance.Value);

            DRMBalanceIterationCONTRAT contrat = Assert.Single(contrats);
            Assert.Equal("C-2026-014", contrat.NrContratAchat);
            Assert.Equal("BR-7", contrat.NrBordRetir);
            Assert.Equal(30m, contrat.VolEff);
            Assert.Equal(vinAlc.Id, contrat.VinAlcId);
        }

        [Fact]
        public void Job_LiquidationDesDroitsSurLesSortiesTaxables()
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), Code = "ROUGE", Libelle = "Rouge", OrdreTri = 1 };
            var droit = new DroitsTaxesDouane { Id = Guid.NewGuid(), DroitsTaxesDouaneTypeId = ParametreCst.DroitsTaxesDouaneTypeCode.CONSOMMATION, CategPdtImposableId = "T", CodeDouane = "VT" };
            droit.Taux.Add(new DroitsTaxesDouaneTaux { DroitsTaxesDouaneId = droit.Id, DroitsTaxesDouaneBaseId = "HL", Montant = 3.92m });
            vinAlc.DroitsTaxes.Add(droit);
            MvtComptaMatDetail venteFrance = Ligne(vinAlc.Id, new DateTime(2026, 8, 5), "S", "DOCVT", 200m);
            venteFrance.ForcerTaxable = true;
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne(vinAlc.Id, new DateTime(2026, 6, 10), "E", "RECOL", 500m),
                venteFrance,
                Ligne(vinAlc.Id, new DateTime(2026, 8, 12), "S", "DOCVT", 50m),
            };

            List<AideDRMDematDetail> lignesMois = DRMBalanceCalculRules.ConstruireLignesPeriode(lignes, new DateTime(2026, 8, 1), new DateTime(2026, 8, 31), true);
            BusinessResult<List<DRMBalanceIterationBALAN>> balance = DRMBalanceCalculRules.CalculerIterationsBALAN(lignesMois, new List<VinAlc> { vinAlc },
                new EntrFisc { Id = Guid.NewGuid() }, new Fournisseur(), false, new List<Guid>(), new List<DRMAnivinIterationANIVIN>());
            BusinessResult<List<DRMLiquidation>> liquidation = DRMBalanceCalculRules.CalculerLiquidation(balance.Value, lignesMois, new List<VinAlc> { vinAlc });
            List<DRMBalanceIterationLIQUID> droits = DRMBalanceCalculRules.CalculerIterationsLIQUID(liquidation.Value, new List<VinAlc> { vinAlc });

            Assert.True(liquidation.IsSuccess);
            DRMBalanceIterationLIQUID ligneDroit = Assert.Single(droits);
            Assert.Equal(2m, ligneDroit.VolumeTaxe);
            Assert.Equal(7.84m, ligneDroit.MtDroit);
            Assert.Equal("VT", ligneDroit.TaxeCode);
        }

        [Fact]
        public void Job_CompteCapsulesDuMois()
        {
            Func<DateTime, string, string, double, MvtComptaMatDetail> capsule = (dt, sens, nature, quantite) => new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(), MvtComptaMatId = Guid.NewGuid(), TypeMvtId = "CA", TypeCapsuleId = "CRD", CouleurCapsuleId = "1VER", Centilisation = 75m,
                MvtComptaMatSensId = sens, MvtComptaMatNatureId = nature, Dt = dt, Quantite = quantite, Volume = (decimal)quantite * 0.75m,
            };
            var lignes = new List<MvtComptaMatDetail>
            {
                capsule(new DateTime(2026, 7, 1), "E", "RCAPS", 1000),
                capsule(new DateTime(2026, 8, 3), "E", "RCAPS", 500),
                capsule(new DateTime(2026, 8, 10), "S", "MISBT", 600),
                capsule(new DateTime(2026, 8, 20), "S", "CAPDE", 12),
            };

            List<DRMBalanceIterationCAPSU> compte = DRMBalanceCalculRules.CalculerIterationsCAPSU(
                DRMBalanceCalculRules.ConstruireLignesPeriode(lignes, new DateTime(2026, 8, 1), new DateTime(2026, 8, 31), true));

            DRMBalanceIterationCAPSU ligne = Assert.Single(compte);
            Assert.Equal(1000d, ligne.QtStock);
            Assert.Equal(500d, ligne.QtEntree);
            Assert.Equal(600d, ligne.QtSortie);
            Assert.Equal(12d, ligne.QtSortieDetruite);
            Assert.Equal(450d, ligne.VolSortie);
        }

        [Fact]
        public void Job_PlageDesTitresDuMoisParSystemeDeValidation()
        {
            var titres = new List<DRMListeTitreIterationTITREMVT>
            {
                new DRMListeTitreIterationTITREMVT { TitreType = "DAA", TitreNum = "98" },
                new DRMListeTitreIterationTITREMVT { TitreType = "DSA", TitreNum = "1203" },
                new DRMListeTitreIterationTITREMVT { TitreType = "DAA", TitreNum = "101" },
            };

            DRMPlageTitreMouvement plage = DRMBalanceCalculRules.CalculerPlageTitres(titres, new List<string>(),
                new EntrFisc { Id = Guid.NewGuid(), SystemeValidationTitre = ParametreCst.SystValidationTitreEnum.PreValide });

            Assert.Equal("98 - 101", plage.DAAPrevalides);
            Assert.Equal(2, plage.NbDAAPrevalides);
            Assert.Equal("1203 - 1203", plage.DSAPrevalides);
            Assert.Null(plage.Empreintes);
        }
    }
}
