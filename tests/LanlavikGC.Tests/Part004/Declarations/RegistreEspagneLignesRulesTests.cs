using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004.Declarations
{
    // The Spanish registers worked out from a warehouse's movement lines: a line goes to the register its RegistreId names,
    // grapes (RAIS) by quantity and musts by volume, with a running stock from the lines before the period (customs), or
    // signed quantities in the column of their product and colour (agricultural entries/exits).
    public class RegistreEspagneLignesRulesTests
    {
        private static readonly Guid VinRouge = Guid.NewGuid();
        private static readonly Guid VinBlanc = Guid.NewGuid();

        private static readonly List<VinAlc> Vins = new List<VinAlc>
        {
            new VinAlc { Id = VinRouge, Libelle = "Tinto", CouleurId = ParametreCst.CouleurCode.Rouge },
            new VinAlc { Id = VinBlanc, Libelle = "Blanco", CouleurId = ParametreCst.CouleurCode.Blanc },
        };

        private static MvtComptaMatDetail Ligne(string registre, Guid vinAlcId, DateTime dt, string sens, string derive, double quantite, decimal volume)
        {
            return new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(), MvtComptaMatId = Guid.NewGuid(), RegistreId = registre, VinAlcId = vinAlcId, Dt = dt, MvtComptaMatSensId = sens,
                ProduitDeriveId = derive, Quantite = quantite, Volume = volume, Degre = 12,
                TypeMvtRegistreId = sens == "E" ? DeclarationCst.TypeMvtRegistreEnum.Entree : DeclarationCst.TypeMvtRegistreEnum.Sortie,
                MvtComptaMat = new MvtComptaMat { TiersId = Guid.NewGuid() },
            };
        }

        [Fact]
        public void Job_RegistreDouaneMatierePremiereDesLignesDeMouvement()
        {
            MvtComptaMatDetail achat = Ligne("CVMP", VinRouge, new DateTime(2025, 3, 5), "E", "MOUT", 0, 500m);
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne("CVMP", VinRouge, new DateTime(2025, 2, 10), "E", "RAIS", 1000, 0m),
                achat,
                Ligne("CVMP", VinRouge, new DateTime(2025, 3, 20), "S", "RAIS", 300, 0m),
                Ligne("CVPF", VinRouge, new DateTime(2025, 3, 21), "S", null, 10, 75m),
            };
            var documents = new Dictionary<Guid, DocumentRegistreEsp> { { achat.MvtComptaMatId, new DocumentRegistreEsp { Id = Guid.NewGuid(), TypeDocument = "FA", NrDocument = "F0042" } } };

            DrmEspXML registres = RegistreEspagneLignesRules.Construire(lignes, Vins, documents, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31),
                DeclarationCst.RegistreEspagne.MatierePremiere, null);

            RegDouMatierePremiereXML matiere = registres.RegDouMatierePremiere;
            Assert.Null(registres.RegDouProduitFini);
            Assert.Equal(1000, matiere.StockRaisinIni);
            Assert.Equal(2, matiere.LigneDeclaration.Count);
            Assert.Equal(500m, matiere.LigneDeclaration[0].EntreeMout);
            Assert.Equal("F0042", matiere.LigneDeclaration[0].DocNumero);
            Assert.Equal(achat.MvtComptaMat.TiersId.Value, matiere.LigneDeclaration[0].FourDestId);
            Assert.Equal("E", matiere.LigneDeclaration[0].SensLib);
            Assert.Equal(300, matiere.LigneDeclaration[1].SortieRaisin);
            Assert.Equal(700, matiere.LigneDeclaration[1].StockRaisin);
            Assert.Equal(500m, matiere.LigneDeclaration[1].StockLitreMout);
        }

        [Fact]
        public void Job_RegistreAgriEntreesSortiesParProduitEtCouleur()
        {
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne("AGRES", VinRouge, new DateTime(2025, 2, 10), "E", null, 0, 200m),
                Ligne("AGRES", VinRouge, new DateTime(2025, 3, 5), "S", null, 0, 80m),
                Ligne("AGRES", VinBlanc, new DateTime(2025, 3, 6), "E", "MOUT", 0, 50m),
                Ligne("CVMP", VinBlanc, new DateTime(2025, 3, 7), "E", "RAIS", 900, 0m),
            };

            RegAgriESXML es = RegistreEspagneLignesRules.Construire(lignes, Vins, null, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31),
                DeclarationCst.RegistreEspagne.RegAgriES, null).RegAgriES;

            Assert.Equal(200m, es.VinRougeIni);
            Assert.Equal(2, es.LigneDeclaration.Count);
            Assert.Equal(-80m, es.LigneDeclaration[0].VinRouge);
            Assert.Equal(50m, es.LigneDeclaration[1].MoutsBlanc);
            Assert.Equal(0m, es.LigneDeclaration[1].MoutsRouge);
            Assert.Equal(2, es.LigneDeclaration[1].Ordre);
        }

        [Fact]
        public void Job_RegistreAgriZoneEtCepageDuVin()
        {
            var vin = new VinAlc { Id = Guid.NewGuid(), Libelle = "Tinto", CouleurId = ParametreCst.CouleurCode.Rouge, ZoneViticoleId = "CIIIb", CepageId = 7,
                Cepage = new Cepage { Id = 7, Code = "TEMP", Libelle = "Tempranillo" } };

            RegAgriESXML es = RegistreEspagneLignesRules.Construire(new List<MvtComptaMatDetail> { Ligne("AGRES", vin.Id, new DateTime(2025, 3, 5), "S", null, 0, 80m) },
                new List<VinAlc> { vin }, null, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31), DeclarationCst.RegistreEspagne.RegAgriES, null).RegAgriES;

            RegLigneAgriESXML ligne = Assert.Single(es.LigneDeclaration);
            Assert.Equal("CIIIb", ligne.Zone);
            Assert.Equal("Tempranillo", ligne.Cepage);
        }
    }
}
