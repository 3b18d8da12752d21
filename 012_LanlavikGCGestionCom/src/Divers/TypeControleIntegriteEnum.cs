/*
 * Names the sources an integrity-check report can examine: invoices, till tickets, credit notes,
 * payments, cash movements, customer merges, document operation histories and synchronised headers
 * and lines, with Global standing for all of them together. No member sets a value, so each takes
 * its position counted from 0: Facture is 0, Global 12 and DocumentEdition 16. Inserting or
 * reordering a member renumbers every member after it.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Resource key for the whole enum. Each member's EnumValueDescription string differs from its
    /// name (Facture carries "Factures"), so code that reads one cannot assume the other.
    /// </summary>
    [EnumDescription("GestionCom.Divers.ControleIntegriteRapport")]
    public enum TypeControleIntegriteEnum
    {
        [EnumValueDescription("Factures")]
        Facture,

        [EnumValueDescription("Tickets")]
        Ticket,

        [EnumValueDescription("Avoirs")]
        Avoir,

        [EnumValueDescription("Reglements")]
        Reglement,

        [EnumValueDescription("MouvementEspeces")]
        MvtEspece,

        [EnumValueDescription("RapportDeTraitement")]
        RapportTraitement,

        [EnumValueDescription("FusionClients")]
        FusionClient,

        [EnumValueDescription("HistoriqueOperationDocuments")]
        HistoriqueOperationDocument,

        [EnumValueDescription("HistoriqueOperationDocDetails")]
        HistoriqueOperationDocDetail,

        [EnumValueDescription("HistoriqueOperationProprieteDocuments")]
        HistoriqueOperationProprieteDocument,

        [EnumValueDescription("HistoriqueOperationProprieteDocDetails")]
        HistoriqueOperationProprieteDocDetail,

        [EnumValueDescription("TracaDocumentsSupprimes")]
        TracabiliteDocumentSupprime,

        /// <summary>
        /// Réalisation d'un contrôle d'intégrité global regroupant toutes les sources du rapport ContrôleIntegriteRapport
        /// </summary>
        [EnumValueDescription("Global")]
        Global,

        /// <summary>
        /// SynchronisationEntetes carries "Synchronisation" rather than an "...Entetes" string,
        /// while SynchronisationLignes carries "SynchronisationDetails".
        /// </summary>
        [EnumValueDescription("Synchronisation")]
        SynchronisationEntetes,

        [EnumValueDescription("SynchronisationDetails")]
        SynchronisationLignes,

        [EnumValueDescription("TPVRemboursement")]
        TPVRemboursement,

        [EnumValueDescription("DocumentEdition")]
        DocumentEdition,

        // named by callers (ControleIntegriteRules: the report kinds); no file shows its code
        FacturationIntegrite,
        /// <summary>
        /// TPVIntegrite is 18, right after FacturationIntegrite at 17. Like FacturationIntegrite,
        /// none of the members from here down carries an EnumValueDescription, and the count ends
        /// with TpvMvtEnt at 33.
        /// </summary>
        TPVIntegrite,
        AvoirIntegrite,
        ReglementIntegrite,
        TPVMouvementEspeceIntegrite,
        RapportIntegrite,
        FusionClientIntegrite,
        HistoriqueOperationDocumentIntegrite,
        HistoriqueOperationDocDetailInntegrite,
        HistoriqueOperationDocumentProprieteIntegrite,
        HistoriqueOperationDocDetailProprieteIntegrite,
        DocumentSupprimeIntegrite,
        SyncEnIntegrite,
        SyncLiIntegrite,
        RemboursementTPVIntegrite,
        ControleIntegrite,
        // named by ControleIntegriteModule (part 015: the count of the tills' documents against their fingerprints); no file shows its code
        TpvMvtEnt,
    }
}
