using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The map address the appointment screen opens.
    public class StringHelperGcUrlTests
    {
        [Fact]
        public void An_address_gets_its_protocol_and_is_escaped_and_a_blank_one_stays()
        {
            Assert.Equal("http://www.bing.com/maps/?v=2&where1=1%20rue%20Haute,Beaune", StringHelperGc.RetournerUrlValide("www.bing.com/maps/?v=2&where1=1%20rue%20Haute,Beaune"));
            Assert.Equal("https://exemple.fr/", StringHelperGc.RetournerUrlValide("https://exemple.fr"));
            Assert.Equal(" ", StringHelperGc.RetournerUrlValide(" "));
        }
    }
}
