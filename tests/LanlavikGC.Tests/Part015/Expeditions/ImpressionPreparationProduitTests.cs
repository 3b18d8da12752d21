using System.Data;
using System.Reflection;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.Reporting.Data.ReportDescription;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The product preparation print sorts its lines by the sorts its form asks for.
    public class ImpressionPreparationProduitTests
    {
        private static string OrdreTri(Iteration iteration)
        {
            MethodInfo construire = typeof(ImpressionPreparationProduit).GetMethod("ConstruireOrdreTri", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)construire.Invoke(null, new object[] { iteration });
        }

        [Fact]
        public void A_form_sorting_on_one_of_its_fields_gets_its_lines_in_that_order()
        {
            var iteration = new Iteration();
            iteration.Fields.Add(new Field { Name = "Artic_Code" });
            iteration.SortDescriptions.Add(new SortDescription { FieldName = "Artic_Code", SortDirection = SortDirection.Descending });
            var lignes = new DataTable();
            lignes.Columns.Add("Artic_Code", typeof(string));
            lignes.Rows.Add("A");
            lignes.Rows.Add("B");

            lignes.DefaultView.Sort = OrdreTri(iteration);

            Assert.Equal("B", lignes.DefaultView[0]["Artic_Code"]);
        }
    }
}
