using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The 1270 migration (Moulinette): a 1270 content tree converted by its rules, without the database.</summary>
    public class MoulinetteRulesTests
    {
        /// <summary>The 1270 database as the passage-time rules see it: listed contents by id, contents saved.</summary>
        private sealed class Base1270 : ITempsPassageRulesDataProvider1270
        {
            public readonly Dictionary<Guid, ContenuListe1270> Contenus = new Dictionary<Guid, ContenuListe1270>();
            public readonly List<Intervention1270> Interventions = new List<Intervention1270>();
            public readonly List<Contenu1270> Sauves = new List<Contenu1270>();
            public Guid? Absent;

            public BusinessResult ModifierContenu(Contenu1270 contenuAEnregistrer) { Sauves.Add(contenuAEnregistrer); return new BusinessResult(); }

            public BusinessResult<ContenuListe1270> DonnerContenuListe(Guid contenuId, DateTime dt)
            {
                var br = new BusinessResult<ContenuListe1270> { Value = Contenus[contenuId] };
                if (contenuId == Absent) br.AddError(1, "absent");
                return br;
            }

            public BusinessResult<List<Intervention1270>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 infos) { return new BusinessResult<List<Intervention1270>> { Value = Interventions }; }

            public BusinessResult<List<ContenuListe1270>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt) { return new BusinessResult<List<ContenuListe1270>> { Value = contenuIds.Select(id => Contenus[id]).ToList() }; }

            public Guid Contenu(decimal quantite, TypeContenantEnum1270 type, params TempsPassage1270[] temps)
            {
                var contenu = new ContenuListe1270 { Id = Guid.NewGuid(), ContenantId = Guid.NewGuid(), QuantiteInitiale = quantite, TypeProduitId = "VIN", ContenantListe = new ContenantListe1270 { TypeContenant = type } };
                contenu.TempsPassages.AddRange(temps);
                Contenus.Add(contenu.Id, contenu);
                return contenu.Id;
            }
        }

        private static MvtDetail1270 Ligne(Guid avant, Guid apres, decimal quantite)
        {
            return new MvtDetail1270 { ContenuAvantMvtId = avant, ContenuApresMvtId = apres, Quantite = quantite };
        }

        /// <summary>A blend of 50 l aged 20 days in vat and 50 l aged 40 days into an empty barrel: the blend is saved with the
        /// days weighted by the quantities (30 days in vat) and none yet in barrel; emptied sources are not saved.</summary>
        [Fact]
        public void Job_PassageTimesOfABlendAreWeightedByQuantities()
        {
            var b = new Base1270();
            var assemblage = new Assemblage1270();
            assemblage.Origines.Add(Ligne(b.Contenu(50, TypeContenantEnum1270.Cuve, new TempsPassage1270 { TypeContenant = TypeContenantEnum1270.Cuve, NbreJours = 20 }), b.Contenu(0, TypeContenantEnum1270.Cuve), 50));
            assemblage.Origines.Add(Ligne(b.Contenu(50, TypeContenantEnum1270.Cuve, new TempsPassage1270 { TypeContenant = TypeContenantEnum1270.Cuve, NbreJours = 40 }), b.Contenu(0, TypeContenantEnum1270.Cuve), 50));
            Guid melange = b.Contenu(100, TypeContenantEnum1270.Barrique);
            assemblage.Destinations.Add(Ligne(b.Contenu(0, TypeContenantEnum1270.Barrique), melange, 100));
            var dt = new DateTime(2012, 10, 1);
            b.Interventions.Add(new Intervention1270 { TypeMvtId = CuverieCst1270.TypeMvt.Assemblage, Dt = dt, Assemblage = assemblage });

            BusinessResult br = TempsPassageRules1270.MettreAjourTempsPassageVersBdd1270(b);

            Assert.True(br.IsSuccess);
            Contenu1270 sauve = Assert.Single(b.Sauves);
            Assert.Equal(melange, sauve.Id);
            Assert.Equal(dt, sauve.DateModification);
            Assert.Equal(30, sauve.TempsPassages.Single(t => t.TypeContenant == TypeContenantEnum1270.Cuve).NbreJours);
            Assert.Equal(0, sauve.TempsPassages.Single(t => t.TypeContenant == TypeContenantEnum1270.Barrique).NbreJours);
        }

        /// <summary>Half of a vat aged 40 days goes into a barrel of another product: the wine left in the vat is saved with its
        /// 40 days in vat.</summary>
        [Fact]
        public void Job_WineLeftInAVatAfterPartOfItGoesIntoAnotherProductKeepsItsDaysInVat()
        {
            var b = new Base1270();
            Guid resteCuve = b.Contenu(50, TypeContenantEnum1270.Cuve);
            var assemblage = new Assemblage1270();
            assemblage.Origines.Add(Ligne(b.Contenu(100, TypeContenantEnum1270.Cuve, new TempsPassage1270 { TypeContenant = TypeContenantEnum1270.Cuve, NbreJours = 40 }), resteCuve, 50));
            Guid barrique = b.Contenu(50, TypeContenantEnum1270.Barrique);
            b.Contenus[barrique].TypeProduitId = "MOUT";
            assemblage.Destinations.Add(Ligne(b.Contenu(0, TypeContenantEnum1270.Barrique), barrique, 50));
            b.Interventions.Add(new Intervention1270 { TypeMvtId = CuverieCst1270.TypeMvt.Assemblage, Dt = new DateTime(2012, 10, 1), Assemblage = assemblage });

            Assert.True(TempsPassageRules1270.MettreAjourTempsPassageVersBdd1270(b).IsSuccess);
            Contenu1270 reste = b.Sauves.Single(c => c.Id == resteCuve);
            Assert.Equal(40, reste.TempsPassages.Single(t => t.TypeContenant == TypeContenantEnum1270.Cuve).NbreJours);
        }

        /// <summary>A content that cannot be read stops the migration before anything is saved.</summary>
        [Fact]
        public void AContentThatCannotBeReadStopsTheMigrationUnsaved()
        {
            var b = new Base1270();
            var sortie = new Sortie1270();
            Guid source = b.Contenu(50, TypeContenantEnum1270.Cuve);
            b.Absent = source;
            sortie.Origines.Add(Ligne(source, b.Contenu(0, TypeContenantEnum1270.Cuve), 50));
            b.Interventions.Add(new Intervention1270 { TypeMvtId = CuverieCst1270.TypeMvt.Sortie, Sortie = sortie });

            Assert.False(TempsPassageRules1270.MettreAjourTempsPassageVersBdd1270(b).IsSuccess);
            Assert.Empty(b.Sauves);
        }

        /// <summary>The line of a group of barrels sums its members' quantities and keeps only the values they share.</summary>
        [Fact]
        public void Job_AGroupLineSumsItsMembersAndKeepsWhatTheyShare()
        {
            Guid produit = Guid.NewGuid();
            var groupe = new GroupeContenants1270 { Id = Guid.NewGuid(), Code = "G1", TypeContenantId = TypeContenantEnum1270.Barrique };
            var membres = new List<ContenuListe1270>
            {
                new ContenuListe1270 { Id = Guid.NewGuid(), QuantiteInitiale = 225, ProduitId = produit, MillesimeId = Guid.NewGuid(), ContenantListe = new ContenantListe1270 { Capacite = 225 } },
                new ContenuListe1270 { Id = Guid.NewGuid(), QuantiteInitiale = 200, ProduitId = produit, MillesimeId = Guid.NewGuid(), ContenantListe = new ContenantListe1270 { Capacite = 225 } },
            };

            ContenuListe1270 ligne = ContenuListeRules1270.CreerContenuListePourUnGroupeDeContenants(groupe, membres);

            Assert.Equal(425, ligne.QuantiteInitiale);
            Assert.Equal(450, ligne.ContenantListe.Capacite);
            Assert.Equal(produit, ligne.ProduitId);
            Assert.Null(ligne.MillesimeId);
            Assert.Equal(membres.Select(m => m.Id), ligne.ContenusDuGroupe);
        }

        /// <summary>A selection of 1270 containers keeps the types the filter holds.</summary>
        [Fact]
        public void Job_ContainersAreSelectedByType()
        {
            var cuve = new ContenantListe1270 { Id = Guid.NewGuid(), TypeContenant = TypeContenantEnum1270.Cuve };
            var barrique = new ContenantListe1270 { Id = Guid.NewGuid(), TypeContenant = TypeContenantEnum1270.Barrique };
            var filtre = new ContenantListeLookupFilter1270();
            ContenantListeLookupFilterRules1270.Initialiser(filtre);
            ContenantListeLookupFilterRules1270.DefinirAucunTypeContenant(filtre);
            filtre.TypeContenantCuve = true;

            Assert.Equal(new[] { cuve }, ContenantListeRules1270.FiltrerListeContenants(new[] { cuve, barrique }, filtre).ToArray());
        }

        /// <summary>Quantities in litres are shown in hectolitres where the settings say so; the other fields stay.</summary>
        [Fact]
        public void Job_QuantitiesAreConvertedToTheUnitOfTheSettings()
        {
            var contenu = new ContenuListe1270 { QuantiteInitiale = 2500, Prix = 12.5 };
            ConversionQuantiteUnite1270.ConvertirQuantites(contenu, new ParamUniteContenu1270 { UniteContenu = UniteContenuEnum1270.Hectolitre, CodeUniteContenu = CuverieCst1270.Unite.HECTOLITRE });
            Assert.Equal(25, contenu.QuantiteInitiale);
            Assert.Equal(12.5, contenu.Prix);
        }
    }

    [Collection("GCServer")]
    public class MoulinetteServicesTests
    {
        private readonly GCServerEnCours _serveur;

        public MoulinetteServicesTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>The hosted 1270 inventory service answers a group with no member contents with no line, without a query.</summary>
        [Fact]
        public void Job_TheHostedInventoryServiceGivesNoLineForAnEmptyGroup()
        {
            BusinessResult br;
            ContenuListe1270 ligne = _serveur.Canal<IInventaireService1270>().ChargerContenuListe(null, Guid.NewGuid(), new List<Guid>(), DateTime.Today, ContenuListeInfosAChargerEnum1270.InfosPrincipales, ContenantListeInfosAChargerEnum1270.Details, out br);
            Assert.Null(ligne);
            Assert.True(br.IsSuccess);
        }
    }
}
