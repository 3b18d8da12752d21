using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The document history screen's transformation (part 015): one row per creation, per line, per run of changes.
    public class HistoriqueOperationUITransformationTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 3, 2, 9, 0, 0);

        private static HistoriqueOperationMetaDocument Document(Guid etatId)
        {
            return new HistoriqueOperationMetaDocument
            {
                Id = Guid.NewGuid(), DateHeure = T0, CodeUtilisateur = "VEND1", TypeOperation = TypeHistoriqueOperationEnum.InitialisationTicket,
                HistoriqueDocument = new HistoriqueEtatDocument { Id = etatId, CodeClient = "C001", TauxRemise = 10 },
            };
        }

        private static HistoriqueOperationMetaDocDetail Ligne(Guid etatDocId, Guid etatLigneId, DateTime quand, TypeHistoriqueOperationEnum type)
        {
            return new HistoriqueOperationMetaDocDetail
            {
                Id = Guid.NewGuid(), DateHeure = quand, TypeOperation = type,
                HistoriqueDocDetail = new HistoriqueEtatDocDetail { Id = etatLigneId, EtatDocumentId = etatDocId, NrLigne = 1, PrixUnitaire = 12.5, QuantiteUnitaire = 6, MontantHT = 75m },
            };
        }

        [Fact]
        public void Line_rows_take_the_customer_in_force_and_changes_show_as_deltas_in_date_order()
        {
            Guid etatDoc = Guid.NewGuid(), etatLigne = Guid.NewGuid();
            var historique = new List<HistoriqueOperation>
            {
                Ligne(etatDoc, etatLigne, T0.AddMinutes(5), TypeHistoriqueOperationEnum.InitialisationLigne),
                Document(etatDoc),
                new HistoriqueOperationSurProprieteDocument { Id = Guid.NewGuid(), EtatId = etatDoc, DateHeure = T0.AddMinutes(10), Propriete = ProprieteDocumentEnum.CodeClient, Valeur = "C002" },
                new HistoriqueOperationSurProprieteDocDetail { Id = Guid.NewGuid(), EtatId = etatLigne, DateHeure = T0.AddMinutes(20), Propriete = ProprieteDocDetailEnum.PrixUnitaire, Valeur = "14.5" },
            };

            var lignes = HistoriqueOperationUITransformation.HistoriqueOperationVersHistoriqueOperationListe(historique);

            Assert.Equal(4, lignes.Count);
            Assert.Equal(new DateTime?[] { T0, T0.AddMinutes(5), T0.AddMinutes(10), T0.AddMinutes(20) }, lignes.ConvertAll(l => l.DateOperation).ToArray());
            Assert.Equal("C001", lignes[1].CodeClient);   // the line was made before the customer changed
            Assert.Equal("C002", lignes[2].CodeClient);
            Assert.Equal("C002", lignes[3].CodeClient);
            Assert.Equal((double?)2.0, lignes[3].PrixUnitaire);
        }

        [Fact]
        public void A_line_row_takes_the_latest_customer_change_before_it()
        {
            Guid etatDoc = Guid.NewGuid();
            var historique = new List<HistoriqueOperation>
            {
                Document(etatDoc),
                new HistoriqueOperationSurProprieteDocument { Id = Guid.NewGuid(), EtatId = etatDoc, DateHeure = T0.AddMinutes(10), Propriete = ProprieteDocumentEnum.CodeClient, Valeur = "C002" },
                new HistoriqueOperationSurProprieteDocument { Id = Guid.NewGuid(), EtatId = etatDoc, DateHeure = T0.AddMinutes(15), Propriete = ProprieteDocumentEnum.CodeClient, Valeur = "C003" },
                Ligne(etatDoc, Guid.NewGuid(), T0.AddMinutes(20), TypeHistoriqueOperationEnum.InitialisationLigne),
            };

            var lignes = HistoriqueOperationUITransformation.HistoriqueOperationVersHistoriqueOperationListe(historique);

            Assert.Equal("C003", lignes.Find(l => l.NrLigne == 1).CodeClient);
        }

        [Fact]
        public void A_deleted_line_shows_its_amounts_and_quantity_negated()
        {
            Guid etatDoc = Guid.NewGuid();
            var historique = new List<HistoriqueOperation> { Document(etatDoc), Ligne(etatDoc, Guid.NewGuid(), T0.AddMinutes(1), TypeHistoriqueOperationEnum.Suppression) };

            var ligne = HistoriqueOperationUITransformation.HistoriqueOperationVersHistoriqueOperationListe(historique)[1];

            Assert.Equal((decimal?)-75m, ligne.MontantHT);
            Assert.Equal((double?)-6.0, ligne.QuantiteUnitaire);
            Assert.Equal((double?)12.5, ligne.PrixUnitaire);
        }
    }
}
