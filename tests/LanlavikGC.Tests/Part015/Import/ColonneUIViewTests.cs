using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Import.Tiers.SaisieAjoutChamp;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The customers/suppliers import's add-field dialog (part 015, SaisieAjoutChampForm): each opening shows a new
    // ColonneUIView over the column it adds, and the type chosen names that column.
    public class ColonneUIViewTests
    {
        [Fact]
        public void Choosing_the_type_of_a_new_column_keeps_the_name_of_a_column_added_before()
        {
            var ajoutee = new ColonneUIView { Entity = new ColonneUI() };
            ajoutee.TypeChamp = TypeChampEnum.Text;
            ajoutee.Name = "Remarque";

            var nouvelle = new ColonneUIView { Entity = new ColonneUI() };
            nouvelle.TypeChamp = TypeChampEnum.IdTiers;

            Assert.Equal("Remarque", ajoutee.Name);
            Assert.Equal("IdTiers", nouvelle.Name);
        }
    }
}
