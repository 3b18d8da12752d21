using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class PalettisationRulesTests
    {
        [Fact]
        public void ParcelsFewerThanAPalletEndOnOnePalletWhenTheLastLineHasNoneLeft()
        {
            var colisages = new List<IColisage>
            {
                new Colisage { Id = Guid.NewGuid(), NbColis = 10 },
                new Colisage { Id = Guid.NewGuid(), NbColis = 20 },
                new Colisage { Id = Guid.NewGuid(), NbColis = 0 },
            };
            var palettes = new List<Palettisation>();
            var details = new List<PalettisationDetail>();

            // Run on a thread of its own so that a palletisation that never ends fails the test instead
            // of hanging the run; a pool thread may wait its turn for longer than the limit.
            var palettisation = new Thread(() => PalettisationRules.ConstruirePalettisationAutomatique(new ParamPaletAuto { NrDebut = 1, QtParPal = 50 }, colisages, palettes, details)) { IsBackground = true };
            palettisation.Start();

            Assert.True(palettisation.Join(TimeSpan.FromSeconds(10)));
            Assert.Single(palettes);
            Assert.Equal(30, details.Sum(d => d.NbColis));
        }
    }
}
