using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004
{
    public class DematerialisationFormatsTests
    {
        // Accepts any content under the customs root, so that the test reads what the rules wrote.
        private const string XsdDouanes = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='mouvements-balances'><xs:complexType><xs:sequence>
    <xs:any processContents='skip' minOccurs='0' maxOccurs='unbounded'/>
  </xs:sequence></xs:complexType></xs:element></xs:schema>";

        /// <summary>The period's data, handed to the customs manager as its data provider would.</summary>
        private sealed class Fournisseur : RealProxy
        {
            public Fournisseur() : base(typeof(IDematerialisationManagerDataProvider)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var appel = (IMethodCallMessage)msg;
                object retour;
                switch (appel.MethodName)
                {
                    case "EffacerFichierTraceErreur": retour = null; break;
                    case "DonnerListeVinAlc": retour = new BusinessResult<IEnumerable<VinAlc>> { Value = new List<VinAlc>() }; break;
                    case "DonnerEntrFisc": retour = new BusinessResult<EntrFisc> { Value = new EntrFisc { NrAccise = "FR012345E6789" } }; break;
                    case "DonnerListeLibelleCiel": retour = new BusinessResult<IEnumerable<DRMDematLibelleCiel>> { Value = new List<DRMDematLibelleCiel>() }; break;
                    case "DonnerListeDRMLibCielDouanes": retour = new List<DRMLibCielDouanes>(); break;
                    case "DonnerFichierXsd":
                        var xsd = Encoding.UTF8.GetBytes(XsdDouanes);
                        ((Stream)appel.InArgs[1]).Write(xsd, 0, xsd.Length);
                        retour = true; break;
                    default: throw new NotSupportedException(appel.MethodName);
                }
                return new ReturnMessage(retour, null, 0, appel.LogicalCallContext, appel);
            }
        }

        private static BusinessResult<byte[]> TraiterDouanes(List<DRMBalanceIterationBALAN> lignes, RapportErreurDematerialisation rapport)
        {
            var manager = DematerialisationRules.InstancierDRMDematManager(ParametreCst.TypeDRMPortailDemat.PRODO, default(ParametreCst.StatutDeclarantEnum), false);
            return manager.TraiterDRMDematerialisee((IDematerialisationManagerDataProvider)new Fournisseur().GetTransparentProxy(), Guid.NewGuid(),
                new DateTime(2024, 3, 31), lignes, new List<DRMBalanceIterationCAPSUDemat>(), new List<DRMBalanceIterationNAPUR>(),
                new List<DRMListeTitreIterationTITREMVT>(), new List<DRMBalanceIterationCONTRAT>(), rapport, true, false);
        }

        [Fact]
        public void CustomsFileOfAPeriodNamesTheExciseNumberAndTheMonth()
        {
            var result = TraiterDouanes(new List<DRMBalanceIterationBALAN>(), new RapportErreurDematerialisation());

            Assert.True(result.IsSuccess);
            string xml = Encoding.UTF8.GetString(result.Value);
            Assert.Contains("<periode-taxation><mois>3</mois><annee>2024</annee></periode-taxation>", xml.Replace(" ", "").Replace("\r", "").Replace("\n", ""));
            Assert.Contains("<identification-redevable>FR012345E6789</identification-redevable>", xml);
        }

        [Fact]
        public void CustomsMovementOfANonWineProductIsReportedAndLeftOut()
        {
            var rapport = new RapportErreurDematerialisation();
            var ligne = new DRMBalanceIterationBALAN
            {
                TypeMvtProduit = "X", NatureLigne = DeclarationCst.NatureLigneDRMBalance.MvtVin, ReferencePiece = "BL-7",
                Sens = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), VolEffSortie = 2.5m,
            };

            var result = TraiterDouanes(new List<DRMBalanceIterationBALAN> { ligne }, rapport);

            Assert.True(result.IsSuccess);
            var erreur = Assert.Single(rapport.Erreurs);
            Assert.Equal("BL-7", erreur.Reference);
            Assert.Equal(2.5m, erreur.Volume);
            Assert.False(erreur.Bloquant);
            Assert.Equal(CodeBaliseEnum.Inconnu, ligne.CodeBalise);
        }

        [Fact]
        public void AlsaceHarvestEntryInSuspensionTakesTheAlsaceHarvestTag()
        {
            var ligne = new DRMBalanceIterationBALAN
            {
                DetentionDroit = ParametreCst.DetentionDroitCode.Suspendu, Sens = ParametreCst.MvtComptaMatSens.Entree.GetDataValue(),
                NatureMvt = ParametreCst.MvtComptaMatNature.Recolte.GetDataValue(),
            };

            Assert.Equal(DRMDematActualysCst.TypeMouvement.Recolte, DematerialisationAlsaceRules.DonnerTypeMouvementVinAlc(ligne));
            Assert.Equal(CodeBaliseEnum.Alsace_Recolte, ligne.CodeBalise);
        }

        [Fact]
        public void IntersudRefusesAWineWithNeitherInaoNorInterprofessionCode()
        {
            var result = new DematerialisationIntersudManager().ControlerVinAlcPourPourSpecificitePortail(new VinAlc());

            Assert.False(result.IsSuccess);
        }

        [Fact]
        public void IntersudSuspendedMutageExitIsDeclaredAsMutageAndCommercialHandlingIsNot()
        {
            var mutage = new DRMBalanceIterationBALAN
            {
                DetentionDroit = ParametreCst.DetentionDroitCode.Suspendu, Sens = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(),
                NatureMvt = ParametreCst.MvtComptaMatNature.Mutage.GetDataValue(),
            };
            var manipulation = new DRMBalanceIterationBALAN
            {
                DetentionDroit = ParametreCst.DetentionDroitCode.Suspendu, Sens = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(),
                NatureMvt = ParametreCst.MvtComptaMatNature.ManipulationCommerciale.GetDataValue(),
            };

            Assert.Equal(DRMDematActualysCst.TypeMouvement.Mutage, DematerialisationIntersudRules.DonnerTypeMouvementVinAlc(mutage));
            Assert.Equal(CodeBaliseEnum.MUTAGE, mutage.CodeBalise);
            Assert.NotEqual(DRMDematActualysCst.TypeMouvement.Mutage, DematerialisationIntersudRules.DonnerTypeMouvementVinAlc(manipulation));
        }

        [Fact]
        public void CsvFileHasTheHeaderThenOneLinePerRow()
        {
            byte[] csv = DematerialisationCSVRules.CreerCsv(new List<string[]> { new[] { "A1", "recolte" } }, new[] { "Code", "Type" });

            string[] lignes = Encoding.UTF8.GetString(csv).TrimStart('\uFEFF').Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "Code;Type", "A1;recolte" }, lignes);
        }

        [Fact]
        public void BourgogneAdministratorOffersAdmin12AAsSuspendedExitAndAdmin6AAAsSuspendedEntry()
        {
            var manager = DematerialisationRules.InstancierDRMDematManager(ParametreCst.TypeDRMPortailDemat.BOURG, ParametreCst.StatutDeclarantEnum.Administrateur, false);

            Assert.Contains(CodeBaliseEnum.ADMIN_12A, manager.DonnerListeCodeBalise(false, true, false, true));
            Assert.Contains(CodeBaliseEnum.ADMIN_6AA, manager.DonnerListeCodeBalise(false, true, true, false));
        }

        [Fact]
        public void BourgogneGrapePurchaseInSuspensionTakesTheSuspendedFabricationTag()
        {
            var ligne = new DRMBalanceIterationBALAN
            {
                DetentionDroit = ParametreCst.DetentionDroitCode.Suspendu, Sens = ParametreCst.MvtComptaMatSens.Entree.GetDataValue(),
            };

            Assert.Equal(CodeBaliseEnum.A97_Fabrications_QTEPR_EnduitActuel, DematerialisationBourgogneRules.DonnerBaliseOperationUnitaireEntree(ligne,
                ParametreCst.MvtComptaMatNature.AchatvrgeCithareprisemouMob, false, false, false, false, false, ParametreCst.StatutDeclarantEnum.Recoltant));
        }

        [Fact]
        public void CielLabelOfAWineStillInProductionIsEditable()
        {
            Guid entrFiscId = Guid.NewGuid();
            var vinAlc = new VinAlc { Id = Guid.NewGuid() };
            vinAlc.ListeVinAlcEntrFisc.Add(new VinAlcEntrFisc { EntrFiscId = entrFiscId, DtFinProduction = null });
            var infos = new Dictionary<Guid, VinAlcInfoDemat> { { vinAlc.Id, new VinAlcInfoDemat() } };

            Assert.True(DematerialisationRules.EstLibelleCielModifiable(vinAlc, infos, new List<DRMBalanceIterationBALAN>(), false, entrFiscId, new DateTime(2024, 3, 1)));
        }
    }
}
