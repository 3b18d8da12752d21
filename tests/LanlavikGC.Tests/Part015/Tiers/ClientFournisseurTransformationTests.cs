using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;
using Telephone = Lanlavik.GC.Common.Telephone;

namespace LanlavikGC.Tests.Part015.Tiers
{
    // The customer record turns its screen entity back into the client it saves (ClientFournisseurTransformation):
    // only the taxes ticked on screen are saved, and the company's phone numbers are the ones marked as defaults.
    public class ClientFournisseurTransformationTests
    {
        [Fact]
        public void Rules_OnlyTickedTaxesAndDefaultNumbersAreSaved()
        {
            var client = new ClientSaisie
            {
                TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Entreprise,
                Entreprise = new Entreprise { Id = Guid.NewGuid(), Description = new EntrepriseDescription { Nom = "Domaine" }, Coordonnees = new Coordonnees(), ComptesBancaires = new List<CompteBancaire>() },
            };
            client.Taxes.Add("TVA");
            client.Telephones.Add(new Telephone { Numero = "0102030405", DefautFixe = true });
            client.Telephones.Add(new Telephone { Numero = "0600000000" });
            var taxesDossier = new[] { new Taxe { Code = "TVA" }, new Taxe { Code = "ECO" } };

            ClientFournisseurUI ecran = ClientFournisseurTransformation.ClientVersClientFournisseurUI(client, taxesDossier);
            Assert.Equal(2, ecran.ListeTaxes.Count);

            ClientSaisie sauve = ClientFournisseurTransformation.ClientFournisseurUIVersClient(ecran);
            Assert.Equal(new[] { "TVA" }, sauve.Taxes.ToArray());
            Assert.Equal("0102030405", sauve.Entreprise.Coordonnees.TelephoneFixe);
            Assert.Null(sauve.Entreprise.Coordonnees.TelephonePortable);
            Assert.Equal("Domaine", sauve.Entreprise.Description.Nom);
        }
    }
}
