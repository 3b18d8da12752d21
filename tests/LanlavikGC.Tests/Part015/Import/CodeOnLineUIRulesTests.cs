using System;
using System.IO;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The CodeOnLine partner's addresses (part 015, CodeOnLineUIRules) come from CodeOnLineUrlConfig.xml beside the
    // program: the root's first attribute names the environment, PROD or TEST.
    public class CodeOnLineUIRulesTests
    {
        [Fact]
        public void A_configuration_naming_no_environment_gives_the_addresses_of_the_environment_it_reports()
        {
            string chemin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Import\PartenaireCodeOnLine\CodeOnLineUrlConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            File.WriteAllText(chemin, "<Config>"
                + "<URL id=\"UrlTestCodeOnLine\">https://test.example/</URL>"
                + "<URL id=\"UrlProdCodeOnLine\">https://prod.example/</URL>"
                + "</Config>");
            try
            {
                Assert.Equal("TEST", CodeOnLineUIRules.DonnerContexteEnvironnement());
                Assert.Equal("https://test.example/", CodeOnLineUIRules.DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.SiteCodeOnLine));
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
