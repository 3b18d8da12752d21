using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Interop.SEPA;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    public class InteropTests
    {
        private static PrelevementSEPAInterop Prelevement(string chemin, string xsd)
        {
            var reglement = new ReglementSEPAInterop
            {
                MontantReglement = 12.5m,
                Nom = "Martin",
                NumFactures = "FA001",
                ReferenceOperationDebiteur = "OP-1",
                RumActuel = new RUMInterop { Nr = "RUM2", IBAN = "FR7630006000011234567890189", BIC = "AGRIFRPP", DtSignature = new DateTime(2025, 1, 2), EtatSequence = EtatSequenceInterop.Premier },
                RumPrecedent = new RUMInterop { Nr = "RUM1", IBAN = "FR7630006000011234567890189", BIC = "AGRIFRPP", DtSignature = new DateTime(2024, 1, 2) },
            };
            var bordereau = new BordereauInterop
            {
                BIC = "CCBPFRPP", IBAN = "FR1420041010050500013M02606", ICS = "FR12ZZZ123456", Date = new DateTime(2026, 1, 15),
                Montant = 12.5m, Reference = "BORD-1", EtatSequence = EtatSequenceInterop.Suivant, TypeRUM = TypeRumInterop.Sequentiel,
                Reglements = new ReglementsInteropCollectionContainer(),
            };
            bordereau.Reglements.Items.Add(reglement);
            return new PrelevementSEPAInterop { CheminSEPA = chemin, CheminXSD = xsd, Prelevement = new PrelevementInterop { RaisonSociale = "Domaine", ReferenceFichier = "F-1", Bordereau = bordereau } };
        }

        [Fact]
        public void DirectDebitSlipIsWrittenAsSepaFileWithSequenceAndMandateChange()
        {
            string chemin = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var br = new BusinessResult();

            ReglementInteropService.GenererFichierSEPA(Prelevement(chemin, null), br);

            Assert.True(br.IsSuccess);
            string xml = File.ReadAllText(chemin);
            Assert.Contains("<SeqTp>RCUR</SeqTp>", xml);
            Assert.Contains("<InstdAmt Ccy=\"EUR\">12.50</InstdAmt>", xml);
            Assert.Contains("<MndtId>RUM2</MndtId>", xml);
            Assert.Contains("<OrgnlMndtId>RUM1</OrgnlMndtId>", xml);
            Assert.DoesNotContain("OrgnlDbtrAcct", xml);
            File.Delete(chemin);
        }

        [Fact]
        public void DirectDebitSlipRefusedByTheSchemaIsNotWritten()
        {
            string chemin = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            string xsd = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xsd");
            File.WriteAllText(xsd, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" targetNamespace=\"urn:iso:std:iso:20022:tech:xsd:pain.008.001.02\" elementFormDefault=\"qualified\"><xs:element name=\"Document\" type=\"xs:string\"/></xs:schema>");
            var br = new BusinessResult();

            ReglementInteropService.GenererFichierSEPA(Prelevement(chemin, xsd), br);

            Assert.False(br.IsSuccess);
            Assert.False(File.Exists(chemin));
            File.Delete(xsd);
        }

        [Fact]
        public void NativeSideMergesPdfFilesInOrder()
        {
            var fichiers = new List<string>();
            foreach (int pages in new[] { 2, 1 })
            {
                string fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
                using (var document = new PdfDocument())
                {
                    for (int i = 0; i < pages; i++)
                    {
                        document.AddPage();
                    }
                    document.Save(fichier);
                }
                fichiers.Add(fichier);
            }

            BusinessResult<string> result = DocumentInteropService.MergePDF(InteropHelper.IEnumerableStringToStringCollectionContainer2(fichiers).SerializerObjet());

            Assert.True(result.IsSuccess);
            using (PdfDocument fusion = PdfReader.Open(result.Value, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(3, fusion.PageCount);
            }
            fichiers.ForEach(File.Delete);
            File.Delete(result.Value);
        }

        [Fact]
        public void VatWindowRightFollowsTheSoftwareAndUnknownFunctionsAreNotHandled()
        {
            IDroitApplication droits = GestionComDroit.Instance;

            Assert.True(droits.ChargerFonction(GestionComDroitCst.CuveeFenetre));
            Assert.Equal(RightType.NoRight, FunctionManager.Instance.GetFunction(GestionComDroitCst.CuveeFenetre).RightType);
            Assert.False(droits.ChargerFonction("FonctionInconnue"));
        }

        [Fact]
        public void CommercialActionContractKeepsBothMailLinkOperations()
        {
            var contrat = System.ServiceModel.Description.ContractDescription.GetContract(typeof(IActionComInteropService));
            Assert.Contains(contrat.Operations, o => o.Name == "AjouterRelationTiers");
            Assert.Contains(contrat.Operations, o => o.Name == "AjouterRelationTiersAvecFichiers");
        }
    }
}
