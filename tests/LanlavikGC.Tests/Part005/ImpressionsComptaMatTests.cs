using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Impression;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    /// <summary>The excise prints: the DRM balance and the register read the lines the print screens leave in their data holders.</summary>
    public class ImpressionsComptaMatTests
    {
        /// <summary>Plays the report engine, which asks the generator for the rows of an iteration.</summary>
        private class Edition : IGeneratingInterface
        {
            private readonly List<IterationSort> _tris = new List<IterationSort>();

            public Edition(params IterationSort[] tris)
            {
                _tris.AddRange(tris);
            }

            public IEnumerable<IterationSort> GetIterationSorts(ReportIteration iteration)
            {
                return _tris;
            }

            public NeedIterationCommandArgs Ligne(string iteration, int occurrence)
            {
                return new NeedIterationCommandArgs { GeneratingInterface = this, Iteration = new ReportIteration { Name = iteration }, OccurrenceNumber = occurrence };
            }
        }

        private class BalanceDRM : DRMBalanceRG
        {
            public bool Ligne(NeedIterationCommandArgs args)
            {
                return NeedIteration(args);
            }
        }

        private class Registre : ImpressionRegistreRG
        {
            public bool Ligne(NeedIterationCommandArgs args)
            {
                return NeedIteration(args);
            }

            public double? Nombre(string champ)
            {
                var args = new NeedFieldDataCommandArgs { Field = new ReportField { Kind = FieldKind.Iteration, Name = champ, DataType = DataType.Numeric } };
                NeedFieldData(args);
                return args.DataValue.NumericData;
            }
        }

        private static List<string> ContratsImprimes(Edition edition)
        {
            var balance = new BalanceDRM();
            ImpressionDRMDataProvider donnees = balance.DRMBalanceDataProvider;
            donnees.ViderDataProvider();
            donnees.BalanceIterationContrat.AddRange(new[] { "B1", "10", "9" }.Select(n => new DRMBalanceIterationCONTRAT { NrContratAchat = n }));
            var imprimes = new List<string>();
            for (int occurrence = 1; balance.Ligne(edition.Ligne("CONTRAT", occurrence)); occurrence++)
            {
                imprimes.Add(donnees.BalanceIterationContrat[occurrence - 1].NrContratAchat);
            }
            donnees.ViderDataProvider();
            return imprimes;
        }

        [Fact]
        public void Job_ContratsDeLaDRMTriesParDefautParNumero()
        {
            // No sort in the layout: contract number first, numbers before references, shorter numbers first.
            Assert.Equal(new[] { "9", "10", "B1" }, ContratsImprimes(new Edition()));
        }

        [Fact]
        public void ContratsDeLaDRMTriesSelonLEdition()
        {
            Assert.Equal(new[] { "B1", "10", "9" }, ContratsImprimes(new Edition(new IterationSort { FieldName = "CONTRAT_NRCONTRATACHAT", Descending = true })));
        }

        [Theory]
        [InlineData(ParametreCst.UnitesVolumes.Bouteille, 11.25)]
        [InlineData(ParametreCst.UnitesVolumes.Hectolitre, 1500)]
        public void Job_RegistreDonneLEntreeEnAlcoolPurDansLUniteChoisie(ParametreCst.UnitesVolumes unite, double alcoolPur)
        {
            var donnees = new Registre().InstanceFor<ImpressionRegistreDataProvider>();
            donnees.EffacerToutesLesDonneesRenseignees();
            donnees.VolumeChoisi = unite;
            donnees.ListeIterationAImprimer.Add(new ImpressionMvtComptaMatDetail { MvtComptaMatSensId = "E", Volume = 120, Degre = 12.5 });
            var registre = new Registre();
            var edition = new Edition();

            Assert.True(registre.Ligne(edition.Ligne("REGISTRE", 1)));
            Assert.Equal(alcoolPur, registre.Nombre("VolEntreEnAP"));
            Assert.Equal(0d, registre.Nombre("VolSortiEnAP"));
            NeedIterationCommandArgs fin = edition.Ligne("REGISTRE", 2);
            registre.Ligne(fin);
            Assert.False(fin.IsOccurrenceExist);
            donnees.EffacerToutesLesDonneesRenseignees();
        }
    }
}
