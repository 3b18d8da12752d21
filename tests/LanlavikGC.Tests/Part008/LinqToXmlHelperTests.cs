using System.Linq;
using System.Xml.Linq;
using Lanlavik.GC.Gamma.Serialization;
using Xunit;

namespace LanlavikGC.Tests.Part008
{
    public class LinqToXmlHelperTests
    {
        [Fact]
        public void DeplacerElementWrapsOnlyTheFirstMatch()
        {
            var doc = XElement.Parse("<r><a>1</a><a>2</a></r>");
            LinqToXmlHelper.DeplacerElement(doc, "a", "w");
            Assert.Equal("<r><w><a>1</a></w><a>2</a></r>", doc.ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void DeplacerListeElementGathersEveryMatchWhereTheFirstStood()
        {
            var doc = XElement.Parse("<r><a>1</a><b/><a>2</a></r>");
            LinqToXmlHelper.DeplacerListeElement(doc, "a", "w");
            Assert.Equal("<r><w><a>1</a><a>2</a></w><b /></r>", doc.ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void DeplacerApresElementMovesEveryMatchAfterTheLastAnchor()
        {
            var garant = XElement.Parse("<g><v>1</v><t>x</t><n>y</n><t>z</t></g>");
            LinqToXmlHelper.DeplacerApresElement(garant, "v", "t");
            Assert.Equal(new[] { "t", "n", "t", "v" }, garant.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void RenseignerNamespaceQualifiesOnlyUnqualifiedElementsAndAttributesWhenAsked()
        {
            XNamespace ns = "urn:m", autre = "urn:autre";
            var racine = new XElement("r", new XAttribute("id", "1"), new XElement(autre + "c", new XElement("d")));
            LinqToXmlHelper.RenseignerNamespace(racine, ns, false);
            Assert.Equal(new XName[] { ns + "r", autre + "c", ns + "d" }, racine.DescendantsAndSelf().Select(e => e.Name));
            Assert.NotNull(racine.Attribute("id"));
            var autreRacine = new XElement("r", new XAttribute("id", "1"));
            LinqToXmlHelper.RenseignerNamespace(autreRacine, ns, true);
            Assert.Equal("1", (string)autreRacine.Attribute(ns + "id"));
        }
    }
}
