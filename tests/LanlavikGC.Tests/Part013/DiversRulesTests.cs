using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using TypeMouvementEnum = Lanlavik.GC.GestionCom.Concerto.Enums.TypeMouvementEnum;
using TypeDestinationEnum = Lanlavik.GC.GestionCom.Documents.TypeDestinationEnum;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.Progiciel.Data.Treatment;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class DiversRulesTests
    {
        [Fact]
        public void ConcertoScenarioFollowsTaxPlaceTitleAndDestination()
        {
            Assert.Equal(TypeScenarioConcertoEnum.VENTE_FR_MI_0, ConcertoRules.ExtraireScenarioConcerto(ParametreCst.TypeTitreMvtEnum.Sortie,
                DocumentCst.LieuTaxationCode.LIEU_TAXATION_NATIONAL, TypeDestinationEnum.Vrac));
            Assert.Equal(TypeScenarioConcertoEnum.VENTE_FR_AQ_0, ConcertoRules.ExtraireScenarioConcerto(ParametreCst.TypeTitreMvtEnum.Sortie,
                DocumentCst.LieuTaxationCode.LIEU_TAXATION_NATIONAL, TypeDestinationEnum.Entrepot));
            Assert.Null(ConcertoRules.ExtraireScenarioConcerto(ParametreCst.TypeTitreMvtEnum.DAA,
                DocumentCst.LieuTaxationCode.LIEU_TAXATION_HUE, TypeDestinationEnum.Entrepot));
            Assert.Equal(TypeMouvementEnum.Mutation, ConcertoRules.ExtraireTypeMouvement(TypeProduitConcertoEnum.Cognac, TypeScenarioConcertoEnum.MUTATION_FR_AQ_0));
        }

        [Fact]
        public void AnEmptyDcaReportsEveryMissingPart()
        {
            var br = new BusinessResult();
            Assert.False(ConcertoRules.ValiderDca(new DcaConcerto { TypeScenario = TypeScenarioConcertoEnum.VENTE_UE_MI_0 }, br));
            Assert.Equal(6, br.Violations.Count);
        }

        [Fact]
        public void ItalianExportActionGivesTheDocumentToGenerate()
        {
            Assert.Equal(ITATypeDocumentAGenererEnum.ActiveNote, ParamsDocItalieRules.MettreAJourDocumentActionModifiee("AV", ITATypeActionARealiserEnum.GENOM));
            Assert.Equal(ITATypeDocumentAGenererEnum.Rien, ParamsDocItalieRules.MettreAJourDocumentActionModifiee("FA", ITATypeActionARealiserEnum.ExporterImagesDejaEnvoyees));
            Assert.Null(ParamsDocItalieRules.MettreAJourDocumentActionModifiee("DV", null));
            Assert.False(ParamsDocItalieRules.EstTypeDocumentModifiable(ITATypeActionARealiserEnum.JamaisGenerer));

            var societeId = Guid.NewGuid();
            var parametres = new List<ParamDocItalieSociete> { new ParamDocItalieSociete { SocieteId = societeId, EstConcerneExportDoc = true } };
            var facture = new DocumentBase { SocieteId = societeId, TypeDocument = DocumentCst.TypeDocumentEnum.Facture, DocumentInformation = new DocumentInformation { EstComptabilise = true } };
            Assert.True(ParamsDocItalieRules.DocumentEstSupporte(facture, parametres));
            facture.TypeDocument = DocumentCst.TypeDocumentEnum.Devis;
            Assert.False(ParamsDocItalieRules.DocumentEstSupporte(facture, parametres));
        }

        [Fact]
        public void PurgeCurrentSubStepIsTheFirstNotStarted()
        {
            var etape = new EtapePurge();
            etape.ListeSousEtape.Add(new EtapePurgeDetail { SousConcept = "A", Etat = TreatmentState.Done });
            etape.ListeSousEtape.Add(new EtapePurgeDetail { SousConcept = "B" });
            Assert.Equal("B", PurgeHistoriqueRules.DonnerSousEtapeEnCours(etape).SousConcept);
            etape.ListeSousEtape[1].Etat = TreatmentState.Done;
            Assert.Null(PurgeHistoriqueRules.DonnerSousEtapeEnCours(etape));
        }
    }
}
