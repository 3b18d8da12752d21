using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using Xunit;
using TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination;

namespace LanlavikGC.Tests.Part009
{
    public class TransporteurGCTests
    {
        private static Transporteur Transporteur(TypeDenomination type)
        {
            return new Transporteur
            {
                Code = "TR1",
                Entreprise = new Entreprise
                {
                    Coordonnees = new Coordonnees(),
                    Description = new EntrepriseDescription
                    {
                        TypeEntreprise = type, Denomination = "Transports Martin", Nom = "Martin", Prenom = "Paul",
                        AdresseSiegeSocial = new Adresse { CodePostal = "33000", Commune = "Bordeaux" }
                    }
                }
            };
        }

        /// <summary>The carriers' list for the screens: a company is labelled by its trading name, a sole trader by surname then first name.</summary>
        [Fact]
        public void Job_TransporteursVersTransporteursGC()
        {
            var liste = TransporteurGCTransformation.TransporteurVersTransporteurGC(new[] { Transporteur(TypeDenomination.Societe), Transporteur(TypeDenomination.EntrepriseIndividuelle) }).ToList();

            Assert.Equal("Transports Martin", liste[0].Libelle);
            Assert.Equal("Martin Paul", liste[1].Libelle);
            Assert.Equal("Bordeaux", liste[0].Commune);
            Assert.Equal("TR1", liste[1].Code);
        }
    }
}
