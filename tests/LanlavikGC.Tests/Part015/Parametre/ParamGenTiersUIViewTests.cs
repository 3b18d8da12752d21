using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Parametre.ParamGenTiers;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Parametre
{
    // The third-party settings view (ParamGenTiersUIView) checks the free zones of its own screen against its own lists,
    // and leaves the free zones of another screen alone.
    public class ParamGenTiersUIViewTests
    {
        [Fact]
        public void An_earlier_settings_view_leaves_the_free_zones_of_another_screen_alone()
        {
            // An earlier settings screen, opened for settings without free zones.
            new ParamGenTiersUIView { Entity = new ParamGenTiersUI() };
            var zone = new TiersZoneLibre { Id = Guid.NewGuid(), Libelle = "Couleur", TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha };
            var zonesAutreEcran = new TiersZoneLibreUIView { Entity = new TiersZoneLibreUI { TiersZoneLibreAlpha = new List<TiersZoneLibre> { zone } } };
            var ligne = new TiersZoneLibreView { ParentView = zonesAutreEcran, Entity = zone };

            Assert.True(TiersZoneLibreView.TiersZoneLibreViewInstance.Validate(ligne).IsSuccess);
        }
    }
}
