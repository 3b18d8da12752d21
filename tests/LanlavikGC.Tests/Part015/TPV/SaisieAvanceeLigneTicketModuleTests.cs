using System;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.TPV.SaisieAvanceeLigneTicket;
using Lanlavik.Windows;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till's advanced ticket-line entry: it edits the line's lot and packaging from the ticket's parameter, and keeps
    // the caller's parameter (not a copy) to write the validated values back into.
    public class SaisieAvanceeLigneTicketModuleTests
    {
        [Fact]
        public void The_entry_starts_from_the_ticket_line_and_keeps_the_callers_parameter()
        {
            var param = new ParamAvanceeLigneTicketUI { LotId = Guid.NewGuid(), EmballageId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), ProduitId = Guid.NewGuid(), UniteStockId = "KG" };
            var module = new SaisieAvanceeLigneTicketModule();
            module.SaisieDepuisTickets(param);
            Assert.Same(param, module.AvanceeEnRetour);
            Assert.Equal(param.LotId, module.CurrentEntity.LotId);
            Assert.Equal(param.EmballageId, module.CurrentEntity.EmballageId);
            Assert.Equal("KG", module.CurrentEntity.UniteStockId);
            Assert.Null(module.CurrentEntity.EmplacementId);
        }

        [Fact]
        public void Validating_a_later_entry_leaves_the_parameter_of_an_earlier_entry_alone()
        {
            var lotInitial = Guid.NewGuid();
            var premier = new ParamAvanceeLigneTicketUI { LotId = lotInitial };
            var ancien = new SaisieAvanceeLigneTicketModule();
            ancien.SaisieDepuisTickets(premier);
            ancien.CurrentEntity.LotId = Guid.NewGuid();

            var second = new ParamAvanceeLigneTicketUI { LotId = Guid.NewGuid() };
            var module = new SaisieAvanceeLigneTicketModule();
            module.SaisieDepuisTickets(second);
            var lotChoisi = Guid.NewGuid();
            module.CurrentEntity.LotId = lotChoisi;
            Assert.True(AvanceeLigneTicketUIView.AvanceeLigneTicketUIViewInstance.Validate(module.CurrentItem).IsSuccess);

            Assert.Equal(lotChoisi, second.LotId);
            Assert.Equal(lotInitial, premier.LotId);
        }
    }
}
