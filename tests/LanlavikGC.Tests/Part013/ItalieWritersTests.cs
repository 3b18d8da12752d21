using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V16;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ItalieWritersTests : IDisposable
    {
        private readonly string _dossier = Path.Combine(Path.GetTempPath(), "italie-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dossier)) Directory.Delete(_dossier, true);
        }

        private static EntrepriseFacturante Societe()
        {
            return new EntrepriseFacturante
            {
                Dossier = new Dossier
                {
                    Entreprise = new Entreprise
                    {
                        NrTvaIntracommunautaire = "01234567890",
                        Description = new EntrepriseDescription
                        {
                            TypeEntreprise = TypeDenomination.Societe, Denomination = "Cantina Srl",
                            AdresseSiegeSocial = new Adresse { Pays = "IT", CodePostal = "00100", Commune = "Roma", LibelleAdresse = "Via Appia 1" }
                        }
                    }
                }
            };
        }

        private static ClientListe Client()
        {
            return new ClientListe
            {
                Code = "C1", Nom = "Rossi", Prenom = "Mario", TypeTiers = TypeDenomination.PersonnePhysique, Pays = "IT",
                NrIdentification = "RSSMRA80A01H501U", CodePostal = "20100", Commune = "Milano", Adresse = "Via Roma 2"
            };
        }

        private static DocumentBase Document(DocumentCst.TypeDocumentEnum type, decimal ht, decimal ttc)
        {
            return new DocumentBase
            {
                NrDocument = "F42", Dt = new DateTime(2026, 3, 5), TypeDocument = type,
                DocumentSynthese = new DocumentSynthese { MontantHT = ht, MontantTTC = ttc }
            };
        }

        private static DocumentDetailBase Ligne(decimal pu, double qte, decimal ht)
        {
            return new DocumentDetailBase
            {
                NrLigne = 1,
                DocumentDetailInformation = new DocumentDetailInformation { DesignationLongueLigne = "Vino rosso", PrixUnitaireHT = pu, QuantiteUnitaire = qte, UniteVenteCode = "BT" },
                DocumentDetailSynthese = new DocumentDetailSynthese { MontantHT = ht }
            };
        }

        private static string Valeur(XDocument xml, string element)
        {
            return xml.Descendants(element).Single().Value;
        }

        [Fact]
        public void V16WriterWritesTheInvoiceFileOfTheDocument()
        {
            var br = new BusinessResult();
            string chemin;
            using (var writer = new DocItalieWriter(_dossier, br))
            {
                writer.SocieteDocument = Societe();
                writer.ParamSociete = new ParamDocItalieSociete { RegimeFiscal = ITATypeRegimeFiscalEnum.RF01 };
                writer.ClientDocument = Client();
                writer.ParamClient = new ParamDocItalieClient { CodeSDI = "0000000", AdressePEC = "pec@example.it", FormatTransmission = ITATypeFormatTransmissionEnum.FPR12 };
                writer.SetDocument(Document(DocumentCst.TypeDocumentEnum.Facture, 100m, 122m));
                writer.SetParamDocument(new ParamDocItalieDocument { TypeDocAGenerer = ITATypeDocumentAGenererEnum.TD01 });
                writer.AjouterLigneArticleCommercialisable(Ligne(50m, 2, 100m), null, new ParamDocItalieTVA(), new Produit { Code = "VIN1" }, new DocumentDetailAutre(), null);
                writer.AjouterDocumentTva(new DocumentTVA { Taux = 22m, MtHT = 100m, MtTVA = 22m }, new ParamDocItalieTVA { TypeEligibiliteTVA = ITATypeEligibiliteTVAEnum.I });
                writer.SetParamReglement(new ParamDocItalieReglement { ModalitePaiement = ITAModalitePaiementEnum.MP05 });
                writer.SetListeMontantReglement(new List<ReglementEcheance> { new ReglementEcheance { Montant = 122m, DateEcheance = new DateTime(2026, 4, 5) } });
                writer.EnregistrerDocument();
                writer.SetCompteur(10);
                chemin = writer.Complete();
            }

            Assert.True(br.IsSuccess);
            Assert.Equal(Path.Combine(_dossier, "C1 pec@example.it", "IT01234567890_0000A.xml"), chemin);
            var xml = XDocument.Load(chemin);
            Assert.Equal(XName.Get("FatturaElettronica", "http://ivaservizi.agenziaentrate.gov.it/docs/xsd/fatture/v1.2"), xml.Root.Name);
            Assert.Equal("FPR12", (string)xml.Root.Attribute("versione"));
            Assert.Equal("0000A", Valeur(xml, "ProgressivoInvio"));
            Assert.Equal("pec@example.it", Valeur(xml, "PECDestinatario"));
            Assert.Equal("Cantina Srl", Valeur(xml, "Denominazione"));
            Assert.Equal("Mario", Valeur(xml, "Nome"));
            Assert.Equal("Rossi", Valeur(xml, "Cognome"));
            Assert.Equal("TD01", Valeur(xml, "TipoDocumento"));
            Assert.Equal("2026-03-05", Valeur(xml, "Data"));
            Assert.Equal("F42", Valeur(xml, "Numero"));
            Assert.Equal("122.00", Valeur(xml, "ImportoTotaleDocumento"));
            Assert.Equal("2.00", Valeur(xml, "Quantita"));
            Assert.Equal("100.00", Valeur(xml, "PrezzoTotale"));
            Assert.Equal("22.00", xml.Descendants("DatiRiepilogo").Single().Element("AliquotaIVA").Value);
            Assert.Equal("I", Valeur(xml, "EsigibilitaIVA"));
            Assert.Equal("TP02", Valeur(xml, "CondizioniPagamento"));
            Assert.Equal("2026-04-05", Valeur(xml, "DataScadenzaPagamento"));
        }

        [Fact]
        public void V12WriterWritesACreditNoteWithoutSign()
        {
            string chemin;
            using (var writer = new DocItalieWriterV12(_dossier, null))
            {
                writer.SocieteDocument = Societe();
                writer.ParamSociete = new ParamDocItalieSociete { RegimeFiscal = ITATypeRegimeFiscalEnum.RF01 };
                writer.ClientDocument = Client();
                writer.ParamClient = new ParamDocItalieClient { CodeSDI = "ABC1234", FormatTransmission = ITATypeFormatTransmissionEnum.FPR12 };
                writer.SetDocument(Document(DocumentCst.TypeDocumentEnum.Avoir, -100m, -122m));
                writer.SetParamDocument(new ParamDocItalieDocument { TypeDocAGenerer = ITATypeDocumentAGenererEnum.TD04 });
                writer.AjouterLigneArticleCommercialisable(Ligne(-50m, 2, -100m), null, new ParamDocItalieTVA(), new Produit { Code = "VIN1" }, new DocumentDetailAutre(), null);
                writer.EnregistrerDocument();
                writer.SetCompteur(1);
                chemin = writer.Complete();
            }

            var xml = XDocument.Load(chemin);
            Assert.Equal("ABC1234", Valeur(xml, "CodiceDestinatario"));
            Assert.Empty(xml.Descendants("PECDestinatario"));
            Assert.Equal("TD04", Valeur(xml, "TipoDocumento"));
            Assert.Equal("122.00", Valeur(xml, "ImportoTotaleDocumento"));
            Assert.Equal("50.00", Valeur(xml, "PrezzoUnitario"));
            Assert.Equal("100.00", Valeur(xml, "PrezzoTotale"));
        }

        [Fact]
        public void AMalformedLinkedInvoiceCommentKeepsTheDocumentOut()
        {
            var br = new BusinessResult();
            using (var writer = new DocItalieWriter(_dossier, br))
            {
                writer.SetDocument(Document(DocumentCst.TypeDocumentEnum.Facture, 10m, 10m));
                writer.SetParamDocument(new ParamDocItalieDocument { TypeDocAGenerer = ITATypeDocumentAGenererEnum.TD01 });
                writer.AjouterCommentaireFattureCollate("FC", "F41 du 05/03/2026");
                writer.EnregistrerDocument();

                Assert.False(br.IsSuccess);
                Assert.False(writer.HasDocument());
                Assert.Throws<ArgumentException>(() => writer.Complete());
            }
        }
    }
}
