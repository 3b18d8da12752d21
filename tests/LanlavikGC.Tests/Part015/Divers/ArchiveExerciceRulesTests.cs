using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Progiciel.Data;
using Xunit;

namespace LanlavikGC.Tests.Part015.Divers
{
    // The archived-years list (ConsultationListeArchiveExerciceModule): the years it archives are marked Manuelle and named
    // by the archive rules; a year not archived yet is refused for export.
    public class ArchiveExerciceRulesTests : IArchiveExerciceDataProvider
    {
        public BusinessResult<string> DonnerCodeEntreprise(Guid entrepriseFacturanteId)
        {
            return new BusinessResult<string> { Value = "C01" };
        }

        [Fact]
        public void A_year_archived_from_the_list_is_named_as_manual_and_an_unarchived_one_is_not_exported()
        {
            var exercice = new ArchiveExerciceListe
            {
                OrigineArchive = CommonCst.OrigineArchiveEnum.Manuelle,
                DateIntervaleExercice = new DateTimeInterval { StartDate = new DateTime(2023, 1, 1), EndDate = new DateTime(2023, 12, 31) },
                DateArchive = new DateTime(2024, 2, 1, 9, 0, 0),
            };
            Assert.StartsWith("MANU_C01_", ArchiveExerciceRules.DonnerNomArchive(exercice, this).Value);
            Assert.True(ArchiveExerciceRules.ControlerListePeutExporter(new[] { exercice }).IsSuccess);

            var nonArchive = new ArchiveExerciceListe { OrigineArchive = CommonCst.OrigineArchiveEnum.Manuelle, DateIntervaleExercice = exercice.DateIntervaleExercice };
            Assert.False(ArchiveExerciceRules.ControlerListePeutExporter(new[] { exercice, nonArchive }).IsSuccess);
        }
    }
}
