using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class GestionComParametresRulesTests
    {
        private sealed class Fournisseur : IExoComptaMatRulesDataProvider
        {
            public ParametreCst.PeriodiciteCampagneEnum Periodicite;
            public BusinessResult<ExoComptaMat> DonnerExerciceComptaMatADate(string codeSociete, DateTime dateExercice)
            {
                return new BusinessResult<ExoComptaMat> { Value = codeSociete == "S1" ? new ExoComptaMat { DtDebut = new DateTime(2024, 1, 1) } : null };
            }
            public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid id)
            {
                return new BusinessResult<EntrepriseFacturante> { Value = new EntrepriseFacturante { Dossier = new Lanlavik.CFGIP.General.Tiers.Dossier { Code = "S1" } } };
            }
            public BusinessResult<EntrFisc> DonnerEntrFisc(Guid id)
            {
                return new BusinessResult<EntrFisc> { Value = new EntrFisc { PeriodiciteCampagne = Periodicite } };
            }
            public BusinessResult<DepotSociete> DonnerDepotSociete(Guid entrepriseFacturanteId, Guid depotId)
            {
                return new BusinessResult<DepotSociete> { Value = new DepotSociete { EntrFiscId = Guid.NewGuid() } };
            }
        }

        [Fact]
        public void ExciseYearComesFromTheCompanyOnlyWhenTheCampaignFollowsTheFiscalYear()
        {
            var fournisseur = new Fournisseur { Periodicite = ParametreCst.PeriodiciteCampagneEnum.ExerciceComptable };
            var annee = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2024, 5, 1), fournisseur);
            Assert.Equal(new DateTime(2024, 1, 1), annee.Value.DtDebut);

            fournisseur.Periodicite = ParametreCst.PeriodiciteCampagneEnum.CampagneViticole;
            var campagne = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2024, 5, 1), fournisseur);
            Assert.True(campagne.IsSuccess);
            Assert.Null(campagne.Value);
        }

        [Fact]
        public void VintageCharacteristicCodeIsUniqueIgnoringCaseAndKeepsTheLastCharacters()
        {
            var resultat = new BusinessResult();
            MillesimeCaracRules.ControlerUniciteCodeCarac(new MillesimeCarac { CodeCaracteristique = "ab" },
                new List<MillesimeCarac> { new MillesimeCarac { CodeCaracteristique = "AB" } }, resultat);
            Assert.True(resultat.HasViolations(BusinessErrorKindsGestionCom.MillesimeCarac.CodeCaracteristiqueExistant));

            Assert.Equal("15", MillesimeCaracRules.CreerCodeCaracteristiqueAPartirCompoCodeElement("2015", new CompoCodeElement { NbCar = 2 }));
            Assert.Equal("2015", MillesimeCaracRules.CreerCodeCaracteristiqueAPartirCompoCodeElement("2015", new CompoCodeElement { NbCar = 6 }));
        }

        [Fact]
        public void CodeOnLineSecretsAreReadAsGlnSecretPairs()
        {
            var couples = CodeOnLineWebServiceRules.TransformerCoupleGLNSecretCodeOnLine("[{\"1111111111111\":\"s1\", \"2222222222222\":\"\"}]");
            Assert.Equal("s1", couples["1111111111111"]);
            Assert.Equal("", couples["2222222222222"]);
        }
    }
}
