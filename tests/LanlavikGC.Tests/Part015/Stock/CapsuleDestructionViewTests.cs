using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieCapsuleDestruction;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    // The capsule destruction entry (CapsuleDestructionView): a quantity below one is refused once, whatever the number
    // of entries opened before.
    public class CapsuleDestructionViewTests
    {
        [Fact]
        public void A_negative_quantity_is_refused_with_one_error_whatever_the_earlier_entries()
        {
            new CapsuleDestructionView { Entity = new CapsuleDestruction() };
            var nouvelle = new CapsuleDestructionView { Entity = new CapsuleDestruction() };

            nouvelle.Quantite = -1;

            Assert.Single(CapsuleDestructionView.QuantiteProperty.LastChangeResult.AllViolations());
        }
    }
}
