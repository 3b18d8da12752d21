using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The shipment entry's save data: each document of the shipment gets the shipment's number and date, is marked as having
    // its shipping papers printed as soon as one of them was, and counts the parcels packed for it. The grouped print of the
    // papers takes the papers the shipping settings ask for.
    public class ExpeditionTransformationTests
    {
        [Fact]
        public void Each_document_takes_the_shipment_its_printed_papers_and_its_parcels()
        {
            Guid imprime = Guid.NewGuid();
            Guid nonImprime = Guid.NewGuid();
            var expedition = new ExpeditionUI { Nr = 42 };
            expedition.Documents.Add(new SelectionDocumentId { DocumentId = imprime, EstPackingListEditee = true, RemarquesLivraison = "Quai 2" });
            expedition.Documents.Add(new SelectionDocumentId { DocumentId = nonImprime });
            expedition.ColisageUI.Add(new ColisageUI { DocumentId = imprime, NbColis = 3 });
            expedition.ColisageUI.Add(new ColisageUI { DocumentId = imprime, NbColis = 2 });
            expedition.ColisageUI.Add(new ColisageUI { DocumentId = Guid.NewGuid(), NbColis = 7 });

            var infos = ExpeditionTransformation.ExpeditionVersDocumentInformationExpedition(expedition, new DateTime(2026, 5, 4));

            Assert.Equal(2, infos.Count);
            Assert.True(infos[0].EditionExped);
            Assert.False(infos[1].EditionExped);
            Assert.Equal(42, infos[0].NrExpedition);
            Assert.Equal(5, infos[0].NbColis);
            Assert.Equal(0, infos[1].NbColis);
            Assert.Equal("Quai 2", infos[0].RemarquesLivraison);
        }

        [Fact]
        public void Merged_shipments_keep_the_papers_pallet_comment_and_instructions_of_each_shipment()
        {
            var premiere = new Expedition { Id = Guid.NewGuid(), Nr = 7, CMRDocumentsFournis = "Facture", CommentairePalette = "Filmer", ConsignesExpedition = "Matin" };
            var seconde = new Expedition { Id = Guid.NewGuid(), Nr = 8, CMRDocumentsFournis = "DAE", ConsignesExpedition = string.Empty };

            Expedition fusion = ExpeditionTransformation.FusionnerListeExpeditionsVersExpedition(new List<Expedition> { premiere, seconde });

            Assert.Equal(8, fusion.Nr);
            Assert.Equal("DAE Facture ", fusion.CMRDocumentsFournis);
            Assert.Equal("Filmer ", fusion.CommentairePalette);
            Assert.Equal("Matin ", fusion.ConsignesExpedition);
        }

        [Fact]
        public void The_grouped_print_takes_the_papers_the_shipping_settings_ask_for()
        {
            var parametres = new ParamExped { ImpAvisExpGrp = true, ImpPackLstGrp = true, ImpBordExpGrp = false };

            ImpressionGroupeeExpeditionUI impression = ExpeditionTransformation.ParamExpedVersImpressionGroupeeExpeditionUI(parametres);

            Assert.True(impression.EstImprimeAvisExpedition);
            Assert.True(impression.EstImprimePackingList);
            Assert.False(impression.EstImprimeBordereauExpedition);
            Assert.False(impression.EstImprimeCMR);
        }
    }
}
