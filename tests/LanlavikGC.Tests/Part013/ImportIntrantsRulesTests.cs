using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ImportIntrantsRulesTests
    {
        /// <summary>Which stock-movement natures the lookups offer, by the application and the folder's modules.</summary>
        [Fact]
        public void Job_NatureMouvementActive_SelonLogicielEtModules()
        {
            Assert.True(NatureMouvementStockRulescs.EstNatureMouvementActif(NatureMouvementStockEnum.Entree, false, false, false, false, false));
            Assert.False(NatureMouvementStockRulescs.EstNatureMouvementActif(NatureMouvementStockEnum.Fabrication, true, true, true, true, true));
            Assert.False(NatureMouvementStockRulescs.EstNatureMouvementActif(NatureMouvementStockEnum.EnregistrementAchatEtVenteCasDepositaireGest, true, true, false, false, true));
            Assert.True(NatureMouvementStockRulescs.EstNatureMouvementActif(NatureMouvementStockEnum.EnregistrementAchatEtVenteCasDepositaireGest, false, true, false, true, false));
            Assert.False(NatureMouvementStockRulescs.EstNatureMouvementActif(NatureMouvementStockEnum.InscriptionRCCommercialisation, true, true, true, false, true));
        }

        private static string[] LigneIntrant(string type, string uniteStock, string gestionLot)
        {
            return new[] { type, "SO2", "Sulfite", "", uniteStock, "", "2.5", "10", "5", "8", "Antiseptique", "2", gestionLot, "" };
        }

        /// <summary>An oenological-product line of the inputs file: its kind, defaults and numbers.</summary>
        [Fact]
        public void Job_ImportIntrant_ProduitOenologique()
        {
            var br = ImportIntrantsRules.CreerEntiteIntrantImporte(LigneIntrant("q", "KG", "1"), new List<string>());

            Assert.True(br.IsSuccess);
            Assert.Equal("Q", br.Value.CodeTypeIntrant);
            Assert.Equal("DIVERS", br.Value.CodeFamille);
            Assert.Equal("Q1", br.Value.UniteUtilPdtOenoLibelle);
            Assert.Equal(2.5, br.Value.CoeffConversion);
            Assert.True(br.Value.GestionStock && br.Value.GestionStockLot && br.Value.IndicationLot && br.Value.Inutilisable);
        }

        /// <summary>An unknown kind of input, or lots managed without a stock unit, rejects the line.</summary>
        [Fact]
        public void ImportIntrant_TypeInconnuOuLotsSansUnite_LigneRejetee()
        {
            var brType = ImportIntrantsRules.CreerEntiteIntrantImporte(LigneIntrant("X", "KG", "0"), new List<string>());
            var brLot = ImportIntrantsRules.CreerEntiteIntrantImporte(LigneIntrant("M", "", "1"), new List<string>());

            Assert.True(brType.HasViolations(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur));
            Assert.True(brLot.HasViolations(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur));
            Assert.Null(brLot.Value);
        }

        /// <summary>A container group's kind: BAR a barrel group, blank a vat group, anything else refused.</summary>
        [Fact]
        public void Job_ImportGroupeContenants_TypeDuGroupe()
        {
            var br = ImportGroupeContenantsRules.CreerEntiteGroupeContenantsImporte(new[] { "G1", "BAR", "SOC1", "DEP1", "" }, new List<string>());

            Assert.True(br.IsSuccess);
            Assert.Equal(TypeContenantEnum.Barrique, br.Value.TypeContenantId);
            Assert.Equal(TypeContenantEnum.Cuve, ImportGroupeContenantsRules.ConvertirTypeContenantEnTypeContenantId(" ").Value);
            Assert.False(ImportGroupeContenantsRules.ConvertirTypeContenantEnTypeContenantId("XYZ").IsSuccess);
        }

        /// <summary>A depot's numbers become telephones typed by their usage (office phone, home fax).</summary>
        [Fact]
        public void Job_MigrationDepot_TelephonesTypesParUsage()
        {
            var types = new[] { "Professionnel", "Mobile", "FaxPersonnel" }
                .Select(g => new TypeTelephone { Id = Guid.NewGuid(), Libelle = "GestionCom.Tiers.TypeTelephoneSysteme." + g }).ToList();
            var adresse = new AdressePostale
            {
                Telephone1 = "0102030405", TypeUtilisationTelephone1 = CommonCst.TypeUtilisationTelephoneEnum.Professionnel,
                Fax1 = "0102030406", TypeUtilisationFax1 = CommonCst.TypeUtilisationTelephoneEnum.Personnel,
            };

            var telephones = MigrationDepotRules.ObtenirTelephones(adresse, types).ToList();

            Assert.Equal(types[0].Id, telephones[0].TypeTelephoneId);
            Assert.True(telephones[1].DefautFax);
            Assert.Equal(types[2].Id, telephones[1].TypeTelephoneId);
        }

        /// <summary>A natural person's entry becomes a client whose billing address carries the default numbers in their slots.</summary>
        [Fact]
        public void Job_ClientSaisieVersClient_AdresseEtNumeros()
        {
            var saisie = new ClientSaisie
            {
                Code = "C1",
                PersonnePhysique = new PersonnePhysique
                {
                    Prenom = "Jean",
                    Description = new PersonnePhysiqueDescription { NomUsage = "DUPONT", Adresse = new Adresse { LibelleAdresse = "1 rue", Complement = "Bat A", CodePostal = "33000", Commune = "Bordeaux", Pays = "FR" } },
                    Coordonnees = new Coordonnees { Email = "j@d.fr" },
                },
                InformationsGRC = new InformationsGRC(), InformationsFacturation = new InformationsFacturation(),
                InformationsEDI = new InformationsEDI(), InformationsAccises = new InformationsAccises(),
            };
            saisie.Telephones.Add(new Telephone { Numero = "0600000000", DefautMobile = true });
            saisie.Telephones.Add(new Telephone { Numero = "0500000000" });
            saisie.Telephones.Add(new Telephone { Numero = "0556000000", DefautFixe = true });

            Client client = TiersTransformation.ClientSaisieVersClient(saisie, null);

            Assert.Equal("DUPONT Jean", client.NomComplet);
            Assert.Equal("1 rue\r\nBat A", client.AdrFact.Libelle);
            Assert.Equal("Bordeaux", client.AdrFact.Ville);
            Assert.Equal("j@d.fr", client.AdrFact.EMail);
            Assert.Equal(new[] { "0556000000", "0600000000", "0500000000", null }, new[] { client.AdrFact.Telephone1, client.AdrFact.Telephone2, client.AdrFact.Telephone3, client.AdrFact.Fax1 });
        }

        /// <summary>The shop's web-service requests: the path after the shop's address, and the key as a Basic authorisation.</summary>
        [Fact]
        public void Job_Prestashop_RequeteEtAuthentification()
        {
            Assert.Equal("https://boutique.test/api/order_states/?display=full", PrestashopRules.CreerRequeteRecupererListeEtatsDocumentsPrestashop("https://boutique.test/"));
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("CLE")), PrestashopRules.InitialiserHeadersRequetesPrestashop("CLE")["Authorization"]);
        }

        /// <summary>Received third parties become links to stored ones: a new one (by its own id) only in GrandsComptes mode, an
        /// updated one by the id it updates, none without an external code.</summary>
        [Fact]
        public void Job_ReceptionTiers_CorrespondancesParMode()
        {
            var nouveau = new TiersConnecteur { Code = "EXT1", TiersId = Guid.NewGuid() };
            var majTiers = new TiersConnecteur { Code = "EXT2", CodeTiersMaj = "C2", TiersIdMaj = Guid.NewGuid() };
            var tiers = new[] { nouveau, majTiers, new TiersConnecteur { Code = " ", TiersIdMaj = Guid.NewGuid() } };

            var grandsComptes = ReceptionDonneesTiersConnecteurRules.ConvertirListeTiersConnecteurEnListeCorrespondanceTiersConnecteur(tiers, ModeCommunicationConnecteurEnum.GrandsComptes);
            var csv = ReceptionDonneesTiersConnecteurRules.ConvertirListeTiersConnecteurEnListeCorrespondanceTiersConnecteur(tiers, ModeCommunicationConnecteurEnum.Csv);

            Assert.Equal(new[] { nouveau.TiersId, majTiers.TiersIdMaj }, grandsComptes.Select(c => c.TiersId));
            Assert.Equal("EXT2", Assert.Single(csv).CodeExterne);
        }

        /// <summary>Updating a stored supplier keeps its free-zone values that the import does not carry, next to the imported ones.</summary>
        [Fact]
        public void Job_ReceptionTiers_FournisseurExistantGardeSesZonesLibres()
        {
            Guid zoneGardee = Guid.NewGuid(), zoneImportee = Guid.NewGuid();
            var fournisseur = new Lanlavik.GC.GestionCom.Import.FournisseurAImporter { TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Entreprise, Entreprise = new Entreprise(), ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers() };
            fournisseur.ListeValeursZonesLibresTiers.ValeursZonesLibres.Add(new ValeurZoneLibreTiers { ZoneLibreId = zoneImportee, TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha, ValeurTexte = "importee" });
            fournisseur.AdressesLivraisons.Add(new AdresseLivraison());
            var fournisseurSaisie = new FournisseurSaisie { Id = Guid.NewGuid(), Code = "F1", ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers() };
            fournisseurSaisie.ListeValeursZonesLibresTiers.ValeursZonesLibres.Add(new ValeurZoneLibreTiers { ZoneLibreId = zoneGardee, TypeZoneLibre = TypeZoneLibreTiersEnum.Alpha, ValeurTexte = "gardee" });

            typeof(ReceptionDonneesTiersConnecteurRules).GetMethod("FournisseurAImporterVersFournisseurSaisie", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { fournisseur, fournisseurSaisie, "FR", TypeConnecteurEnum.Hub });

            var valeurs = fournisseurSaisie.ListeValeursZonesLibresTiers.ValeursZonesLibres;
            Assert.Equal("gardee", Assert.Single(valeurs, v => v.ZoneLibreId == zoneGardee).ValeurTexte);
            Assert.Equal("importee", Assert.Single(valeurs, v => v.ZoneLibreId == zoneImportee).ValeurTexte);
        }

        /// <summary>A communication campaign's checks (name, sender, addresses) and the name of its recipients file.</summary>
        [Fact]
        public void Job_CampagneCommunication_ControleEtNomFichier()
        {
            var valide = new Lanlavik.GC.GestionCom.GRC.CampagneCommunication { NomCampagne = "Promo", NomEmetteur = "Cave", EmailEmetteur = "cave@exemple.fr", EmailReponse = "contact@exemple.fr" };
            var invalide = new Lanlavik.GC.GestionCom.GRC.CampagneCommunication { NomCampagne = " ", NomEmetteur = "Cave", EmailEmetteur = "cave@exemple.fr", EmailReponse = "contact" };

            Assert.True(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationRules.Controler(valide).IsSuccess);
            Assert.False(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationRules.Controler(invalide).IsSuccess);
            Assert.Equal("ListeTiersPromot2026" + CommonCst.ExtensionFichier.FichierCSV, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationRules.CreerNomFichierListeAdresses("Promo été 2026!"));
        }

        /// <summary>A recipient whose trade name holds a comma keeps it in its own column of the recipients file.</summary>
        [Fact]
        public void Job_CampagneCommunication_VirguleDansUnChampResteDansSaColonne()
        {
            var tiers = new TiersCommunOdyssey { Email = "cave@exemple.fr", Code = "C1", Nom = "Martin", Prenom = "Paul", NomCommercial = "Martin, Fils", CodePostal = "21200", Commune = "Beaune" };

            var br = Lanlavik.GC.GestionCom.GRC.CampagneCommunicationRules.CreerListeAdressesTiers(new List<TiersCommunOdyssey> { tiers });

            Assert.Contains(",\"Martin, Fils\",", br.Value);
        }

        private static string Ligne(string codeArticle, string quantite)
        {
            var champs = new string[52];
            for (int i = 0; i < champs.Length; i++) champs[i] = string.Empty;
            champs[0] = "D1"; champs[1] = "01/12/2026"; champs[2] = "C1"; champs[12] = "H"; champs[21] = "10"; champs[22] = "0";
            champs[23] = codeArticle; champs[27] = quantite;
            return string.Join(";", champs);
        }

        private static BusinessResult<List<BusinessResult<DocumentConnecteur>>> Receptionner(out List<ReceptionArticleConnecteur> articles, params string[] lignes)
        {
            string chemin = Path.Combine(Path.GetTempPath(), "h013c_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(chemin, lignes);
            try
            {
                return ReceptionDonneesDocumentConnecteurRules.ReceptionnerDocumentConnecteur(new FileInfo(chemin), Encoding.UTF8, out articles);
            }
            finally
            {
                File.Delete(chemin);
            }
        }

        /// <summary>A received documents file: lines of one document gather on it; a comment line needs no quantity, an article line does.</summary>
        [Fact]
        public void Job_ReceptionDocuments_LignesEtCommentaire()
        {
            var br = Receptionner(out List<ReceptionArticleConnecteur> articles, "titre", Ligne("COMMENTAIRE", ""), Ligne("ART1", ""));

            var document = Assert.Single(br.Value);
            Assert.Equal("D1", document.Value.NumeroDocumentExterne);
            Assert.Single(document.Value.Details);
            Assert.False(document.IsSuccess);
            Assert.Equal("COMMENTAIRE", Assert.Single(articles).CodeArticleExterne);
        }

        /// <summary>A bad line of a document whose client code differs only in case fails that document rather than standing apart.</summary>
        [Fact]
        public void Job_ReceptionDocuments_LigneEnErreurSurLeMemeClientEnMinuscules()
        {
            string[] valide = Ligne("ART1", "6").Split(';');
            valide[24] = "Bordeaux"; valide[26] = "BT"; valide[30] = "10"; valide[32] = "20"; valide[33] = "60";
            string[] enErreur = (string[])valide.Clone();
            enErreur[1] = "31/13/2026";
            enErreur[2] = "c1";
            var br = Receptionner(out List<ReceptionArticleConnecteur> articles, "titre", string.Join(";", valide), string.Join(";", enErreur));

            var document = Assert.Single(br.Value);
            Assert.Equal("C1", document.Value.CodeClient);
            Assert.Single(document.Value.Details);
            Assert.False(document.IsSuccess);
        }
    }
}
