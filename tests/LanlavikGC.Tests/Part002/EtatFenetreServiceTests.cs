using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part002
{
    // GC's window-state service (part 002): the one saved layout of a window, as the campaign statistics screen keeps it.
    public class EtatFenetreServiceTests
    {
        /// <summary>A layout without id is refused before anything is read or saved, and no id is given back as kept.</summary>
        [Fact]
        public void ErrorPath_TheOnlyStateOfAWindowIsRefusedWithoutId()
        {
            Guid idSauve = Guid.NewGuid();
            BusinessResult br = null;
            new EtatFenetreService().SauverEtatFenetreUnique(new EtatFenetre { FenetreId = CommonCst.Fenetre.ActionCommercialeStatistiques }, ref idSauve, ref br);
            Assert.False(br.IsSuccess);
            Assert.Equal(Guid.Empty, idSauve);
        }
    }
}
