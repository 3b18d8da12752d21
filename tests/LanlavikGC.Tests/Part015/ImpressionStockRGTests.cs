using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Lanlavik;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    /// <summary>The stock printout's header fields, read from the single-valued fields the printout screens put in cache.</summary>
    public class ImpressionStockRGTests
    {
        /// <summary>Lets the test play the report engine, which calls the generator's protected handler.</summary>
        private class Moteur : ImpressionStockRG
        {
            public string Champ(string nom)
            {
                var args = new NeedFieldDataCommandArgs { Field = new ReportField { Kind = FieldKind.SimpleField, Name = nom, DataType = DataType.Alphanumeric } };
                NeedFieldData(args);
                return args.DataValue.AlphanumericData;
            }

            public string ChampDeLigne(int ligne, string nom)
            {
                NeedIteration(new NeedIterationCommandArgs { Iteration = new ReportIteration { Name = "ARTICLE" }, OccurrenceNumber = ligne });
                var args = new NeedFieldDataCommandArgs { Field = new ReportField { Kind = FieldKind.IteratingField, Name = nom, DataType = DataType.Alphanumeric } };
                NeedFieldData(args);
                return args.DataValue.AlphanumericData;
            }
        }

        [Fact]
        public void LEnteteDitLUniteDeVolumeEtSiUnCritereDeTriEstChoisi()
        {
            var moteur = new Moteur();
            moteur.ImpressionStockChampUniqueCache.Clear();
            moteur.ImpressionStockChampUniqueCache.Add(new ImpressionStockChampUnique
            {
                ZZUNITEVOLUME = StockCst.VolAExprimerEnum.EnEquivalent75,
                ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.Depot,
            });
            try
            {
                Assert.Equal(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalEq75"), moteur.Champ("ZZUNITEVOLUME"));
                Assert.Equal(CommonCst.CODE_OUI, moteur.Champ("ZZCRITERETRI1"));
                Assert.Equal(CommonCst.CODE_NON, moteur.Champ("ZZCRITERETRI2"));
            }
            finally
            {
                moteur.ImpressionStockChampUniqueCache.Clear();
            }
        }

        [Fact]
        public void LaColonneValeurDUnCritereCaracteristiqueImprimeLaValeurDuCritereEtNonLIdDuProduit()
        {
            var moteur = new Moteur();
            moteur.ImpressionStockChampUniqueCache.Clear();
            moteur.ImpressionStockIterationARTICLECache.Clear();
            moteur.ImpressionStockChampUniqueCache.Add(new ImpressionStockChampUnique { ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.Caracteristique });
            moteur.ImpressionStockIterationARTICLECache.Add(new ImpressionStockIterationARTICLE { Id = 1, ProduitId = Guid.NewGuid(), LibCritereTri1 = "ROUGE" });
            try
            {
                Assert.Equal("ROUGE", moteur.ChampDeLigne(1, "VALEURCRITERETRI1"));
            }
            finally
            {
                moteur.ImpressionStockChampUniqueCache.Clear();
                moteur.ImpressionStockIterationARTICLECache.Clear();
            }
        }
    }
}
