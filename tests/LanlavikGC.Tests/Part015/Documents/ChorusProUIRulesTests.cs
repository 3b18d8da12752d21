using System;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // Before an invoice is sent to Chorus Pro (the sending screen's check of its entry), the buyer's SIRET is checked:
    // it must be given, have 14 digits and pass its check digit.
    public class ChorusProUIRulesTests
    {
        [Fact]
        public void InvoiceIsSentOnlyWithAValidSiret()
        {
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "73282932000074" }).IsSuccess);
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = null })
                .HasViolations(BusinessErrorKindsGestionCom.ChorusPro.SiretObligatoire));
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "7328293200007" })
                .HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretA14Caracteres));
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "73282932000075" })
                .HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretNonValide));
        }

        private class Fournisseur : IDocumentFacturXDataProvider
        {
            public ClientSaisie Client;
            public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturanteParId(Guid id) { return new BusinessResult<EntrepriseFacturante>(); }
            public BusinessResult<ClientSaisie> DonnerClientParId(Guid id) { return new BusinessResult<ClientSaisie> { Value = Client }; }
            public BusinessResult<string> DonnerCodeDevise() { return new BusinessResult<string>(); }
        }

        // The sending screen opens on a draft invoice of a company client that has no establishment: the client's code is
        // taken and the SIRET is left to be entered.
        [Fact]
        public void TheSendingOpensForACompanyClientWithoutEstablishment()
        {
            var fournisseur = new Fournisseur { Client = new ClientSaisie { Code = "C001", Entreprise = new Entreprise { Siren = "732829320" } } };

            BusinessResult<EnvoiChorusProUI> envoi = ChorusProUIRules.InitialiserSaisieEnvoiChorusProUI(new EnvoiChorusProParam { TiersId = Guid.NewGuid(), DocumentEstDefinitif = false }, fournisseur);

            Assert.True(envoi.IsSuccess);
            Assert.Equal("C001", envoi.Value.CodeClient);
            Assert.Null(envoi.Value.Siret);
        }
    }
}
