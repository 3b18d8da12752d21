using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Interventions.Import;
using Lanlavik.GC.Cuverie.Inventaire.Import;
using Lanlavik.GC.Cuverie.Parametres;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieImportsTests
    {
        private static string[] LigneInventaire(string contenant)
        {
            return new[] { "01/08/2026", "SOC1", contenant, "PileBarriques", "MB1", "12", "2250", "", "2025", "", "30", "", "", "" };
        }

        /// <summary>An opening-inventory line of a barrel stack: its kind, barrels, volume, the default product and the days in vats.</summary>
        [Fact]
        public void Job_InventaireDepart_LigneDePileDeBarriques()
        {
            var br = ImportInventairesDepartRules.CreerEntiteInventaireDepartImporte(LigneInventaire("C01"), new List<string>());

            Assert.True(br.IsSuccess);
            Assert.Equal(TypeContenantEnum.PileBarriques, br.Value.ContenantType);
            Assert.Equal("MB1", br.Value.ModeleBarriqueCode);
            Assert.Equal(12, br.Value.NbBarriques);
            Assert.Equal(2250m, br.Value.VolumeEntre);
            Assert.Equal("AUTRE", br.Value.ProduitCode);
            Assert.Equal(30, br.Value.NbJoursCuves);
            Assert.Equal(0, br.Value.NbJoursBt);
        }

        /// <summary>A container already read in the same import rejects the whole line.</summary>
        [Fact]
        public void InventaireDepart_ContenantEnDouble_LigneRejetee()
        {
            var br = ImportInventairesDepartRules.CreerEntiteInventaireDepartImporte(LigneInventaire("c01"), new List<string> { "C01" });

            Assert.False(br.IsSuccess);
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple));
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur));
            Assert.Null(br.Value);
        }

        private static IEnumerable<BonApportImport> Lire(string contenu, Dictionary<int, List<string>> erreurs, List<string> recodifications)
        {
            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(contenu))))
            {
                return ImportApportsRules.ValiderFichierEtCreerEntitesImportApport(reader, erreurs, recodifications, false).ToList();
            }
        }

        private const string LigneBon = "B;BL1;15/09/2026;14:35;FOUR1;;;CAB SAU;Cabernet;SPDTS;;33000;Bordeaux;;1200;";

        /// <summary>A delivery slip with its plot, destination (hectolitres, a "MCR" product) and analysis: one slip, codes recoded.</summary>
        [Fact]
        public void Job_ImportApports_BonCompletAvecSesLignes()
        {
            var erreurs = new Dictionary<int, List<string>>();
            var recodifications = new List<string>();
            var bons = Lire(string.Join("\n", LigneBon,
                "P;BL1;PARC1;Parcelle 1;;CAB SAU;Cabernet;SPDTS;;;;1200;KILOGRAMME;",
                "D;BL1;CUVE1;PROD1;Produit 1;MCR;;;;2026;2,5;HECTOLITRE;Cuverie",
                "A;BL1;TAV;12.34567"), erreurs, recodifications).ToList();

            Assert.Empty(erreurs);
            var bon = Assert.Single(bons);
            Assert.Equal(new DateTime(2026, 9, 15, 14, 35, 0), bon.Date);
            Assert.Equal(1200, bon.PoidsNet);
            Assert.Null(bon.PoidsBrut);
            Assert.Equal("CAB_SAU", bon.Cepage.Code);
            Assert.Equal("CAB_SAU", Assert.Single(bon.Parcelles).Cepage.Code);
            Assert.NotEmpty(recodifications);
            var destination = Assert.Single(bon.Destinations);
            Assert.Equal(250m, destination.Quantite);
            Assert.Equal("DIV", destination.TypeProduit);
            Assert.Equal(DestinationApportEnum.Cuverie, destination.DestineA);
            Assert.Equal(12.3457, Assert.Single(bon.CriteresAnalytiques).Valeur, 4);
        }

        /// <summary>A slip with no destination line: the error is given at the slip's line and no slip comes back.</summary>
        [Fact]
        public void ImportApports_BonSansDestination_Erreur()
        {
            var erreurs = new Dictionary<int, List<string>>();
            var bons = Lire(LigneBon + "\nA;BL1;TAV;1", erreurs, new List<string>());

            Assert.Empty(bons);
            Assert.Single(erreurs[1]);
        }

        /// <summary>Two slips naming the same unknown variety code whose label is a known variety: both slips take the known code.</summary>
        [Fact]
        public void ImportApports_CepageInconnuDeDeuxBons_RemplaceSurLesDeux()
        {
            const string destination = ";CUVE1;PROD1;Produit 1;MCR;;;;2026;2,5;HECTOLITRE;Cuverie";
            var erreurs = new Dictionary<int, List<string>>();
            var bons = Lire(string.Join("\n",
                "B;BL1;15/09/2026;14:35;FOUR1;;;XX;Merlot;SPDTS;;33000;Bordeaux;;1200;", "D;BL1" + destination,
                "B;BL2;15/09/2026;15:35;FOUR1;;;XX;Merlot;SPDTS;;33000;Bordeaux;;900;", "D;BL2" + destination), erreurs, new List<string>()).ToList();
            Assert.Empty(erreurs);

            ImportApportsRules.RemplacerCodesCepagesInexistantesParCepagesAvecSonLibelle(bons, new List<Cepage> { new Cepage { Code = "MER", Libelle = "Merlot" } });

            Assert.Equal(new[] { "MER", "MER" }, bons.Select(b => b.Cepage.Code).ToArray());
        }

        /// <summary>The files of a settings import folder: a known CSV name is kept (any case), an unknown CSV name and another extension are errors.</summary>
        [Fact]
        public void Job_ImportParametres_FichiersRetenus()
        {
            var br = Lanlavik.GC.Cuverie.Import.Parametres.ImportParametresRules.VerifierListeFichiers(new[] { new FileInfo("cuve.csv"), new FileInfo("autre.csv"), new FileInfo("notes.txt") });

            Assert.Equal("cuve.csv", Assert.Single(br.Value).Name);
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursImport.NomFichierNonValide));
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursImport.ExtensionFichierNonValide));
        }
    }
}
