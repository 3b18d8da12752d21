using System;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The shipment entry's article summary (RecapArticlesUIView): the documents selected are emptied when the view gets a
    // new entity, and not when another summary view gets one.
    public class RecapArticlesUIViewTests
    {
        [Fact]
        public void A_new_summary_leaves_the_documents_selected_in_an_earlier_one_alone()
        {
            var ancienne = new RecapArticlesUIView { Entity = new RecapArticlesUI() };
            Guid document = Guid.NewGuid();
            ancienne.DocumentsId.Add(document);

            new RecapArticlesUIView { Entity = new RecapArticlesUI() };

            Assert.Equal(new[] { document }, ancienne.DocumentsId);
        }
    }
}
