using System.IO;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class ImpressionDeclarationTirageRulesTests
    {
        // The draw declaration entry's blank-form edition (SaisieDeclarationTirageModule): the form is taken under the
        // interop folder and copied, under a dated name, into its export folder; without an interop folder there is no path.
        [Fact]
        public void BlankFormIsCopiedFromTheInteropFolderToItsExportFolder()
        {
            string interop = Path.Combine(Path.GetTempPath(), "interop");
            Assert.Equal(Path.Combine(Path.GetFullPath(interop), "Activites", "RegistreDeCave", "Decl_Fin_De_Tirage_CIVC.pdf"),
                ImpressionDeclarationTirageRules.DonnerCheminPdf(interop));
            Assert.Equal(Path.Combine(Path.GetFullPath(interop), "EXPORT"), ImpressionDeclarationTirageRules.DonnerCheminExport(interop));
            Assert.StartsWith("Decl_fin_tirage_", ImpressionDeclarationTirageRules.GenererNomPdf());
            Assert.Equal(string.Empty, ImpressionDeclarationTirageRules.DonnerCheminExport(null));
        }
    }
}
