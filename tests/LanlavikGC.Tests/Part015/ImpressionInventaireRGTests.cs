using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    /// <summary>The inventory report: its lines are read from the cache the inventory entry fills.</summary>
    public class ImpressionInventaireRGTests
    {
        /// <summary>Lets the test play the report engine, which calls the generator's protected handlers.</summary>
        private class Moteur : ImpressionInventaireRG
        {
            public bool Ligne(int occurrence, out bool existe)
            {
                var args = new NeedIterationCommandArgs { Iteration = new ReportIteration { Name = "INVENTAIRE" }, OccurrenceNumber = occurrence };
                bool reponse = NeedIteration(args);
                existe = args.IsOccurrenceExist;
                return reponse;
            }

            public DataValue Champ(FieldKind genre, string nom)
            {
                var args = new NeedFieldDataCommandArgs { Field = new ReportField { Kind = genre, Name = nom, DataType = DataType.Alphanumeric } };
                NeedFieldData(args);
                return args.DataValue;
            }
        }

        [Fact]
        public void LesLignesEnCacheSontImprimeesPuisLIterationSArrete()
        {
            var moteur = new Moteur();
            moteur.ImpressionLigneInventaireCache.Clear();
            moteur.ImpressionLigneInventaireCache.Add(0, new ImpressionLigneInventaire { CodeProduit = "P1", EstPriseEnCompte = true, QtInventaire = 12 });

            Assert.True(moteur.Ligne(1, out bool premiere));
            Assert.True(premiere);
            Assert.Equal("P1", moteur.Champ(FieldKind.CalculatedField, "CodeProduit").AlphanumericData);
            Assert.Equal("X", moteur.Champ(FieldKind.CalculatedField, "EstPriseEnCompte").AlphanumericData);
            Assert.Equal(12d, moteur.Champ(FieldKind.CalculatedField, "QtInventaire").NumericData);

            Assert.True(moteur.Ligne(2, out bool seconde));
            Assert.False(seconde);
            moteur.ImpressionLigneInventaireCache.Clear();
        }
    }
}
