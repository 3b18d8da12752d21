using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part003
{
    public class ComptaMatEntitiesTests
    {
        private static XDocument ToXml<T>(T value)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return XDocument.Parse(writer.ToString());
        }

        [Fact]
        public void CustomsBalanceWritesOnlyFilledListsAndSpecifiedValues()
        {
            XNamespace ns = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1";
            var balances = new MouvementsBalances { IdentificationRedevable = "FR001" };
            balances.DroitsAcquittes.Add(new ProduitDroitsAcquittes { LibelleFiscal = "VT", LibelleFiscalSpecified = true, CodeINAO = "1B001", Tav = 12.5m });

            XDocument xml = ToXml(balances);

            Assert.Null(xml.Root.Element(ns + "droits-suspendus"));
            XElement produit = xml.Root.Element(ns + "droits-acquittes").Element(ns + "produit");
            Assert.Equal("VT", (string)produit.Element(ns + "libelle-fiscal"));
            Assert.Null(produit.Element(ns + "code-inao"));
            Assert.Null(produit.Element(ns + "tav"));

            var back = (MouvementsBalances)new XmlSerializer(typeof(MouvementsBalances)).Deserialize(xml.CreateReader());
            Assert.Equal("VT", back.DroitsAcquittes[0].LibelleFiscal);
            Assert.Empty(back.DroitsSuspendus);
        }

        [Fact]
        public void ChampagneOperationWritesReplacementMonthOnlyWhenSet()
        {
            var operation = new DRMOperation { CodeOperation = "REPLS", Quantite = 3m, AnneeTaxation = 2020 };

            XDocument xml = ToXml(operation);

            Assert.Null(xml.Root.Element("mois-replacement"));
            Assert.Equal("2020", (string)xml.Root.Element("annee-replacement"));
            operation.MoisTaxation = 7;
            Assert.Equal("7", (string)ToXml(operation).Root.Element("mois-replacement"));
        }

        [Fact]
        public void CollectiveCapsuleExitCodeDependsOnTheProduct()
        {
            var table = DRMDematChampagneCst.DicoProduitCodeOperationSortieCRDCollectives;

            Assert.Equal("SCRDC", EnumHelper.GetDataValue(table["AUTAP_BBLCO"]));
            Assert.Equal("SOCRD", EnumHelper.GetDataValue(table["AUTAP_MBLCO"]));
            Assert.False(table.ContainsKey("CRCLE_ROSAP"));
        }

        [Fact]
        public void EuNomenclatureContainerRoundTripsInOrder()
        {
            var container = new NomenclatureUECollectionContainer();
            container.Items.Add(new NomenclatureUE { Code = "22042109", Libelle = "Vin tranquille" });
            container.Items.Add(new NomenclatureUE { Code = "22041011", Libelle = "Champagne" });
            var serializer = new DataContractSerializer(typeof(NomenclatureUECollectionContainer));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, container);
            stream.Position = 0;

            var back = (NomenclatureUECollectionContainer)serializer.ReadObject(stream);

            Assert.Equal(new[] { "22042109", "22041011" }, back.Items.ConvertAll(n => n.Code));
            Assert.Equal("Champagne", back.Items[1].Libelle);
        }

        [Fact]
        public void ChampagneOperationTravelsThroughTheDataContract()
        {
            var serializer = new DataContractSerializer(typeof(DRMOperation));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new DRMOperation { CodeOperation = "REPLS", Quantite = 3m, MoisTaxation = 7 });
            stream.Position = 0;

            Assert.Equal(7, ((DRMOperation)serializer.ReadObject(stream)).MoisTaxation);
        }

        [Fact]
        public void CustomsAcquittedExitsWriteTheReplacementOnlyWhenFlagged()
        {
            var sorties = new Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes.DroitsAcquittesSorties { Ventes = 5m, VentesSpecified = true };

            Assert.DoesNotContain("replacement-suspension", ToXml(sorties).Root.Elements().Select(e => e.Name.LocalName));
            sorties.ReplacementsuspensionSpecified = true;
            Assert.Contains("replacement-suspension", ToXml(sorties).Root.Elements().Select(e => e.Name.LocalName));
        }
    }
}
