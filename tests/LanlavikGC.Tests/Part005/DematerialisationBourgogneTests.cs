using System;
using System.IO;
using Lanlavik;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    /// <summary>The Bourgogne (Démat'vin) portal rules: the portal's address comes from its deployment group.</summary>
    public class DematerialisationBourgogneTests
    {
        [Fact]
        public void Job_PortalCallIsRefusedWhenNoDeploymentGroupHoldsThePortal()
        {
            var fichier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XSD\Dematerialisation\BourgogneUrlConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(fichier));
            File.WriteAllText(fichier, "<Config etat=\"TEST\"><URL id=\"BourgogneTest\">http://localhost/demat</URL></Config>");
            try
            {
                var ex = Assert.Throws<ImplementationNotExistException>(() =>
                    DematerialisationBourgogneUIRules.ChargerListeAppellationDansPressePapier(new DRMDematParam(), ParametreCst.StatutDeclarantEnum.Recoltant));
                Assert.Contains("GCBourgogneDeployment", ex.Message);
            }
            finally
            {
                File.Delete(fichier);
            }
        }
    }
}
