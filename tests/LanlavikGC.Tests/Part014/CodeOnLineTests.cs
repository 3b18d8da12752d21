using System.Configuration;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
using Lanlavik.GC.GestionCom.Produits;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class CodeOnLineTests
    {
        /// <summary>A bulk packaging takes the partner's "other containers" code, whose setting ships unset: the send stops there.</summary>
        [Fact]
        public void Job_DefaultContainerOfBulkNeedsThePartnerCode()
        {
            var ex = Assert.Throws<ConfigurationErrorsException>(() =>
                CodeOnLineRules.DonnerContenantParDefaut(new Conditionnement { Loge = false, EstBib = true }, new CodeOnLineFormatContenant[0]));

            Assert.Contains("GC.CodeOnLine.FormatContenantAutres", ex.Message);
        }
    }
}
