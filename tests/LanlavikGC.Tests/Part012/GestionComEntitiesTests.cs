using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part012
{
    public class GestionComEntitiesTests
    {
        [Fact]
        public void ShippingSlipReportNamesEachArticleAndCharacteristicApart()
        {
            var bordereau = new BordereauExpeditionBaseRGIteration();
            bordereau.Initialiser();
            var nom = new List<string> { "Conditionnement_PdNet", "Artic_PdNet" };

            Assert.Equal("Artic_PdNet", Assert.Single(bordereau.ChampsArticleInterop(nom)).NomRG);
            Assert.Equal("Conditionnement_PdNet", Assert.Single(bordereau.ChampsArticleCondiInterop(nom)).NomRG);

            bordereau.DonnerChampRG("artic_carlib3", out RGChampBase champ, out RGIterationBase iteration);
            Assert.Equal(ProduitCaracteristiqueBaseRGChampCst.Libelle, champ.NomId);
            Assert.Equal("3", iteration.NomComplementId);
        }

        [Fact]
        public void PackingDetailForeignKeyIsPickedByNameOnTheIterationTable()
        {
            var detail = new ExpColisageDetailBaseRGIteration("cd");

            RGChampBase produit = detail.DonnerCleEtrangere("PRODUITID", "autre");
            Assert.Equal(ExpColisageDetailBaseRGChampCst.ProduitId, produit.NomId);
            Assert.Equal(typeof(Guid), produit.TypeValeur);
            Assert.Equal("cd", produit.ChampBDD.Table.Alias);
            Assert.Equal("Id", detail.DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ColisageDetailId, "cd").ChampBDD.Name);
            Assert.Null(detail.DonnerCleEtrangere("Inconnu", "cd"));
        }

        [Fact]
        public void AverageCostCriteriaMatchOnStockIdentityOnly()
        {
            Guid produit = Guid.NewGuid(), societe = Guid.NewGuid(), depot = Guid.NewGuid();
            var criteres = new CriteresCalculPMPA { ProduitId = produit, SocieteId = societe, DepotId = depot, EtatFiscalLogeId = "S", CodeProduit = "A" };
            var memeStock = new CriteresCalculPMPA { ProduitId = produit, SocieteId = societe, DepotId = depot, EtatFiscalLogeId = "S", CodeProduit = "B" };
            var autreMillesime = new CriteresCalculPMPA { ProduitId = produit, SocieteId = societe, DepotId = depot, EtatFiscalLogeId = "S", MillesimeId = Guid.NewGuid() };

            var pmpa = new Dictionary<CriteresCalculPMPA, decimal> { { criteres, 4.2m } };

            Assert.Equal(4.2m, pmpa[memeStock]);
            Assert.False(pmpa.ContainsKey(autreMillesime));
        }

        [Fact]
        public void InteropDocumentXmlKeepsLinesInOrderAndNullVolumes()
        {
            var document = new DocumentBaseInterop { NrDocument = "BL42", Lignes = new DocumentDetailBaseInteropCollectionContainer() };
            document.Lignes.Items.Add(new DocumentDetailBaseInterop { NrLigne = 1, DocumentDetailInformation = new DocumentDetailInformationInterop { Volume = 0.75m } });
            document.Lignes.Items.Add(new DocumentDetailBaseInterop { NrLigne = 2, DocumentDetailInformation = new DocumentDetailInformationInterop() });
            var serializer = new XmlSerializer(typeof(DocumentBaseInterop));
            var writer = new StringWriter();
            serializer.Serialize(writer, document);

            var back = (DocumentBaseInterop)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("BL42", back.NrDocument);
            Assert.Equal(new[] { 1, 2 }, back.Lignes.Items.ConvertAll(l => l.NrLigne));
            Assert.Equal(0.75m, back.Lignes.Items[0].DocumentDetailInformation.Volume);
            Assert.Null(back.Lignes.Items[1].DocumentDetailInformation.Volume);
        }

        [Fact]
        public void ConcertoProductTypesAreWrittenWithTheirOwnCodes()
        {
            var serializer = new XmlSerializer(typeof(TypeProduitConcertoEnum));
            foreach (var type in new[] { TypeProduitConcertoEnum.Armagnac, TypeProduitConcertoEnum.FlocGasgogne })
            {
                var writer = new StringWriter();
                serializer.Serialize(writer, type);
                Assert.Equal(type, serializer.Deserialize(new StringReader(writer.ToString())));
            }
        }

        [Fact]
        public void CodeOnLineProductKeepsAFractionalAlcoholDegree()
        {
            var json = Encoding.UTF8.GetBytes("{\"alcoholDegree\":12.5,\"name\":\"Cuvee\"}");
            var produit = (ProduitCodeOnLine)new DataContractJsonSerializer(typeof(ProduitCodeOnLine)).ReadObject(new MemoryStream(json));
            Assert.Equal(12.5, produit.Degree);
        }

        [Fact]
        public void ChaptalisationReferenceQuantityKeepsItsEndDateOverTheWire()
        {
            var serializer = new DataContractSerializer(typeof(QuantiteReferentielChaptalisation));
            var flux = new MemoryStream();
            serializer.WriteObject(flux, new QuantiteReferentielChaptalisation { Quantite = 2m, DateDebut = new DateTime(2020, 1, 1), DateFin = new DateTime(2024, 12, 31) });
            flux.Position = 0;
            Assert.Equal(new DateTime(2024, 12, 31), ((QuantiteReferentielChaptalisation)serializer.ReadObject(flux)).DateFin);
        }

        [Fact]
        public void DocumentParametersKeepTheirItemsOverTheWire()
        {
            var serializer = new DataContractSerializer(typeof(DocumentParamInteropCollectionContainer));
            var conteneur = new DocumentParamInteropCollectionContainer();
            conteneur.Items.Add(new DocumentParamInterop { SocieteId = "S1", ArticlePortId = "PORT" });
            var flux = new MemoryStream();
            serializer.WriteObject(flux, conteneur);
            flux.Position = 0;
            var recu = (DocumentParamInteropCollectionContainer)serializer.ReadObject(flux);
            Assert.Equal("PORT", Assert.Single(recu.Items).ArticlePortId);
        }
    }
}
