/*
 * Builds, fingerprints and verifies chained integrity-control records for documents, VAT lines,
 * cash movements, refunds, payments, deletions, client merges, operation histories, sync logs and
 * processing reports, then turns the findings into localized text. Mapping methods copy business
 * entities into control records. The CalculerEmpreintePour methods stamp a system date, a static
 * salt and a record-derived variable salt before ControleIntegriteHelper computes the fingerprint.
 * The Controler methods group records (per site for most kinds), sort them by NrEnregistrement,
 * check record 1 against a constant seed and each following record against its predecessor's
 * stored fingerprint, and report numbering gaps. Results accumulate in RapportControleIntegrite
 * objects (messages plus NombreErreurs), which the report builders render as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using CommonCst = Lanlavik.GC.Common.CommonCst;
using GestionComCst = Lanlavik.GC.GestionCom.GestionComCst;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// The class has no fields, so every method works only on the objects and lists passed in. Many
    /// of them change those objects in place (salts, EmpreintePrecedente, merged values) instead of
    /// returning copies, so callers see the changes on their own instances after the call.
    /// </summary>
    public static class ControleIntegriteRules
    {
        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité passé en paramètre.
        /// </summary>
        /// <param name="ctrlIntegriteDocumentInformation">Objet pour lequelle il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteDocumentInformation(ControleIntegriteDocumentInformation ctrlIntegriteDocumentInformation)
        {
            // The system date is written first and normalized through RetraiterDatePourSQL, so the
            // object already carries its final DtSysteme when the whole object is handed to
            // GenererEmpreinteElement on the last line.
            ctrlIntegriteDocumentInformation.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            // This static salt must be the same constant that
            // ControlerIntegriteDocumentsInformation puts back on the record before verifying.
            // Otherwise a record fingerprinted here would be reported as altered.
            ctrlIntegriteDocumentInformation.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentInformation;
            // The variable salt is derived from NrDocument, which is the same input the
            // verification loop uses. NrDocument must therefore be final before this call;
            // changing it afterwards changes the salt the checker regenerates.
            ctrlIntegriteDocumentInformation.SelVariable = ControleIntegriteHelper.GenererSelVariable(ctrlIntegriteDocumentInformation.NrDocument);
            // The fingerprint is computed last and with the Point decimal separator. The checker
            // tries Point first and falls back to Virgule, so records hashed here pass on the
            // first attempt.
            ctrlIntegriteDocumentInformation.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(ctrlIntegriteDocumentInformation, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité passé en paramètre.
        /// </summary>
        /// <param name="ctrlIntegriteDocumentLigneTVA">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteDocumentLigneTVA(ControleIntegriteDocumentLigneTVA ctrlIntegriteDocumentLigneTVA)
        {
            ctrlIntegriteDocumentLigneTVA.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            // Unlike the other CalculerEmpreintePour methods, this one also gives the record a
            // brand-new Guid Id, overwriting any earlier value. It runs before the fingerprint
            // line, so the object is complete when hashed. Calling the method twice on the same
            // object therefore yields a different Id each time.
            ctrlIntegriteDocumentLigneTVA.Id = Guid.NewGuid();
            ctrlIntegriteDocumentLigneTVA.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentLigneTVA;
            // VAT lines take their variable salt from the parent document number, just as the
            // document information record does. ControlerIntegriteDocumentsLigneTVA rebuilds the
            // same salt from NrDocument at check time.
            ctrlIntegriteDocumentLigneTVA.SelVariable = ControleIntegriteHelper.GenererSelVariable(ctrlIntegriteDocumentLigneTVA.NrDocument);
            // Same Point-separator convention as every other fingerprint computed in this class.
            // The salts and the new Id assigned above are already on the object at this point.
            ctrlIntegriteDocumentLigneTVA.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(ctrlIntegriteDocumentLigneTVA, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité passé en paramètre.
        /// </summary>
        /// <param name="ctrlIntegriteTPVMouvementEspece">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteTPVMvtEspece(ControleIntegriteTPVMvtEspece ctrlIntegriteTPVMouvementEspece)
        {
            ctrlIntegriteTPVMouvementEspece.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            ctrlIntegriteTPVMouvementEspece.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueTPVMvtEspece;
            // Cash movements use the record Id, formatted by Guid.ToString() with its default
            // hyphenated form, as the variable salt. The verification loop formats the Id the same
            // way, so both sides produce identical salt input.
            ctrlIntegriteTPVMouvementEspece.SelVariable = ControleIntegriteHelper.GenererSelVariable(ctrlIntegriteTPVMouvementEspece.Id.ToString());
            ctrlIntegriteTPVMouvementEspece.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(ctrlIntegriteTPVMouvementEspece, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode pour calculer l'empreinte d'un objet ControleIntegriteDocumentSupprime.
        /// </summary>
        /// <param name="controleIntegriteDocumentSupprime">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteDocumentSupprime(ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime)
        {
            controleIntegriteDocumentSupprime.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteDocumentSupprime.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentSupprime;
            // Deleted-document records are salted from NrDocument.
            // ControlerIntegriteDocumentsSupprimes regenerates the salt from that same field
            // before checking.
            controleIntegriteDocumentSupprime.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocumentSupprime.NrDocument);
            controleIntegriteDocumentSupprime.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteDocumentSupprime, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité fusion client passé en paramètre.
        /// </summary>
        /// <param name="ctrlIntegriteJournalisationFusionCliente">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteJournalisationFusionClient(ControleIntegriteJournalisationFusionClient ctrlIntegriteJournalisationFusionCliente)
        {
            ctrlIntegriteJournalisationFusionCliente.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            ctrlIntegriteJournalisationFusionCliente.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueFusionClient;
            // Client-merge records are salted from their own Id. This is the journal entry's Id
            // carried over by the mapping method below, and ControlerIntegriteFusionClient
            // rebuilds the salt from it.
            ctrlIntegriteJournalisationFusionCliente.SelVariable = ControleIntegriteHelper.GenererSelVariable(ctrlIntegriteJournalisationFusionCliente.Id.ToString());
            ctrlIntegriteJournalisationFusionCliente.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(ctrlIntegriteJournalisationFusionCliente, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité règlement passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteReglement">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteReglement(ControleIntegriteReglement controleIntegriteReglement)
        {
            controleIntegriteReglement.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteReglement.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueReglement;
            // Payment records are salted from ReglementId, not from any record Id.
            // ControlerIntegriteReglementsTPV uses ReglementId as well when it regenerates the
            // salt.
            controleIntegriteReglement.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteReglement.ReglementId.ToString());
            controleIntegriteReglement.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteReglement, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité historique d'opération document passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationDocument">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteHistoriqueOperationDocument(ControleIntegriteHistoriqueOperationDocument controleIntegriteHistoriqueOperationDocument)
        {
            controleIntegriteHistoriqueOperationDocument.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteHistoriqueOperationDocument.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationDocument;
            // Operation-history records are salted from OperationId. The mapping method fills
            // OperationId with the Id of the history entry.
            controleIntegriteHistoriqueOperationDocument.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationDocument.OperationId.ToString());
            controleIntegriteHistoriqueOperationDocument.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteHistoriqueOperationDocument, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité historique d'opération document détail passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationDocDetail">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteHistoriqueOperationDocDetail(ControleIntegriteHistoriqueOperationDocDetail controleIntegriteHistoriqueOperationDocDetail)
        {
            controleIntegriteHistoriqueOperationDocDetail.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteHistoriqueOperationDocDetail.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationDocDetail;
            // Detail-line history uses OperationId for the salt, like the document-level history,
            // but it gets its own static salt constant, so the two chains stay distinct.
            controleIntegriteHistoriqueOperationDocDetail.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationDocDetail.OperationId.ToString());
            controleIntegriteHistoriqueOperationDocDetail.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteHistoriqueOperationDocDetail, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité historique d'opération sur propriété DocDetail passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationSurPropriete">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteHistoriqueOperationSurProprieteDocDetail(ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete)
        {
            controleIntegriteHistoriqueOperationSurPropriete.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteHistoriqueOperationSurPropriete.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationSurProprieteDocDetail;
            // The same record type is used for property changes on documents and on detail lines.
            // Only the static salt chosen here differs, so the caller must pick the method that
            // matches the kind of property.
            // ControlerIntegriteHistoriqueOperationSurProprieteDocDetail verifies with this
            // constant.
            controleIntegriteHistoriqueOperationSurPropriete.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationSurPropriete.OperationId.ToString());
            controleIntegriteHistoriqueOperationSurPropriete.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteHistoriqueOperationSurPropriete, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité historique d'opération sur propriété Document passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationSurPropriete">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteHistoriqueOperationSurProprieteDocument(ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete)
        {
            controleIntegriteHistoriqueOperationSurPropriete.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteHistoriqueOperationSurPropriete.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationSurProprieteDocument;
            // This is the document-level twin of the method above. It uses the document property
            // salt, which ControlerIntegriteHistoriqueOperationSurProprieteDocument expects at
            // check time.
            controleIntegriteHistoriqueOperationSurPropriete.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationSurPropriete.OperationId.ToString());
            controleIntegriteHistoriqueOperationSurPropriete.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteHistoriqueOperationSurPropriete, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode calculant l'empreinte de l'objet contrôle d'intégrité remboursement passé en paramètre.
        /// </summary>
        /// <param name="controleIntegriteTPVRemboursement">Objet pour lequel il faut calculer l'empreinte.</param>
        public static void CalculerEmpreintePourControleIntegriteTPVRemboursement(ControleIntegriteTPVRemboursement controleIntegriteTPVRemboursement)
        {
            controleIntegriteTPVRemboursement.DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now);
            controleIntegriteTPVRemboursement.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueTPVRemboursement;
            // Refund records are salted from RemboursementId. ControlerIntegriteTPVRemboursement
            // regenerates the salt from the same field.
            controleIntegriteTPVRemboursement.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteTPVRemboursement.RemboursementId.ToString());
            controleIntegriteTPVRemboursement.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controleIntegriteTPVRemboursement, TypeSeparateurDecimalEnum.Point);
        }

        /// <summary>
        /// Méthode pour créer un ControleIntegriteDocumentSupprime à partir de document supprimé.
        /// </summary>
        /// <param name="documentSupprime">Document supprimé.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteDocumentSupprime</returns>
        public static ControleIntegriteDocumentSupprime CreerControleIntegriteDocumentSupprimeDepuisDocumentSupprimeListe(DocumentSupprimeListe documentSupprime, Guid siteId)
        {
            // Only business fields are filled here. DtSysteme, the salts and Empreinte are left
            // unset; CalculerEmpreintePourControleIntegriteDocumentSupprime is the method in this
            // class that fills them. The deletion date is normalized through RetraiterDatePourSQL,
            // and both amounts pass through the same RetirerZerosInutilesDecimal normalization
            // used for every amount copied into a control record here.
            return new ControleIntegriteDocumentSupprime()
            {
                ActionSiteId = siteId,
                EntrepriseFacturanteId = documentSupprime.SocieteId,
                NrDocument = documentSupprime.NrDocument,
                TypeDocument = documentSupprime.TypeDocument,
                DtSuppression = DateTimeHelper.RetraiterDatePourSQL(documentSupprime.DateSuppression),
                DocumentSupprimeId = documentSupprime.Id,
                MontantTVA = MathHelper.RetirerZerosInutilesDecimal(documentSupprime.MontantTVA),
                MontantTTC = MathHelper.RetirerZerosInutilesDecimal(documentSupprime.MontantTTC),
                AdresseTiers = documentSupprime.AdresseTiers,
                Commentaire = documentSupprime.Commentaire
            };
        }

        /// <summary>
        /// Méthode pour transformer un TPVMvtEspece en ControleIntegriteTPVMvtEspece.
        /// </summary>
        /// <param name="tpvMvtEspece">Mouvement espece.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteTPVMvtEspece</returns>
        public static ControleIntegriteTPVMvtEspece TPVMvtEspeceVersControleIntegriteTPVMvtEspece(TPVMvtEspece tpvMvtEspece, Guid siteId)
        {
            // SiteId comes from the parameter, not from the movement itself. That value is the key
            // ControlerIntegriteTPVMouvementsEspece groups on. The sense and type identifiers are
            // converted with EnumHelper.GetDataValue before being stored.
            return new ControleIntegriteTPVMvtEspece
            {
                CaisseId = tpvMvtEspece.CaisseId,
                CollaborateurId = tpvMvtEspece.CollaborateurId,
                DtMvt = tpvMvtEspece.Dt,
                Id = tpvMvtEspece.Id,
                JourneeCaisseId = tpvMvtEspece.JourneeCaisseId,
                Libelle = tpvMvtEspece.Libelle,
                Montant = MathHelper.RetirerZerosInutilesDecimal(tpvMvtEspece.Montant),
                SensEspece = EnumHelper.GetDataValue<ReglementCst.SensMvtEspece>(tpvMvtEspece.SensId),
                SiteId = siteId,
                SocieteId = tpvMvtEspece.SocieteId,
                TypeMvtEspeceId = EnumHelper.GetDataValue<ReglementCst.TypeMvtEspece>(tpvMvtEspece.TypeMvtEspeceId),
                TauxTva = tpvMvtEspece.TauxTva
            };
        }

        /// <summary>
        /// Méthode pour transformer un JournalisationFusionClient en ControleIntegriteJournalisationFusionClient.
        /// </summary>
        /// <param name="journalisationFusionClient">Journalisation fusion client.</param>
        /// <returns>ControleIntegriteJournalisationFusionClient</returns>
        public static ControleIntegriteJournalisationFusionClient JournalisationFusionClientVersControleIntegriteJournalisationFusionClient(JournalisationFusionClient journalisationFusionClient)
        {
            // The origin and destination tiers become AncienClientId and NouvelClientId. The
            // journal entry's Id is kept as the record Id, and that Id later feeds the variable
            // salt.
            return new ControleIntegriteJournalisationFusionClient
            {
                AncienClientId = journalisationFusionClient.TiersOrigineId,
                DtFusion = DateTimeHelper.RetraiterDatePourSQL(journalisationFusionClient.Date),
                Id = journalisationFusionClient.Id,
                NouvelClientId = journalisationFusionClient.TiersDestinationId
            };
        }

        /// <summary>
        /// Méthode pour transformer un ReglementInterop en ControleIntegriteReglement.
        /// </summary>
        /// <param name="reglement">Reglement.</param>
        /// <returns>ControleIntegriteReglement</returns>
        public static ControleIntegriteReglement ReglementInteropVersControleIntegriteReglement(ReglementInterop reglement)
        {
            // Only five fields are mapped. CompleterEntiteControleIntegriteReglement can later
            // overwrite MontantTTC and DtReglement on these records with values taken from the
            // interop data.
            return new ControleIntegriteReglement()
            {
                DtReglement = reglement.Dt,
                MontantTTC = MathHelper.RetirerZerosInutilesDecimal(reglement.Montant),
                ReglementId = reglement.Id,
                SiteId = reglement.SiteId,
                EntrepriseFacturanteId = reglement.SocieteId
            };
        }

        /// <summary>
        /// Méthode permettant de fusionner les infos des 2 objets ControleIntegriteDocument pour mettre à jour celui de la base.
        /// </summary>
        /// <param name="controleIntegriteDocument">Controle intégrité base.</param>
        /// <param name="controleIntegriteDocumentInterop">Controle intégrité à fusionner.</param>
        public static void FusionControleIntegriteDocumentInterop(ControleIntegriteDocument controleIntegriteDocument, ControleIntegriteDocument controleIntegriteDocumentInterop)
        {
            // On fusionne les informations du control d'intégrité du document
            controleIntegriteDocument.ControleIntegriteDocumentInformation.DtDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.DtDocument;
            // The base object is updated in place, field by field. Fields of the base
            // ControleIntegriteDocumentInformation that are not listed here, such as DocumentId,
            // NrEnregistrement and Empreinte, keep their stored values.
            controleIntegriteDocument.ControleIntegriteDocumentInformation.DtEditionDefinitive = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.DtEditionDefinitive;
            // The total is normalized on the way in, consistent with every other amount stored in
            // a control record by this class.
            controleIntegriteDocument.ControleIntegriteDocumentInformation.MontantTTC = MathHelper.RetirerZerosInutilesDecimal(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.MontantTTC);
            controleIntegriteDocument.ControleIntegriteDocumentInformation.NrDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.NrDocument;
            controleIntegriteDocument.ControleIntegriteDocumentInformation.SiteFacturationId = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.SiteFacturationId;
            controleIntegriteDocument.ControleIntegriteDocumentInformation.TiersId = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TiersId;
            controleIntegriteDocument.ControleIntegriteDocumentInformation.TypeDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TypeDocument;
            controleIntegriteDocument.ControleIntegriteDocumentInformation.EntrepriseFacturanteId = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.EntrepriseFacturanteId;

            // On fusionne les informations des control d'intégrité des lignes de TVA.
            foreach (ControleIntegriteDocumentLigneTVA controleIntegriteLigneTVAInterop in controleIntegriteDocumentInterop.ControleIntegriteDocumentLigneTVA)
            {
                // VAT lines are paired by rate, using decimal equality. Decimal equality ignores
                // scale, so a rate stored as 20.0 matches one stored as 20.00. If the base list
                // holds two lines with the same rate, only the first is updated.
                var controleIntegriteLigneTVA = controleIntegriteDocument.ControleIntegriteDocumentLigneTVA.FirstOrDefault(x => decimal.Equals(x.TauxTVA, controleIntegriteLigneTVAInterop.TauxTVA));

                // Si trouvé, alors on met à jour avec les infos de l'interop
                if (controleIntegriteLigneTVA != null)
                {
                    // Only the amount and the identifying fields are refreshed. The matched base
                    // line keeps its own Id, NrEnregistrement and Empreinte.
                    controleIntegriteLigneTVA.MtTVA = MathHelper.RetirerZerosInutilesDecimal(controleIntegriteLigneTVAInterop.MtTVA);
                    controleIntegriteLigneTVA.NrDocument = controleIntegriteLigneTVAInterop.NrDocument;
                    controleIntegriteLigneTVA.TypeDocument = controleIntegriteLigneTVAInterop.TypeDocument;
                    controleIntegriteLigneTVA.EntrepriseFacturanteId = controleIntegriteLigneTVAInterop.EntrepriseFacturanteId;
                }
                else
                {
                    // Si non trouvé alors on ajoute le controle d'intégrité interop à la liste.
                    controleIntegriteDocument.ControleIntegriteDocumentLigneTVA.Add(controleIntegriteLigneTVAInterop);
                }

            }
        }

        /// <summary>
        /// Méthode pour créer un ControleIntegriteHistoriqueOperationDocument à partir d'historique de document.
        /// </summary>
        /// <param name="historiqueOperationMetaDocument">Operation historique document.</param>
        /// <param name="societeId">ID de la societe.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteHistoriqueOperationDocument</returns>
        public static ControleIntegriteHistoriqueOperationDocument CreerControleIntegriteHistoriqueOperationDocumentDepuisHistoriqueOperationMetaDocument(HistoriqueOperationMetaDocument historiqueOperationMetaDocument, Guid societeId, Guid siteId)
        {
            // HistoriqueDocument is dereferenced directly for most fields, so a null
            // HistoriqueDocument throws NullReferenceException. OperationId takes the history
            // entry's Id, which later seeds the variable salt. Company and site come from the
            // parameters rather than from the history object.
            return new ControleIntegriteHistoriqueOperationDocument()
            {
                CodeClient = historiqueOperationMetaDocument.HistoriqueDocument.CodeClient,
                CodeSiteFact = historiqueOperationMetaDocument.HistoriqueDocument.CodeSiteFact,
                CodeUtilisateur = historiqueOperationMetaDocument.CodeUtilisateur,
                DocumentId = historiqueOperationMetaDocument.HistoriqueDocument.DocumentId,
                DtOperation = DateTimeHelper.RetraiterDatePourSQL(historiqueOperationMetaDocument.DateHeure),
                EntrepriseFacturanteId = societeId,
                OperationId = historiqueOperationMetaDocument.HistoriqueDocument.Id,
                NrDocument = historiqueOperationMetaDocument.HistoriqueDocument.DocumentNr,
                SiteId = siteId,
                TauxRemise = historiqueOperationMetaDocument.HistoriqueDocument.TauxRemise,
                TypeDocument = EnumHelper.GetDataValue<DocumentCst.TypeDocumentEnum>(historiqueOperationMetaDocument.HistoriqueDocument.TypeDocument),
                TypeOperation = EnumHelper.GetDataValue<TypeHistoriqueOperationEnum>(historiqueOperationMetaDocument.TypeOperation)
            };
        }

        /// <summary>
        /// Méthode pour créer un ControleIntegriteHistoriqueOperationDocDetail à partir d'historique de docdetail.
        /// </summary>
        /// <param name="historiqueOperationMetaDocDetail">Operation historique docdetail.</param>
        /// <param name="societeId">ID de la societe.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteHistoriqueOperationDocDetail</returns>
        public static ControleIntegriteHistoriqueOperationDocDetail CreerControleIntegriteHistoriqueOperationDocDetailDepuisHistoriqueOperationMetaDocDetail(HistoriqueOperationMetaDocDetail historiqueOperationMetaDocDetail, Guid societeId, Guid siteId)
        {
            // A null DocDetailId is stored as Guid.Empty, so the control record never carries a
            // null detail id. All three amounts are normalized, while PrixUnitaire and
            // QuantiteUnitaire are copied unchanged.
            return new ControleIntegriteHistoriqueOperationDocDetail()
            {
                CodeArticle = historiqueOperationMetaDocDetail.HistoriqueDocDetail.CodeArticle,
                CodeUtilisateur = historiqueOperationMetaDocDetail.CodeUtilisateur,
                DocDetailId = historiqueOperationMetaDocDetail.HistoriqueDocDetail.DocDetailId ?? Guid.Empty,
                DtOperation = DateTimeHelper.RetraiterDatePourSQL(historiqueOperationMetaDocDetail.DateHeure),
                LibelleArticle = historiqueOperationMetaDocDetail.HistoriqueDocDetail.LibelleArticle,
                MontantHT = MathHelper.RetirerZerosInutilesDecimal(historiqueOperationMetaDocDetail.HistoriqueDocDetail.MontantHT),
                NrLigne = historiqueOperationMetaDocDetail.HistoriqueDocDetail.NrLigne,
                OperationId = historiqueOperationMetaDocDetail.HistoriqueDocDetail.Id,
                PrixUnitaire = historiqueOperationMetaDocDetail.HistoriqueDocDetail.PrixUnitaire,
                QuantiteUnitaire = historiqueOperationMetaDocDetail.HistoriqueDocDetail.QuantiteUnitaire,
                SiteId = siteId,
                TypeOperation = EnumHelper.GetDataValue<TypeHistoriqueOperationEnum>(historiqueOperationMetaDocDetail.TypeOperation),
                EntrepriseFacturanteId = societeId,
                MontantTVA = MathHelper.RetirerZerosInutilesDecimal(historiqueOperationMetaDocDetail.HistoriqueDocDetail.MontantTVA),
                MontantTTC = MathHelper.RetirerZerosInutilesDecimal(historiqueOperationMetaDocDetail.HistoriqueDocDetail.MontantTTC)
            };
        }

        /// <summary>
        /// Méthode pour créer un ControleIntegriteHistoriqueOperationSurPropriete à partir d'historique de sur propriete.
        /// </summary>
        /// <param name="changementPropriete">Operation historique sur propriete.</param>
        /// <param name="societeId">ID de la societe.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteHistoriqueOperationSurPropriete</returns>
        public static ControleIntegriteHistoriqueOperationSurPropriete CreerControleIntegriteHistoriqueOperationSurProprieteDepuisHistoriqueOperationSurPropriete<T>(HistoriqueOperationSurPropriete<T> changementPropriete, Guid societeId, Guid siteId)
        {
            // T is the enum type of the tracked property. EnumHelper.GetDataValue<T> converts the
            // property into the value stored in Propriete, which lets one record type serve both
            // the document and the detail-line property histories.
            return new ControleIntegriteHistoriqueOperationSurPropriete()
            {
                CodeUtilisateur = changementPropriete.CodeUtilisateur,
                DtOperation = DateTimeHelper.RetraiterDatePourSQL(changementPropriete.DateHeure),
                EntrepriseFacturanteId = societeId,
                HistoriqueEtatId = changementPropriete.EtatId,
                OperationId = changementPropriete.Id,
                Propriete = EnumHelper.GetDataValue<T>(changementPropriete.Propriete),
                SiteId = siteId,
                TypeOperation = EnumHelper.GetDataValue<TypeHistoriqueOperationEnum>(changementPropriete.TypeOperation),
                Valeur = changementPropriete.Valeur
            };
        }

        /// <summary>
        /// Méthode pour créer un ControleIntegriteTPVRemboursement à partir de remboursement.
        /// </summary>
        /// <param name="entiteATransformer">Remboursement.</param>
        /// <param name="siteId">ID du site.</param>
        /// <returns>ControleIntegriteTPVRemboursement</returns>
        public static ControleIntegriteTPVRemboursement CreerControleIntegriteTPVRemboursementDepuisRemboursement(Remboursement entiteATransformer, Guid siteId)
        {
            // The refund's own Id becomes RemboursementId, which is the salt source at fingerprint
            // and check time. SiteId comes from the parameter and is the grouping key in
            // ControlerIntegriteTPVRemboursement.
            return new ControleIntegriteTPVRemboursement()
            {
                CollaborateurTiersId = entiteATransformer.CollaborateurTiersId,
                DocumentId = entiteATransformer.DocumentId,
                Dt = DateTimeHelper.RetraiterDatePourSQL(entiteATransformer.Date),
                Libelle = entiteATransformer.Libelle,
                ModeReglement = entiteATransformer.ModeReglement,
                Mt = MathHelper.RetirerZerosInutilesDecimal(entiteATransformer.Montant),
                RemboursementId = entiteATransformer.Id,
                SiteId = siteId,
                EntrepriseFacturanteId = entiteATransformer.SocieteId,
                TPVCaisseId = entiteATransformer.CaisseId,
                TPVJourneeCaisseId = entiteATransformer.JourneeCaisseId
            };
        }

        /// <summary>
        /// Méthode pour clompléter les ControleIntegriteReglement pour l'intégrité des TPV avec les montants TTC sécurisés dans l'interop.
        /// </summary>
        /// <param name="listeReglements">Liste des règlements TPV en base.</param>
        /// <param name="controleReglementInterop">La liste des contrôle integrite règlements dans l'interop.</param>
        public static void CompleterEntiteControleIntegriteReglement(List<ControleIntegriteReglement> listeReglements, ControleIntegriteReglementInteropCollectionContainer controleReglementInterop)
        {
            // Each base record is looked up in the interop items by ReglementId. The interop side
            // stores the id as a string, so new Guid(...) parses it on every comparison. A null
            // string throws ArgumentNullException and a malformed one throws FormatException.
            foreach (ControleIntegriteReglement controle in listeReglements)
            {
                // The variable starts as null, so a record with no matching interop item is simply
                // left unchanged.
                ControleIntegriteReglementInterop interop = null;

                // Exists followed by Find scans the list twice for the same predicate.
                // object.Equals on the two boxed Guids compares their values.
                if (controleReglementInterop.Items.Exists(x => object.Equals(new Guid(x.ReglementId), controle.ReglementId)))
                {
                    interop = controleReglementInterop.Items.Find(x => object.Equals(new Guid(x.ReglementId), controle.ReglementId));
                }

                // Values are copied only when an interop item exists and its Resultat flag is
                // true. With Resultat false, the base record keeps whatever amount and date it
                // already had.
                if (interop != null && interop.Resultat)
                {
                    // The interop amount is cast to decimal and normalized like other amounts
                    // before it replaces MontantTTC. DtReglement is taken as is.
                    controle.MontantTTC = MathHelper.RetirerZerosInutilesDecimal((decimal)interop.MontantTTC);
                    controle.DtReglement = interop.DtReglement;
                }
            }
        }

        /// <summary>
        /// Méthode pour fusionner les données ControleIntegriteSyncLi log entreprise de la base avec les données ControleIntegriteSyncLi log site de l'interop.
        /// </summary>
        /// <param name="listeControleIntegriteSyncLi">La liste des contrôle integrite synchronisation Li log entreprise.</param>
        /// <param name="listeControleIntegriteSyncLiInterop">La liste des contrôle integrite synchronisation Li log site de l'interop.</param>
        public static void FusionControleIntegriteSyncLiEtControleIntegriteSyncLiInterop(List<ControleIntegriteSyncLi> listeControleIntegriteSyncLi, List<ControleIntegriteSyncLiInterop> listeControleIntegriteSyncLiInterop)
        {
            // This is a nested scan, so its cost grows with the product of the two list sizes. An
            // interop row updates at most one base row because of the break, but two interop rows
            // that match the same base row will both write to it, and the later one wins.
            foreach (ControleIntegriteSyncLiInterop interop in listeControleIntegriteSyncLiInterop)
            {
                foreach (ControleIntegriteSyncLi controleIntegriteSyncLi in listeControleIntegriteSyncLi)
                {
                    // All four keys must agree. DateId and Id are compared as DateTime values, Nr
                    // must be equal, and Site and TypeLigne are compared ordinally ignoring case,
                    // so "abc" and "ABC" match.
                    if (DateTime.Equals(controleIntegriteSyncLi.DateId, interop.Id) &&
                        controleIntegriteSyncLi.Nr == interop.Nr &&
                        string.Equals(controleIntegriteSyncLi.Site, interop.Site, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(controleIntegriteSyncLi.TypeLigne, interop.TypeLigne, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only these four descriptive fields are copied. Chain fields on the base
                        // row, such as NrEnregistrement and Empreinte, are left intact.
                        controleIntegriteSyncLi.Docen = interop.Docen;
                        controleIntegriteSyncLi.Socie = interop.Socie;
                        controleIntegriteSyncLi.TypDoc = interop.TypDoc;
                        controleIntegriteSyncLi.TypeDonnee = interop.TypeDonnee;
                        // The break stops at the first matching base row, so a second base row
                        // with the same keys is never updated by this interop row.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode pour fusionner les données ControleIntegriteSyncEn log entreprise de la base avec les données ControleIntegriteSyncEn log site de l'interop.
        /// </summary>
        /// <param name="listeControleIntegriteSyncEn">La liste des contrôle integrite synchronisation En log entreprise.</param>
        /// <param name="listeControleIntegriteSyncEnInterop">La liste des contrôle integrite synchronisation En log site de l'interop.</param>
        public static void FusionControleIntegriteSyncEnEtControleIntegriteSyncEnInterop(List<ControleIntegriteSyncEn> listeControleIntegriteSyncEn, List<ControleIntegriteSyncEnInterop> listeControleIntegriteSyncEnInterop)
        {
            // Unlike the SyncLi merge, SyncEn rows are matched on the date key alone. A dictionary
            // gives one lookup per base row instead of a nested scan.
            var dictionnaireControleIntegriteSyncEn = new Dictionary<DateTime, ControleIntegriteSyncEnInterop>();
            foreach (ControleIntegriteSyncEnInterop controleIntegriteSyncEnInterop in listeControleIntegriteSyncEnInterop)
            {
                // With duplicate dates among the interop rows, the first occurrence wins and later
                // ones are ignored. An indexer assignment without this check would let the last
                // one win instead.
                if (!dictionnaireControleIntegriteSyncEn.ContainsKey(controleIntegriteSyncEnInterop.Id))
                {
                    dictionnaireControleIntegriteSyncEn[controleIntegriteSyncEnInterop.Id] = controleIntegriteSyncEnInterop;
                }
            }

            // Base rows are matched by DateId. DateTime equality compares the tick count, so two
            // values with the same ticks match even if their Kind differs.
            foreach (ControleIntegriteSyncEn controleIntegriteSyncEn in listeControleIntegriteSyncEn)
            {
                ControleIntegriteSyncEnInterop interop;
                // A base row with no entry for its date keeps its Rmq, TypeLigne and Site
                // unchanged.
                if (dictionnaireControleIntegriteSyncEn.TryGetValue(controleIntegriteSyncEn.DateId, out interop) && interop != null)
                {
                    controleIntegriteSyncEn.Rmq = interop.Rmq;
                    controleIntegriteSyncEn.TypeLigne = interop.TypeLigne;
                    controleIntegriteSyncEn.Site = interop.Site;
                }
            }
        }

        /// <summary>
        /// This formats a record date for error messages. Three cases are chosen below: an unset
        /// date, a date with no time part, and a full timestamp.
        /// </summary>
        private static string ConvertirDateControleIntegriteVersString(DateTime date)
        {
            string sDate;
            // DateTime.MinValue is treated as "no date" and replaced by a localized placeholder
            // text, so the message never shows the minimum calendar value.
            if (date == DateTime.MinValue)
            {
                sDate = ApplicationResources.Instance.GetString("GestionCom.Divers.Erreur.ControleIntegrite.DateVide");
            }
            else if (date.TimeOfDay == new TimeSpan(0, 0, 0))
            {
                // A value whose time part is exactly 00:00:00 prints with the short date pattern
                // "d" only. For example, midnight shows just the date, while 00:00:01 falls
                // through to the full format below.
                sDate = date.ToString("d", CultureInfo.CurrentCulture);
            }
            else
            {
                // Any other value prints date and time with the current culture's general format,
                // so the output depends on the culture of the thread that builds the report.
                sDate = date.ToString(CultureInfo.CurrentCulture);
            }
            return sDate;
        }

        /// <summary>
        /// Méthode pour récupérer la date de début du controle d'Intégrité.
        /// </summary>
        /// <param name="dtMoulinette">La date plus ancienne traitée par la moulinette.</param>
        /// <returns>La date de début de contrôle des données pour l'Intégrité.</returns>
        public static DateTime RecupererDateDebutControleIntegrite(DateTime dtMoulinette)
        {
            // The constant start date is parsed with InvariantCulture, so the result does not
            // depend on the machine's regional settings. A constant that cannot be parsed throws
            // FormatException on every call.
            var dtDebutControleIntegrite = DateTime.Parse(GestionComCst.ControleIntegrite.DateDebutControleIntegrite, CultureInfo.InvariantCulture);

            // An unset dtMoulinette (DateTime.MinValue) is ignored and the constant is kept.
            // Otherwise dtMoulinette replaces the constant when DateHelper.IsGreaterThan reports
            // the constant as the later of the two.
            if (!dtMoulinette.Equals(DateTime.MinValue) &&
                DateHelper.IsGreaterThan(dtDebutControleIntegrite, dtMoulinette))
            {
                dtDebutControleIntegrite = dtMoulinette;
            }

            // Si la date remontée par la moulinette remonte d'autant d'années que le cap fixé en GestionCom, cela fausserait le contrôle d'intégrité.
            // Dans ce cas là, on met une date d'année fixe qui est CurrentDate - nbAnnees. Idéalement, il faudrait plützot mettre CurrentDate - XXX ans + YYY jours.
            if (DateHelper.IsLessThan(dtDebutControleIntegrite, DateTime.Now.AddYears(-6)))
            {
                // The comparison above uses Now minus six years, but the replacement uses Today,
                // so the capped start is at midnight. For example, a start found ten years back is
                // replaced by today's date six years ago at 00:00.
                dtDebutControleIntegrite = DateTime.Today.AddYears(-6);
            }

            return dtDebutControleIntegrite;
        }

        /// <summary>
        /// Méthode pour créer l'entête du rapport contôle d'intégrité.
        /// </summary>
        /// <param name="dtDebut">Date de début.</param>
        /// <param name="dtFin">Date de fin.</param>
        /// <returns>L'entête du rapport.</returns>
        public static string CreerEnteteRapportControleIntegrite(DateTime dtDebut, DateTime dtFin, string societe, string collaborateur, int nbErreursIntegrite)
        {
            // The header is built line by line: checked company, start date, end date and user.
            // Both dates are shown with the short pattern "d", so their time parts are dropped.
            string rapportTraitement = ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.EntrepriseControlee", societe);

            rapportTraitement += Environment.NewLine;
            // Each resource string receives its value as a format argument, and
            // Environment.NewLine separates the lines, so the header's line endings follow the
            // platform.
            rapportTraitement += ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.DateDebut", dtDebut.ToString("d", CultureInfo.CurrentCulture));
            rapportTraitement += Environment.NewLine;
            rapportTraitement += ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.DateFin", dtFin.ToString("d", CultureInfo.CurrentCulture));
            rapportTraitement += Environment.NewLine;
            rapportTraitement += ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.Utilisateur", collaborateur);
            rapportTraitement += Environment.NewLine;

            // Only exactly zero gives the "control OK" line. Any other count, including a negative
            // one, is shown through ControlePasOk with the number, for example 3 errors.
            if (nbErreursIntegrite == 0)
            {
                rapportTraitement += ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ControleOk");
            }
            else
            {
                rapportTraitement += ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ControlePasOk", nbErreursIntegrite);
            }

            rapportTraitement += Environment.NewLine;

            return rapportTraitement;
        }

        /// <summary>
        /// Méthode permettant de créer le rapport du controle d'intégrité.
        /// </summary>
        /// <param name="listeRapportsControleIntegrite">La liste des rapports pour le control d'intégrité créés.</param>
        /// <returns>Le rapport résumant créé lors du controle d'intégrité.</returns>
        public static string CreerRapportControleIntegrite(List<RapportControleIntegrite> listeRapportsControleIntegrite)
        {
            // The list is passed to Requires.NotNull before any text is built. An empty list is
            // accepted and produces an empty string.
            Requires.NotNull(listeRapportsControleIntegrite, "listeRapportsControleIntegrite");
            StringBuilder rapportTraitement = new StringBuilder();

            // Each sub-report produces its type title, an optional blank line, then its messages
            // indented by a tab or a single "no defect" line, and finally a blank separator. Two
            // errors, for instance, give a title line, two tab-indented lines and a blank line.
            foreach (RapportControleIntegrite subRapportIntegrite in listeRapportsControleIntegrite)
            {
                rapportTraitement.Append(EnumHelper.GetResourceString(subRapportIntegrite.TypeControleIntegrite)); rapportTraitement.AppendLine();
                // Only the general ControleIntegrite type gets the extra blank line after its
                // title.
                if (TypeControleIntegriteEnum.ControleIntegrite == subRapportIntegrite.TypeControleIntegrite)
                {
                    rapportTraitement.Append(Environment.NewLine);
                }
                // A null list and an empty list are treated the same way: both lead to the "no
                // defect" line.
                if (subRapportIntegrite.ListeErreurs != null && subRapportIntegrite.ListeErreurs.Any())
                {
                    foreach (string erreur in subRapportIntegrite.ListeErreurs)
                    {
                        // Each message is prefixed with a tab so it appears indented under its
                        // title. AppendLine ends it with Environment.NewLine.
                        rapportTraitement.Append("\t" + erreur); rapportTraitement.AppendLine();
                    }
                }
                else
                {
                    // A report with zero messages shows this localized line instead. A report
                    // whose list holds only informational lines, such as those added by
                    // ControlerNombreEnregistrementsEmpreintes, still takes the branch above.
                    rapportTraitement.Append("\t" + ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.AucunDefaut"));
                    rapportTraitement.AppendLine();
                }
                rapportTraitement.Append(Environment.NewLine);
            }

            return rapportTraitement.ToString();
        }

        /// <summary>
        /// Méthode pour vérifier l'empreinte d'un objet ControleIntegrite.
        /// </summary>
        /// <param name="controleIntegrite">ControleIntegrite à vérifier.</param>
        /// <returns>Vrai si l'empreinte est déclarée valide, False sinon.</returns>
        public static bool ControlerIntegriteElement(ControleIntegrite controleIntegrite)
        {
            // The record is checked against the previous fingerprint it already carries, without
            // walking a chain. The ref copy is updated by the private overload but then discarded,
            // so the caller only gets the boolean.
            string empreintePrecedente = controleIntegrite.EmpreintePrecedente;
            // A local copy is passed by ref, so the private overload's update of the running value
            // does not leak back to the caller.
            return ControlerIntegriteElement(ref empreintePrecedente, controleIntegrite);
        }

        /// <summary>
        /// This is one step of a chain walk. It puts the running previous fingerprint on the
        /// record, verifies it, then moves the running value to this record's stored Empreinte. The
        /// move happens whether or not the record is valid, so one altered record is reported once
        /// and the next record is checked against the altered record's stored fingerprint.
        /// </summary>
        private static bool ControlerIntegriteElement(ref string empreintePrecedente, ControleIntegrite controleIntegrite)
        {
            // The helper verifies the record as a whole, so the predecessor's fingerprint must be
            // written on the record before the check, not after it.
            controleIntegrite.EmpreintePrecedente = empreintePrecedente;

            // The first attempt uses the Point separator, which is the one used by every
            // CalculerEmpreintePour method in this class.
            bool ctrlValide = ControleIntegriteHelper.ControlerIntegriteElement(controleIntegrite, TypeSeparateurDecimalEnum.Point);
            if (!ctrlValide)
            {
                // If the Point attempt fails, the check is retried with Virgule, so a record
                // passes if it matches under either separator. Only failure under both makes the
                // record invalid.
                ctrlValide = ControleIntegriteHelper.ControlerIntegriteElement(controleIntegrite, TypeSeparateurDecimalEnum.Virgule);
            }

            // The stored fingerprint, not a recomputed one, becomes the predecessor for the next
            // record.
            empreintePrecedente = controleIntegrite.Empreinte;

            return ctrlValide;
        }

        /// <summary>
        /// This starts a chain. Both outputs are seeded from the record itself, so the next record
        /// is expected to carry NrEnregistrement + 1 and is checked against this record's
        /// Empreinte. Only record number 1 is actually verified, against the supplied constant
        /// seed.
        /// </summary>
        private static bool ControlerIntegritePremierElement(out int? nrEnregistrement,
            out string empreintePrecedente,
            string empreinteStatique,
            ControleIntegrite controleIntegrite)
        {
            // Both out values are assigned before the early return below, because C# requires it
            // and because the caller's chain state must be seeded in every case.
            nrEnregistrement = controleIntegrite.NrEnregistrement;
            empreintePrecedente = controleIntegrite.Empreinte;

            // NrEnregistrement is nullable. A null compares unequal to 1 and takes the unchecked
            // branch, and it also leaves the caller's nrEnregistrementPrecedent null, so the next
            // record is treated as a first element again.
            if (nrEnregistrement == 1)
            {
                // Si c'est le premier element, alors on utilise l'empreinte statique
                controleIntegrite.EmpreintePrecedente = empreinteStatique;
            }
            else
            {
                // A list starting at any number other than 1, for example 57, is accepted without
                // verification, and the chain continues from record 57's stored fingerprint.
                return true;
            }

            // Record 1 is verified against the static seed put in EmpreintePrecedente just above.
            // It uses the same Point-then-Virgule fallback as the private
            // ControlerIntegriteElement.
            bool ctrlValide = ControleIntegriteHelper.ControlerIntegriteElement(controleIntegrite, TypeSeparateurDecimalEnum.Point);

            if (!ctrlValide)
            {
                ctrlValide = ControleIntegriteHelper.ControlerIntegriteElement(controleIntegrite, TypeSeparateurDecimalEnum.Virgule);
            }

            return ctrlValide;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des documents.
        /// </summary>
        /// <param name="listeControleIntegriteDocument">Liste des contrôles intégrités document.</param>
        /// <returns>La liste des RapportsControleIntegrite pour tous les types de documents.</returns>
        public static List<RapportControleIntegrite> ControlerIntegriteDocuments(List<ControleIntegriteDocument> listeControleIntegriteDocument)
        {
            // Three reports are always returned, in the order Avoir, Facture, Ticket, even for an
            // empty input list; in that case all three have zero errors.
            var returnRapportDocuments = new List<RapportControleIntegrite>();

            // The three reports are shared by every site iteration below, so their counts and
            // messages add up across all sites.
            RapportControleIntegrite rapportControleIntegriteFacture = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.FacturationIntegrite, NombreErreurs = 0 };
            RapportControleIntegrite rapportControleIntegriteTicket = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.TPVIntegrite, NombreErreurs = 0 };
            RapportControleIntegrite rapportControleIntegriteAvoir = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.AvoirIntegrite, NombreErreurs = 0 };

            // This holds the distinct SiteActionId values, read from each document's information
            // record. The query is lazy and is enumerated only by the foreach below, after the
            // dictionary has been filled, so each key it yields is present there.
            var dicoEnregistrementsParSiteEtDate = listeControleIntegriteDocument.Select(x => x.ControleIntegriteDocumentInformation.SiteActionId).Distinct();
            Dictionary<Guid, List<ControleIntegriteDocument>> dicoControleIntegriteDocument = new Dictionary<Guid, List<ControleIntegriteDocument>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des documents ayant ce siteActionId.
            foreach (ControleIntegriteDocument controleIntegriteDocument in listeControleIntegriteDocument)
            {
                // This groups documents by SiteActionId. Each site gets its own list, and its
                // information and VAT chains are checked independently of the other sites.
                if (!dicoControleIntegriteDocument.ContainsKey(controleIntegriteDocument.ControleIntegriteDocumentInformation.SiteActionId))
                {
                    dicoControleIntegriteDocument[controleIntegriteDocument.ControleIntegriteDocumentInformation.SiteActionId] = new List<ControleIntegriteDocument> { controleIntegriteDocument };
                }
                else
                {
                    dicoControleIntegriteDocument[controleIntegriteDocument.ControleIntegriteDocumentInformation.SiteActionId].Add(controleIntegriteDocument);
                }
            }

            // On parcourt les clés du dictionnaire
            foreach (Guid siteAction in dicoEnregistrementsParSiteEtDate)
            {
                // Information records of one site are ordered by NrEnregistrement. OrderBy is
                // stable, so records with equal numbers keep their input order.
                var listeControleIntegriteDocumentInfoParSite = dicoControleIntegriteDocument[siteAction]
                    .Select(x => x.ControleIntegriteDocumentInformation)
                    .OrderBy(x => x.NrEnregistrement);

                List<ControleIntegriteDocumentLigneTVA> listeControleIntegriteDocumentLigneTVAParSite = new List<ControleIntegriteDocumentLigneTVA>();
                // This maps DocumentId to DtDocument so VAT-line errors can show the parent
                // document's date. Dictionary.Add throws ArgumentException if two documents of the
                // same site share a DocumentId.
                Dictionary<Guid, DateTime> dicoDateDesDocuments = new Dictionary<Guid, DateTime>();
                foreach (var controleIntegriteDocument in dicoControleIntegriteDocument[siteAction])
                {
                    // VAT lines from every document of the site are pooled into one list. They
                    // form a single chain per site, numbered independently of the document
                    // information chain.
                    listeControleIntegriteDocumentLigneTVAParSite.AddRange(controleIntegriteDocument.ControleIntegriteDocumentLigneTVA);
                    dicoDateDesDocuments.Add(controleIntegriteDocument.ControleIntegriteDocumentInformation.DocumentId, controleIntegriteDocument.ControleIntegriteDocumentInformation.DtDocument);
                }

                // The pooled VAT lines are sorted by their own NrEnregistrement, which is the
                // order the chain walk below expects.
                listeControleIntegriteDocumentLigneTVAParSite = listeControleIntegriteDocumentLigneTVAParSite.OrderBy(x => x.NrEnregistrement).ToList();

                // The information chain is checked first and the VAT chain second. Both write into
                // the same three reports, so a document's VAT errors appear after all information
                // errors of its site.
                ControlerIntegriteDocumentsInformation(rapportControleIntegriteFacture, rapportControleIntegriteTicket, rapportControleIntegriteAvoir, listeControleIntegriteDocumentInfoParSite);
                ControlerIntegriteDocumentsLigneTVA(rapportControleIntegriteFacture, rapportControleIntegriteTicket, rapportControleIntegriteAvoir, listeControleIntegriteDocumentLigneTVAParSite, dicoDateDesDocuments);
            }

            // This order fixes how CreerRapportControleIntegrite will print the document sections
            // if the caller passes this list on unchanged.
            returnRapportDocuments.Add(rapportControleIntegriteAvoir);
            returnRapportDocuments.Add(rapportControleIntegriteFacture);
            returnRapportDocuments.Add(rapportControleIntegriteTicket);

            return returnRapportDocuments;
        }

        /// <summary>
        /// Méthode permettant de contrôler les enregistrements ControleIntegriteDocument information.
        /// </summary>
        /// <param name="rapportControleIntegriteFacture">Rapport pour le type de contrôle intégrité "document".</param>
        /// <param name="rapportControleIntegriteTicket">Rapport pour le type de contrôle intégrité "TPV".</param>
        /// <param name="rapportControleIntegriteAvoir">Rapport pour le type de contrôle intégrité "avoir".</param>
        /// <param name="listeControleIntegriteDocumentInfoParSite">La liste des controles intégrité document information.</param>
        private static void ControlerIntegriteDocumentsInformation(RapportControleIntegrite rapportControleIntegriteFacture, RapportControleIntegrite rapportControleIntegriteTicket, RapportControleIntegrite rapportControleIntegriteAvoir, IOrderedEnumerable<ControleIntegriteDocumentInformation> listeControleIntegriteDocumentInfoParSite)
        {
            // A null value means no record of this site has been seen yet. The first record goes
            // through ControlerIntegritePremierElement, which seeds both variables.
            int? nrEnregistrementPrecedent = null;
            string empreintePrecedente = string.Empty;

            foreach (ControleIntegriteDocumentInformation controleIntegriteDocumentInformationSite in listeControleIntegriteDocumentInfoParSite)
            {
                bool ctrlValide = true;

                // The stored TypeDocument is converted back to the enum only to route errors to
                // the facture, avoir or ticket report.
                var typeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(controleIntegriteDocumentInformationSite.TypeDocument);

                // Salts are reassigned before verification, overwriting whatever was loaded, so
                // the check uses the same inputs that
                // CalculerEmpreintePourControleIntegriteDocumentInformation used.
                controleIntegriteDocumentInformationSite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentInformation;
                controleIntegriteDocumentInformationSite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocumentInformationSite.NrDocument);

                // Only the first record of the site reaches this branch. If its number is not 1 it
                // is accepted unchecked, as described on ControlerIntegritePremierElement.
                if (!nrEnregistrementPrecedent.HasValue)
                {
                    ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteDocumentInformation, controleIntegriteDocumentInformationSite);
                }
                else
                {
                    // The expected number is moved forward before the comparison. For example,
                    // previous 4 gives expected 5: a record numbered 5 is hash-checked, while one
                    // numbered 7 produces a chaining error.
                    nrEnregistrementPrecedent++;

                    // On a match, the record is verified against the running previous fingerprint,
                    // and the helper moves that fingerprint forward.
                    if (nrEnregistrementPrecedent == controleIntegriteDocumentInformationSite.NrEnregistrement)
                    {
                        ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteDocumentInformationSite);
                    }
                    else
                    {
                        // Erreur le nr de l'enregistrement ne suit pas le précédent. Erreur dans le chaînage.
                        AjouterErreurChainageDocument(rapportControleIntegriteFacture,
                            rapportControleIntegriteTicket,
                            rapportControleIntegriteAvoir,
                            nrEnregistrementPrecedent,
                            typeDocument,
                            controleIntegriteDocumentInformationSite.NrEnregistrement);

                        // A gap produces two messages in the routed report: the chaining message
                        // with the numbers, then a follow-up naming the document and its date.
                        AjouterErreurSuiteChainageDocument(rapportControleIntegriteFacture,
                            rapportControleIntegriteTicket,
                            rapportControleIntegriteAvoir,
                            typeDocument,
                            controleIntegriteDocumentInformationSite.NrEnregistrement,
                            controleIntegriteDocumentInformationSite.DtDocument,
                            controleIntegriteDocumentInformationSite.NrDocument);

                        // The chain restarts at the record after the gap, using its own number and
                        // stored fingerprint. That record itself is not hash-checked, so
                        // ctrlValide stays true for it.
                        nrEnregistrementPrecedent = controleIntegriteDocumentInformationSite.NrEnregistrement;
                        empreintePrecedente = controleIntegriteDocumentInformationSite.Empreinte;
                    }
                }

                // Every record passes through here. An error is added only when ctrlValide is
                // false, so chain-break and unchecked first records add nothing at this step.
                GererErreurIntegriteDocument(rapportControleIntegriteFacture, rapportControleIntegriteTicket, rapportControleIntegriteAvoir, controleIntegriteDocumentInformationSite.NrDocument, controleIntegriteDocumentInformationSite.DtDocument, typeDocument, ctrlValide);
            }
        }

        /// <summary>
        /// Méthode permettant de contrôler les enregistrements ControleIntegriteDocument ligne TVA.
        /// </summary>
        /// <param name="rapportControleIntegriteFacture">Rapport pour le type de contrôle intégrité "document".</param>
        /// <param name="rapportControleIntegriteTicket">Rapport pour le type de contrôle intégrité "TPV".</param>
        /// <param name="rapportControleIntegriteAvoir">Rapport pour le type de contrôle intégrité "avoir".</param>
        /// <param name="listeControleIntegriteDocumentLigneTVAParSite">La liste des controles intégrité document ligne TVA.</param>
        private static void ControlerIntegriteDocumentsLigneTVA(RapportControleIntegrite rapportControleIntegriteFacture,
            RapportControleIntegrite rapportControleIntegriteTicket,
            RapportControleIntegrite rapportControleIntegriteAvoir,
            List<ControleIntegriteDocumentLigneTVA> listeControleIntegriteDocumentLigneTVAParSite,
            Dictionary<Guid, DateTime> dicoDateDesDocuments)
        {
            // The VAT chain has its own state, separate from the information chain, and is reset
            // for each site.
            int? nrEnregistrementPrecedent = null;
            string empreintePrecedente = string.Empty;

            foreach (ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVASite in listeControleIntegriteDocumentLigneTVAParSite)
            {
                bool ctrlValide = true;

                // The VAT line's own TypeDocument decides which report receives its errors.
                var typeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(controleIntegriteDocumentLigneTVASite.TypeDocument);

                controleIntegriteDocumentLigneTVASite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentLigneTVA;
                controleIntegriteDocumentLigneTVASite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocumentLigneTVASite.NrDocument);

                // When StringHelperGc.IsNullOrEmptyWithTrim reports the fingerprint missing, the
                // line goes to the empty-fingerprint branch. It then leaves the chain state
                // untouched and keeps ctrlValide true, so it yields exactly one message.
                if (!StringHelperGc.IsNullOrEmptyWithTrim(controleIntegriteDocumentLigneTVASite.Empreinte))
                {
                    if (!nrEnregistrementPrecedent.HasValue)
                    {
                        // The first VAT line with a fingerprint starts the chain against the VAT
                        // seed constant.
                        ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteDocumentLigneTVA, controleIntegriteDocumentLigneTVASite);
                    }
                    else
                    {
                        nrEnregistrementPrecedent++;

                        // The same expected-number rule applies as for information records. Any
                        // difference, even backwards such as 3 after 5, counts as a gap.
                        if (nrEnregistrementPrecedent == controleIntegriteDocumentLigneTVASite.NrEnregistrement)
                        {
                            ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteDocumentLigneTVASite);
                        }
                        else
                        {
                            // Ajout des messages d'erreurs dans les bons rapports
                            AjouterErreurChainageDocument(rapportControleIntegriteFacture,
                                rapportControleIntegriteTicket,
                                rapportControleIntegriteAvoir,
                                nrEnregistrementPrecedent,
                                typeDocument,
                                controleIntegriteDocumentLigneTVASite.NrEnregistrement,
                                ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVA") + " ");

                            // The follow-up message for a VAT gap uses the line's DtSysteme as the
                            // date and names the VAT rate through the LigneTVATaux resource.
                            AjouterErreurSuiteChainageDocument(rapportControleIntegriteFacture,
                                rapportControleIntegriteTicket,
                                rapportControleIntegriteAvoir,
                                typeDocument,
                                controleIntegriteDocumentLigneTVASite.NrEnregistrement,
                                controleIntegriteDocumentLigneTVASite.DtSysteme,
                                controleIntegriteDocumentLigneTVASite.NrDocument,
                                ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVATaux", controleIntegriteDocumentLigneTVASite.TauxTVA) + " ");

                            // Remise à jour des données pour traiter les prochains Enregistrements
                            nrEnregistrementPrecedent = controleIntegriteDocumentLigneTVASite.NrEnregistrement;
                            // The chain resumes from this line's stored fingerprint, and this line
                            // itself is not hash-checked.
                            empreintePrecedente = controleIntegriteDocumentLigneTVASite.Empreinte;
                        }
                    }
                }
                else
                {
                    // Empty-fingerprint messages are routed by document type. Because
                    // DocumentFacture shares its label with default, any type not listed lands in
                    // the facture report.
                    switch (typeDocument)
                    {
                        case DocumentCst.TypeDocumentEnum.DocumentFacture:
                        // Every empty-fingerprint message carries the line's DtSysteme and the VAT
                        // rate text, and adds one to the count.
                        default:
                            rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(controleIntegriteDocumentLigneTVASite.NrDocument, controleIntegriteDocumentLigneTVASite.DtSysteme,
                                ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVATaux", controleIntegriteDocumentLigneTVASite.TauxTVA) + " "));
                            rapportControleIntegriteFacture.NombreErreurs++;
                            break;
                        case DocumentCst.TypeDocumentEnum.DocumentAvoir:
                            rapportControleIntegriteAvoir.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(controleIntegriteDocumentLigneTVASite.NrDocument, controleIntegriteDocumentLigneTVASite.DtSysteme,
                                ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVATaux", controleIntegriteDocumentLigneTVASite.TauxTVA) + " "));
                            rapportControleIntegriteAvoir.NombreErreurs++;
                            break;
                        case DocumentCst.TypeDocumentEnum.TicketCaisse:
                            rapportControleIntegriteTicket.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(controleIntegriteDocumentLigneTVASite.NrDocument, controleIntegriteDocumentLigneTVASite.DtSysteme,
                                ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVATaux", controleIntegriteDocumentLigneTVASite.TauxTVA) + " "));
                            rapportControleIntegriteTicket.NombreErreurs++;
                            break;
                    }
                }

                // The date shown for a failed VAT line defaults to the line's DtSysteme.
                DateTime dateDocument = controleIntegriteDocumentLigneTVASite.DtSysteme;
                DateTime keyValue;
                // If the parent document was loaded for this site, its DtDocument is used instead,
                // so the message shows the document's own date.
                if (dicoDateDesDocuments.TryGetValue(controleIntegriteDocumentLigneTVASite.DocumentId, out keyValue))
                {
                    dateDocument = keyValue;
                }

                // An error is reported only when the hash check failed. The concept text names the
                // VAT rate so the line can be told apart from the document's other VAT lines.
                GererErreurIntegriteDocument(rapportControleIntegriteFacture, rapportControleIntegriteTicket, rapportControleIntegriteAvoir, controleIntegriteDocumentLigneTVASite.NrDocument, dateDocument, typeDocument, ctrlValide, ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.LigneTVATaux", controleIntegriteDocumentLigneTVASite.TauxTVA) + " ");
            }
        }

        /// <summary>
        /// Méthode permettant de gérer l'ajout d'une erreur en fonction de son type de document.
        /// </summary>
        /// <param name="rapportControleIntegriteFacture">Rapport Facture</param>
        /// <param name="rapportControleIntegriteTicket">Rapport Ticket</param>
        /// <param name="rapportControleIntegriteAvoir">Rapport Avoir</param>
        /// <param name="nrDocument">Numéro de document.</param>
        /// <param name="dtSysteme">Date du document.</param>
        /// <param name="typeDocument">Type de document.</param>
        /// <param name="estIntegre">Est intègre ?</param>
        /// <param name="conceptConcerne">ConceptConcerne : LigneTVA</param>
        private static void GererErreurIntegriteDocument(RapportControleIntegrite rapportControleIntegriteFacture, RapportControleIntegrite rapportControleIntegriteTicket, RapportControleIntegrite rapportControleIntegriteAvoir, string nrDocument, DateTime dtSysteme, DocumentCst.TypeDocumentEnum typeDocument, bool estIntegre, string conceptConcerne = "")
        {
            // Nothing is added for a valid record. Otherwise exactly one message is added and the
            // matching counter is incremented once.
            if (!estIntegre)
            {
                switch (typeDocument)
                {
                    // DocumentFacture shares its case with default, so unknown document types are
                    // counted as invoice errors.
                    case DocumentCst.TypeDocumentEnum.DocumentFacture:
                    default:
                        rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurIntegrite(nrDocument, dtSysteme, conceptConcerne));
                        rapportControleIntegriteFacture.NombreErreurs++;
                        break;
                    case DocumentCst.TypeDocumentEnum.DocumentAvoir:
                        rapportControleIntegriteAvoir.ListeErreurs.Add(AjouterErreurIntegrite(nrDocument, dtSysteme, conceptConcerne));
                        rapportControleIntegriteAvoir.NombreErreurs++;
                        break;
                    case DocumentCst.TypeDocumentEnum.TicketCaisse:
                        rapportControleIntegriteTicket.ListeErreurs.Add(AjouterErreurIntegrite(nrDocument, dtSysteme, conceptConcerne));
                        rapportControleIntegriteTicket.NombreErreurs++;
                        break;
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter un message dans le rapport s'il y a un problème de chainage.
        /// </summary>
        /// <param name="rapportControleIntegriteFacture">Rapport Facture</param>
        /// <param name="rapportControleIntegriteTicket">Rapport Ticket</param>
        /// <param name="rapportControleIntegriteAvoir">Rapport Avoir</param>
        /// <param name="nrEnregistrementPrecedent">Numéro d'enregistrement précédent.</param>
        /// <param name="nrEnregistrement">Numéro d'enregistrement courant.</param>
        /// <param name="conceptConcerne">Sur quoi porte le concept. Information additionnelle qui peut être passée. Voir la méthode en question.</param>
        private static void AjouterErreurChainageDocument(RapportControleIntegrite rapportControleIntegriteFacture, RapportControleIntegrite rapportControleIntegriteTicket, RapportControleIntegrite rapportControleIntegriteAvoir, int? nrEnregistrementPrecedent, DocumentCst.TypeDocumentEnum typeDocument, int nrEnregistrement, string conceptConcerne = "")
        {
            // The same routing is used as in GererErreurIntegriteDocument, written with an
            // explicit default branch.
            switch (typeDocument)
            {
                case DocumentCst.TypeDocumentEnum.DocumentFacture:
                    // nrEnregistrementPrecedent.Value throws InvalidOperationException on null.
                    // The callers reach this method only after incrementing a value they already
                    // hold.
                    rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteFacture.NombreErreurs++;
                    break;
                case DocumentCst.TypeDocumentEnum.DocumentAvoir:
                    rapportControleIntegriteAvoir.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteAvoir.NombreErreurs++;
                    break;
                case DocumentCst.TypeDocumentEnum.TicketCaisse:
                    rapportControleIntegriteTicket.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteTicket.NombreErreurs++;
                    break;
                default:
                    rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteFacture.NombreErreurs++;
                    break;
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter un message dans le rapport concernant la suite de chaînage interrompue.
        /// </summary>
        /// <param name="rapportControleIntegriteFacture">Rapport Facture</param>
        /// <param name="rapportControleIntegriteTicket">Rapport Ticket</param>
        /// <param name="rapportControleIntegriteAvoir">Rapport Avoir</param>
        /// <param name="nrEnregistrement">Numéro d'enregistrement.</param>
        /// <param name="conceptConcerne">Sur quoi porte le concept. Information additionnelle qui peut être passée. Voir la méthode en question.</param>
        private static void AjouterErreurSuiteChainageDocument(RapportControleIntegrite rapportControleIntegriteFacture, RapportControleIntegrite rapportControleIntegriteTicket, RapportControleIntegrite rapportControleIntegriteAvoir, DocumentCst.TypeDocumentEnum typeDocument, int nrEnregistrement, DateTime dtSysteme, string nrDocument, string conceptConcerne = "")
        {
            // The routing mirrors the chaining method above. The follow-up message takes the
            // record's own number, from which AjouterErreurIntegriteSuiteChainage subtracts one.
            switch (typeDocument)
            {
                case DocumentCst.TypeDocumentEnum.DocumentFacture:
                    rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(nrDocument, dtSysteme, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteFacture.NombreErreurs++;
                    break;
                case DocumentCst.TypeDocumentEnum.DocumentAvoir:
                    rapportControleIntegriteAvoir.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(nrDocument, dtSysteme, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteAvoir.NombreErreurs++;
                    break;
                case DocumentCst.TypeDocumentEnum.TicketCaisse:
                    rapportControleIntegriteTicket.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(nrDocument, dtSysteme, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteTicket.NombreErreurs++;
                    break;
                default:
                    rapportControleIntegriteFacture.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(nrDocument, dtSysteme, nrEnregistrement, conceptConcerne));
                    rapportControleIntegriteFacture.NombreErreurs++;
                    break;
            }
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des mouvementsEspece.
        /// </summary>
        /// <param name="listeControleIntegriteTPVMvtEspece">Liste des contrôles intégrités TPV mouvements Espece.</param>
        /// <returns>Le RapportControleIntegrite pour les mouvements Espece.</returns>
        public static RapportControleIntegrite ControlerIntegriteTPVMouvementsEspece(List<ControleIntegriteTPVMvtEspece> listeControleIntegriteTPVMvtEspece)
        {
            // One report covers cash movements of all sites, while each site gets its own chain.
            // An empty list returns a report with no errors.
            RapportControleIntegrite rapportControleIntegriteTPVMouvementEspece = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.TPVMouvementEspeceIntegrite, NombreErreurs = 0 };
            // Distinct site ids, enumerated lazily after the dictionary below is filled, so each
            // one is a key there.
            var dicoEnregistrementsParSite = listeControleIntegriteTPVMvtEspece.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteTPVMvtEspece>> dicoControleIntegriteTPVMvtEspece = new Dictionary<Guid, List<ControleIntegriteTPVMvtEspece>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteTPVMvtEspece ayant ce siteActionId.
            foreach (ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece in listeControleIntegriteTPVMvtEspece)
            {
                if (!dicoControleIntegriteTPVMvtEspece.ContainsKey(controleIntegriteTPVMvtEspece.SiteId))
                {
                    dicoControleIntegriteTPVMvtEspece[controleIntegriteTPVMvtEspece.SiteId] = new List<ControleIntegriteTPVMvtEspece> { controleIntegriteTPVMvtEspece };
                }
                else
                {
                    dicoControleIntegriteTPVMvtEspece[controleIntegriteTPVMvtEspece.SiteId].Add(controleIntegriteTPVMvtEspece);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupeMvtsParSite = dicoControleIntegriteTPVMvtEspece[siteAction].OrderBy(x => x.NrEnregistrement);

                #region ContrôlerEmpreintes

                // The chain state is reset for each site, so a site's first movement starts a new
                // chain against the cash-movement seed.
                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteTPVMvtEspece in groupeMvtsParSite)
                {
                    bool ctrlValide = true;

                    // The salts are rebuilt from constants and the record Id, matching
                    // CalculerEmpreintePourControleIntegriteTPVMvtEspece.
                    controleIntegriteTPVMvtEspece.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueTPVMvtEspece;
                    controleIntegriteTPVMvtEspece.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteTPVMvtEspece.Id.ToString());

                    // A null or empty fingerprint goes to the empty-fingerprint message, which
                    // uses DtMvt as its date, and does not advance the chain.
                    if (!controleIntegriteTPVMvtEspece.Empreinte.IsNullOrEmpty())
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            // For the first movement with a fingerprint, only number 1 is checked
                            // against the seed. Any other starting number is accepted as the chain
                            // start.
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteTPVMvtEspece, controleIntegriteTPVMvtEspece);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            // On a gap, two messages are added and the counter goes up by two; for
                            // example, previous 4 with a found 7 gives +2. The chain then restarts
                            // at the found record.
                            if (nrEnregistrementPrecedent == controleIntegriteTPVMvtEspece.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteTPVMvtEspece);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegriteTPVMouvementEspece.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteTPVMvtEspece.NrEnregistrement));
                                // Movements are identified in messages by Libelle, with their
                                // DtSysteme as the date.
                                rapportControleIntegriteTPVMouvementEspece.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteTPVMvtEspece.Libelle, controleIntegriteTPVMvtEspece.DtSysteme, controleIntegriteTPVMvtEspece.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegriteTPVMouvementEspece.NombreErreurs++;
                                // Two increments match the two messages just added, so
                                // NombreErreurs stays equal to the number of error lines for this
                                // report.
                                rapportControleIntegriteTPVMouvementEspece.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteTPVMvtEspece.NrEnregistrement;
                                empreintePrecedente = controleIntegriteTPVMvtEspece.Empreinte;
                            }

                        }

                        // A failed hash check adds one integrity message. A chain-break record
                        // never reaches this branch with false, because it is not hash-checked.
                        if (!ctrlValide)
                        {
                            rapportControleIntegriteTPVMouvementEspece.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteTPVMvtEspece.Libelle, controleIntegriteTPVMvtEspece.DtSysteme));
                            rapportControleIntegriteTPVMouvementEspece.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // Here the date shown is DtMvt, the movement date, not the system date
                        // used in the other messages.
                        rapportControleIntegriteTPVMouvementEspece.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(controleIntegriteTPVMvtEspece.Libelle, controleIntegriteTPVMvtEspece.DtMvt));
                        rapportControleIntegriteTPVMouvementEspece.NombreErreurs++;
                    }
                }

                #endregion
            }

            return rapportControleIntegriteTPVMouvementEspece;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des fusions tiers.
        /// </summary>
        /// <param name="listeControleIntegriteJournalisationFusionClient">Liste des contrôles intégrités fusion client.</param>
        /// <returns>Le RapportControleIntegrite pour les fusions tiers.</returns>
        public static RapportControleIntegrite ControlerIntegriteFusionClient(List<ControleIntegriteJournalisationFusionClient> listeControleIntegriteJournalisationFusionClient)
        {
            // Client merges form one chain for the whole list, with no grouping by site.
            RapportControleIntegrite rapportFusionClient = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.FusionClientIntegrite, NombreErreurs = 0 };

            // Every merge message uses the same localized identifier, so individual merges are
            // told apart only by date.
            string conceptConcerne = ApplicationResources.Instance.GetString("GestionCom.Divers.Erreur.ControleIntegrite.FusionClients");

            int? nrEnregistrementPrecedent = null;
            string empreintePrecedente = string.Empty;

            // Records are ordered by merge date first and number second, so the numbering check
            // follows the date order.
            var tiersTrie = listeControleIntegriteJournalisationFusionClient.OrderBy(x => x.DtFusion).ThenBy(x => x.NrEnregistrement);
            foreach (ControleIntegriteJournalisationFusionClient controleIntegriteJournalisationFusionClient in tiersTrie)
            {
                bool ctrlValide;

                // A null, empty or whitespace-only fingerprint counts as missing. Salts are set
                // only on records that carry a fingerprint.
                if (!string.IsNullOrWhiteSpace(controleIntegriteJournalisationFusionClient.Empreinte))
                {
                    // The salts match
                    // CalculerEmpreintePourControleIntegriteJournalisationFusionClient: a static
                    // constant and the record Id.
                    controleIntegriteJournalisationFusionClient.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueFusionClient;
                    controleIntegriteJournalisationFusionClient.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteJournalisationFusionClient.Id.ToString());

                    ctrlValide = true;


                    // The first record with a fingerprint seeds the chain and is verified only if
                    // its number is 1.
                    if (!nrEnregistrementPrecedent.HasValue)
                    {
                        ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteFusionClient, controleIntegriteJournalisationFusionClient);
                    }
                    else
                    {
                        nrEnregistrementPrecedent++;

                        // On a gap, only the number is realigned to the found record, by the
                        // assignment after this if/else. The running fingerprint keeps the value
                        // it had before the gap.
                        if (nrEnregistrementPrecedent == controleIntegriteJournalisationFusionClient.NrEnregistrement)
                        {
                            ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteJournalisationFusionClient);
                        }
                        else
                        {
                            // Ajout du message d'erreur si ceci existe.
                            rapportFusionClient.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteJournalisationFusionClient.NrEnregistrement));
                            // The follow-up message uses the merge date and the shared merge
                            // label.
                            rapportFusionClient.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(conceptConcerne, controleIntegriteJournalisationFusionClient.DtFusion, controleIntegriteJournalisationFusionClient.NrEnregistrement));

                            // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                            rapportFusionClient.NombreErreurs++;
                            rapportFusionClient.NombreErreurs++;
                        }

                        // Remise à jour du numéro pour traiter les prochains enregistrements
                        nrEnregistrementPrecedent = controleIntegriteJournalisationFusionClient.NrEnregistrement;
                    }

                    // One integrity message is added per failed hash check, in addition to any
                    // chaining messages.
                    if (!ctrlValide)
                    {
                        rapportFusionClient.ListeErreurs.Add(AjouterErreurIntegrite(conceptConcerne, controleIntegriteJournalisationFusionClient.DtFusion));
                        rapportFusionClient.NombreErreurs++;
                    }
                }
                else
                {
                    // Missing fingerprints are reported with the empty-fingerprint wording and the
                    // merge date.
                    rapportFusionClient.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(conceptConcerne, controleIntegriteJournalisationFusionClient.DtFusion));
                    rapportFusionClient.NombreErreurs++;
                }
            }

            return rapportFusionClient;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des rapports de traitements.
        /// </summary>
        /// <param name="listeControleIntegriteRapportDeTraitement">Liste des contrôles intégrités rapports de traitements.</param>
        /// <returns>Le RapportControleIntegrite pour les rapports de traitements.</returns>
        public static RapportControleIntegrite ControlerIntegriterRapportsDeTraitements(List<ControleIntegriteRapportDeTraitement> listeControleIntegriteRapportDeTraitement, Guid societeId)
        {
            // One report covers all sites of the company; each site is checked as a separate
            // chain.
            RapportControleIntegrite rapportTraitement = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.RapportIntegrite, NombreErreurs = 0 };

            // Reports are kept when their SocieteId matches the requested company according to
            // IsEqual, or when IsNullOrEmpty reports it as unset, so reports without a company are
            // checked for every company. The query is lazy and is enumerated twice below.
            var newListeRapports = listeControleIntegriteRapportDeTraitement.Where(x => x.SocieteId.IsEqual(societeId) || x.SocieteId.IsNullOrEmpty());

            // Distinct site ids among the kept reports. The dictionary filled next holds a list
            // for each of them.
            var dicoEnregistrementsParSite = newListeRapports.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteRapportDeTraitement>> dicoControleIntegriteRapportDeTraitement = new Dictionary<Guid, List<ControleIntegriteRapportDeTraitement>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteRapportDeTraitement ayant ce siteActionId.
            foreach (ControleIntegriteRapportDeTraitement controleIntegriteRapportDeTraitement in newListeRapports)
            {
                if (!dicoControleIntegriteRapportDeTraitement.ContainsKey(controleIntegriteRapportDeTraitement.SiteId))
                {
                    dicoControleIntegriteRapportDeTraitement[controleIntegriteRapportDeTraitement.SiteId] = new List<ControleIntegriteRapportDeTraitement> { controleIntegriteRapportDeTraitement };
                }
                else
                {
                    dicoControleIntegriteRapportDeTraitement[controleIntegriteRapportDeTraitement.SiteId].Add(controleIntegriteRapportDeTraitement);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupeControleIntegriteRapportDeTraitementParSite = dicoControleIntegriteRapportDeTraitement[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                // Reports of one site are walked in NrEnregistrement order, with the chain state
                // reset per site.
                foreach (var subRapportDeTraitement in groupeControleIntegriteRapportDeTraitementParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des enregistrements
                    subRapportDeTraitement.SelStatique = CommonCst.ControleIntegrite.SelStatiqueRapportDeTraitement;
                    // The salt comes from the report Id. The null test that follows looks only for
                    // null, so an empty-string fingerprint still enters the chain and is
                    // hash-checked, unlike the TPV checks that test IsNullOrEmpty.
                    subRapportDeTraitement.SelVariable = ControleIntegriteHelper.GenererSelVariable(subRapportDeTraitement.Id.ToString());

                    // Si des champs ont été remplis...
                    if (subRapportDeTraitement.Empreinte != null)
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, CommonCst.ControleIntegrite.EmpreinteRapportDeTraitement, subRapportDeTraitement);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == subRapportDeTraitement.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, subRapportDeTraitement);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportTraitement.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, subRapportDeTraitement.NrEnregistrement));
                                // Processing reports are identified by a fixed localized label and
                                // dated by DtDebut.
                                rapportTraitement.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.RapportDeTraitement"), subRapportDeTraitement.DtDebut, subRapportDeTraitement.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportTraitement.NombreErreurs++;
                                rapportTraitement.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = subRapportDeTraitement.NrEnregistrement;
                                empreintePrecedente = subRapportDeTraitement.Empreinte;
                            }

                        }

                        if (!ctrlValide)
                        {
                            rapportTraitement.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.RapportDeTraitement"), subRapportDeTraitement.DtDebut));
                            rapportTraitement.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint adds one empty-fingerprint message and leaves the
                        // chain state as it was.
                        rapportTraitement.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.RapportDeTraitement"), subRapportDeTraitement.DtDebut));
                        rapportTraitement.NombreErreurs++;
                    }
                }
            }

            return rapportTraitement;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des règlements TPV.
        /// </summary>
        /// <param name="listeControleIntegriteReglements">Liste des contrôles intégrités règlement.</param>
        /// <returns>Le RapportControleIntegrite pour les règlements TPV.</returns>
        public static RapportControleIntegrite ControlerIntegriteReglementsTPV(List<ControleIntegriteReglement> listeControleIntegriteReglements)
        {
            // Payments have no empty-fingerprint branch: every record enters the chain and goes
            // straight to hash verification.
            RapportControleIntegrite rapportReglementTPV = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.ReglementIntegrite, NombreErreurs = 0 };

            // Pour chaque site.
            var dicoEnregistrementsParSite = listeControleIntegriteReglements.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteReglement>> dicoControleIntegriteReglements = new Dictionary<Guid, List<ControleIntegriteReglement>>();

            //On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteReglement ayant ce siteActionId.
            foreach (ControleIntegriteReglement controleRow in listeControleIntegriteReglements)
            {
                if (!dicoControleIntegriteReglements.ContainsKey(controleRow.SiteId))
                {
                    dicoControleIntegriteReglements[controleRow.SiteId] = new List<ControleIntegriteReglement> { controleRow };
                }
                else
                {
                    dicoControleIntegriteReglements[controleRow.SiteId].Add(controleRow);
                }
            }

            foreach (var siteActionId in dicoEnregistrementsParSite)
            {
                //On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupParSite = dicoControleIntegriteReglements[siteActionId].Where(x => x.SiteId.IsEqual(siteActionId)).OrderBy(x => x.NrEnregistrement);

                // The chain state is reset for each site, so payments of different sites never
                // chain into each other.
                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var row in groupParSite)
                {
                    bool ctrlValide = true;

                    row.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueReglement;
                    row.SelVariable = ControleIntegriteHelper.GenererSelVariable(row.ReglementId.ToString());

                    // The first payment of a site seeds the chain against the payment seed
                    // constant.
                    if (!nrEnregistrementPrecedent.HasValue)
                    {
                        ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteReglement, row);
                    }
                    else
                    {
                        nrEnregistrementPrecedent++;

                        if (nrEnregistrementPrecedent == row.NrEnregistrement)
                        {
                            ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, row);
                        }
                        else
                        {
                            // Ajout des messages d'erreurs
                            rapportReglementTPV.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, row.NrEnregistrement));
                            // Payments are identified by the ReglementTTC resource formatted with
                            // the amount, and dated by DtReglement.
                            rapportReglementTPV.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ReglementTTC", row.MontantTTC), row.DtReglement, row.NrEnregistrement));

                            // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                            rapportReglementTPV.NombreErreurs++;
                            rapportReglementTPV.NombreErreurs++;

                            // Remise à jour des données pour traiter les prochains enregistrements
                            nrEnregistrementPrecedent = row.NrEnregistrement;
                            empreintePrecedente = row.Empreinte;
                        }
                    }

                    // A failed check adds one message carrying the same amount and date as above.
                    if (!ctrlValide)
                    {
                        rapportReglementTPV.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ReglementTTC", row.MontantTTC), row.DtReglement));
                        rapportReglementTPV.NombreErreurs++;
                    }
                }
            }

            return rapportReglementTPV;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des documents supprimés.
        /// </summary>
        /// <param name="listeControleIntegriteDocumentSupprimes">Liste des contrôles intégrités document supprimé.</param>
        /// <returns>Le RapportControleIntegrite pour les documents supprimés.</returns>
        public static RapportControleIntegrite ControlerIntegriteDocumentsSupprimes(List<ControleIntegriteDocumentSupprime> listeControleIntegriteDocumentSupprimes)
        {
            // Deleted documents are grouped by ActionSiteId, which
            // CreerControleIntegriteDocumentSupprimeDepuisDocumentSupprimeListe fills from its
            // siteId parameter.
            RapportControleIntegrite rapportControleIntegriteDocumentSupprime = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.DocumentSupprimeIntegrite, NombreErreurs = 0 };

            // Pour chaque site.
            var dicoDocumentsSupprimesParSite = listeControleIntegriteDocumentSupprimes.Select(x => x.ActionSiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteDocumentSupprime>> dicoControleIntegriteDocumentSupprime = new Dictionary<Guid, List<ControleIntegriteDocumentSupprime>>();

            //On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteDocumentSupprme ayant ce siteActionId.
            foreach (ControleIntegriteDocumentSupprime controleRow in listeControleIntegriteDocumentSupprimes)
            {
                if (!dicoControleIntegriteDocumentSupprime.ContainsKey(controleRow.ActionSiteId))
                {
                    dicoControleIntegriteDocumentSupprime[controleRow.ActionSiteId] = new List<ControleIntegriteDocumentSupprime> { controleRow };
                }
                else
                {
                    dicoControleIntegriteDocumentSupprime[controleRow.ActionSiteId].Add(controleRow);
                }
            }

            foreach (var siteAction in dicoDocumentsSupprimesParSite)
            {
                //On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupParSite = dicoControleIntegriteDocumentSupprime[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteDocumentSupprime in groupParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des evt
                    controleIntegriteDocumentSupprime.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentSupprime;
                    // The salt is rebuilt from NrDocument, which is the same input used when the
                    // fingerprint was created.
                    controleIntegriteDocumentSupprime.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocumentSupprime.NrDocument);

                    // Si des champs ont été remplis...
                    if (controleIntegriteDocumentSupprime.Empreinte != null)
                    {
                        // Reached only for a non-null fingerprint. The first record of a site
                        // seeds the chain against the deleted-document seed.
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteDocumentSupprime, controleIntegriteDocumentSupprime);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == controleIntegriteDocumentSupprime.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteDocumentSupprime);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegriteDocumentSupprime.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteDocumentSupprime.NrEnregistrement));
                                // The identifier is TypeDocument concatenated with NrDocument with
                                // no separator; for example "X" and "12" give "X12". The date is
                                // DtSuppression.
                                rapportControleIntegriteDocumentSupprime.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteDocumentSupprime.TypeDocument + controleIntegriteDocumentSupprime.NrDocument, controleIntegriteDocumentSupprime.DtSuppression, controleIntegriteDocumentSupprime.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegriteDocumentSupprime.NombreErreurs++;
                                rapportControleIntegriteDocumentSupprime.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteDocumentSupprime.NrEnregistrement;
                                empreintePrecedente = controleIntegriteDocumentSupprime.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            rapportControleIntegriteDocumentSupprime.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteDocumentSupprime.TypeDocument + controleIntegriteDocumentSupprime.NrDocument, controleIntegriteDocumentSupprime.DtSuppression));
                            rapportControleIntegriteDocumentSupprime.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint is reported with the plain integrity message, not the
                        // empty-fingerprint one, so in the report it reads like a failed hash
                        // check.
                        rapportControleIntegriteDocumentSupprime.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteDocumentSupprime.TypeDocument + controleIntegriteDocumentSupprime.NrDocument, controleIntegriteDocumentSupprime.DtSuppression));
                        rapportControleIntegriteDocumentSupprime.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegriteDocumentSupprime;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité de l'historique des opérations document.
        /// </summary>
        /// <param name="listeControleIntegriteHistoriqueOperationDocument">Liste des contrôles intégrités historiques opérations document.</param>
        /// <returns>Le RapportControleIntegrite pour les historiques des opérations document.</returns>
        public static RapportControleIntegrite ControlerIntegriteHistoriqueOperationDocument(List<ControleIntegriteHistoriqueOperationDocument> listeControleIntegriteHistoriqueOperationDocument)
        {
            // This follows the same per-site chain walk as the other histories, with messages
            // identified by NrDocument and dated by DtOperation.
            RapportControleIntegrite rapportControleIntegrite = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.HistoriqueOperationDocumentIntegrite, NombreErreurs = 0 };

            var dicoEnregistrementsParSite = listeControleIntegriteHistoriqueOperationDocument.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteHistoriqueOperationDocument>> dicoControleIntegriteHistoriqueOperationDocument = new Dictionary<Guid, List<ControleIntegriteHistoriqueOperationDocument>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteHistoriqueOperationDocument ayant ce siteActionId.
            foreach (ControleIntegriteHistoriqueOperationDocument controleIntegriteHistoriqueOperationDocument in listeControleIntegriteHistoriqueOperationDocument)
            {
                if (!dicoControleIntegriteHistoriqueOperationDocument.ContainsKey(controleIntegriteHistoriqueOperationDocument.SiteId))
                {
                    dicoControleIntegriteHistoriqueOperationDocument[controleIntegriteHistoriqueOperationDocument.SiteId] = new List<ControleIntegriteHistoriqueOperationDocument> { controleIntegriteHistoriqueOperationDocument };
                }
                else
                {
                    dicoControleIntegriteHistoriqueOperationDocument[controleIntegriteHistoriqueOperationDocument.SiteId].Add(controleIntegriteHistoriqueOperationDocument);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupHistoriqueOperationDocumentParSite = dicoControleIntegriteHistoriqueOperationDocument[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteHistoriqueOperationDocumentSite in groupHistoriqueOperationDocumentParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des enregistrements
                    controleIntegriteHistoriqueOperationDocumentSite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationDocument;
                    // The salt comes from OperationId, which matches
                    // CalculerEmpreintePourControleIntegriteHistoriqueOperationDocument.
                    controleIntegriteHistoriqueOperationDocumentSite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationDocumentSite.OperationId.ToString());

                    // Si des champs ont été remplis...
                    if (controleIntegriteHistoriqueOperationDocumentSite.Empreinte != null)
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationDocument, controleIntegriteHistoriqueOperationDocumentSite);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == controleIntegriteHistoriqueOperationDocumentSite.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteHistoriqueOperationDocumentSite);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteHistoriqueOperationDocumentSite.NrEnregistrement));
                                // The follow-up for a gap names the document number. The counter
                                // is then raised by two for the two messages.
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteHistoriqueOperationDocumentSite.NrDocument, controleIntegriteHistoriqueOperationDocumentSite.DtOperation, controleIntegriteHistoriqueOperationDocumentSite.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegrite.NombreErreurs++;
                                rapportControleIntegrite.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteHistoriqueOperationDocumentSite.NrEnregistrement;
                                empreintePrecedente = controleIntegriteHistoriqueOperationDocumentSite.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationDocumentSite.NrDocument, controleIntegriteHistoriqueOperationDocumentSite.DtOperation));
                            rapportControleIntegrite.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint uses the integrity message, not the empty-fingerprint
                        // one, and does not touch the chain state.
                        rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationDocumentSite.NrDocument, controleIntegriteHistoriqueOperationDocumentSite.DtOperation));
                        rapportControleIntegrite.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegrite;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité de l'historique des opérations document détail.
        /// </summary>
        /// <param name="listeControleIntegriteHistoriqueOperationDocDetail">Liste des contrôles intégrités historiques opérations document détail.</param>
        /// <returns>Le RapportControleIntegrite pour les historiques des opérations document détail.</returns>
        public static RapportControleIntegrite ControlerIntegriteHistoriqueOperationDocDetail(List<ControleIntegriteHistoriqueOperationDocDetail> listeControleIntegriteHistoriqueOperationDocDetail)
        {
            // Detail-line history is checked per site, with messages identified by LibelleArticle
            // rather than by document number.
            RapportControleIntegrite rapportControleIntegrite = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.HistoriqueOperationDocDetailInntegrite, NombreErreurs = 0 };

            var dicoEnregistrementsParSite = listeControleIntegriteHistoriqueOperationDocDetail.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteHistoriqueOperationDocDetail>> dicoControleIntegriteHistoriqueOperationDocDetail = new Dictionary<Guid, List<ControleIntegriteHistoriqueOperationDocDetail>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteHistoriqueOperationDocDetail ayant ce siteActionId.
            foreach (ControleIntegriteHistoriqueOperationDocDetail controleIntegriteHistoriqueOperationDocDetail in listeControleIntegriteHistoriqueOperationDocDetail)
            {
                if (!dicoControleIntegriteHistoriqueOperationDocDetail.ContainsKey(controleIntegriteHistoriqueOperationDocDetail.SiteId))
                {
                    dicoControleIntegriteHistoriqueOperationDocDetail[controleIntegriteHistoriqueOperationDocDetail.SiteId] = new List<ControleIntegriteHistoriqueOperationDocDetail> { controleIntegriteHistoriqueOperationDocDetail };
                }
                else
                {
                    dicoControleIntegriteHistoriqueOperationDocDetail[controleIntegriteHistoriqueOperationDocDetail.SiteId].Add(controleIntegriteHistoriqueOperationDocDetail);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupHistoriqueOperationDocDetailParSite = dicoControleIntegriteHistoriqueOperationDocDetail[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteHistoriqueOperationDocDetailSite in groupHistoriqueOperationDocDetailParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des enregistrements
                    controleIntegriteHistoriqueOperationDocDetailSite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationDocDetail;
                    // OperationId feeds the salt here too. The detail-line static salt keeps this
                    // chain separate from the document-level history.
                    controleIntegriteHistoriqueOperationDocDetailSite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationDocDetailSite.OperationId.ToString());

                    // Si des champs ont été remplis...
                    if (controleIntegriteHistoriqueOperationDocDetailSite.Empreinte != null)
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationDocDetail, controleIntegriteHistoriqueOperationDocDetailSite);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == controleIntegriteHistoriqueOperationDocDetailSite.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteHistoriqueOperationDocDetailSite);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteHistoriqueOperationDocDetailSite.NrEnregistrement));
                                // The follow-up for a gap shows the article label and the
                                // operation date.
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteHistoriqueOperationDocDetailSite.LibelleArticle, controleIntegriteHistoriqueOperationDocDetailSite.DtOperation, controleIntegriteHistoriqueOperationDocDetailSite.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegrite.NombreErreurs++;
                                rapportControleIntegrite.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteHistoriqueOperationDocDetailSite.NrEnregistrement;
                                empreintePrecedente = controleIntegriteHistoriqueOperationDocDetailSite.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationDocDetailSite.LibelleArticle, controleIntegriteHistoriqueOperationDocDetailSite.DtOperation));
                            rapportControleIntegrite.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint is reported like a failed check, with one message and
                        // one count.
                        rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationDocDetailSite.LibelleArticle, controleIntegriteHistoriqueOperationDocDetailSite.DtOperation));
                        rapportControleIntegrite.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegrite;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité de l'historique des opérations document changement sur propriété.
        /// </summary>
        /// <param name="listeControleIntegriteHistoriqueOperationSurProprieteDocument">Liste des contrôles intégrités historiques opérations sur propriété document.</param>
        /// <returns>Le RapportControleIntegrite pour les historiques des opérations document changement sur propriété.</returns>
        public static RapportControleIntegrite ControlerIntegriteHistoriqueOperationSurProprieteDocument(List<ControleIntegriteHistoriqueOperationSurPropriete> listeControleIntegriteHistoriqueOperationSurProprieteDocument)
        {
            // Property history for documents shares its record type with the detail-line variant.
            // Only the report type, static salt and seed differ, so the two lists must not be
            // mixed when passed in.
            RapportControleIntegrite rapportControleIntegrite = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.HistoriqueOperationDocumentProprieteIntegrite, NombreErreurs = 0 };

            var dicoEnregistrementsParSite = listeControleIntegriteHistoriqueOperationSurProprieteDocument.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteHistoriqueOperationSurPropriete>> dicoControleIntegriteHistoriqueOperationSurProprieteDocument = new Dictionary<Guid, List<ControleIntegriteHistoriqueOperationSurPropriete>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteHistoriqueOperationSurPropriete ayant ce siteActionId.
            foreach (ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete in listeControleIntegriteHistoriqueOperationSurProprieteDocument)
            {
                if (!dicoControleIntegriteHistoriqueOperationSurProprieteDocument.ContainsKey(controleIntegriteHistoriqueOperationSurPropriete.SiteId))
                {
                    dicoControleIntegriteHistoriqueOperationSurProprieteDocument[controleIntegriteHistoriqueOperationSurPropriete.SiteId] = new List<ControleIntegriteHistoriqueOperationSurPropriete> { controleIntegriteHistoriqueOperationSurPropriete };
                }
                else
                {
                    dicoControleIntegriteHistoriqueOperationSurProprieteDocument[controleIntegriteHistoriqueOperationSurPropriete.SiteId].Add(controleIntegriteHistoriqueOperationSurPropriete);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupHistoriqueOperationSurProprieteDocumentParSite = dicoControleIntegriteHistoriqueOperationSurProprieteDocument[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteHistoriqueOperationSurProprieteDocumentSite in groupHistoriqueOperationSurProprieteDocumentParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des enregistrements
                    controleIntegriteHistoriqueOperationSurProprieteDocumentSite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationSurProprieteDocument;
                    // The salt must use the document property constant. A record fingerprinted
                    // with the detail-line method would fail here.
                    controleIntegriteHistoriqueOperationSurProprieteDocumentSite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationSurProprieteDocumentSite.OperationId.ToString());

                    // Si des champs ont été remplis...
                    if (controleIntegriteHistoriqueOperationSurProprieteDocumentSite.Empreinte != null)
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationSurProprieteDocument, controleIntegriteHistoriqueOperationSurProprieteDocumentSite);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == controleIntegriteHistoriqueOperationSurProprieteDocumentSite.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteHistoriqueOperationSurProprieteDocumentSite);

                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteHistoriqueOperationSurProprieteDocumentSite.NrEnregistrement));
                                // Property messages are identified by the Propriete value stored
                                // by the mapping method, dated by DtOperation.
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteHistoriqueOperationSurProprieteDocumentSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocumentSite.DtOperation, controleIntegriteHistoriqueOperationSurProprieteDocumentSite.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegrite.NombreErreurs++;
                                rapportControleIntegrite.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteHistoriqueOperationSurProprieteDocumentSite.NrEnregistrement;
                                empreintePrecedente = controleIntegriteHistoriqueOperationSurProprieteDocumentSite.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationSurProprieteDocumentSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocumentSite.DtOperation));
                            rapportControleIntegrite.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint adds one integrity message, with no chain update.
                        rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationSurProprieteDocumentSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocumentSite.DtOperation));
                        rapportControleIntegrite.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegrite;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité de l'historique des opérations document détail changement sur propriété.
        /// </summary>
        /// <param name="listeControleIntegriteHistoriqueOperationSurProprieteDocDetail">Liste des contrôles intégrités historiques opérations sur propriété document detail.</param>
        /// <returns>Le RapportControleIntegrite pour les historiques des opérations document détail changement sur propriété.</returns>
        public static RapportControleIntegrite ControlerIntegriteHistoriqueOperationSurProprieteDocDetail(List<ControleIntegriteHistoriqueOperationSurPropriete> listeControleIntegriteHistoriqueOperationSurProprieteDocDetail)
        {
            // This is the detail-line twin of the method above, with its own report type, salt and
            // seed.
            RapportControleIntegrite rapportControleIntegrite = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.HistoriqueOperationDocDetailProprieteIntegrite, NombreErreurs = 0 };

            var dicoEnregistrementsParSite = listeControleIntegriteHistoriqueOperationSurProprieteDocDetail.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteHistoriqueOperationSurPropriete>> dicoControleIntegriteHistoriqueOperationSurProprieteDocumentDetail = new Dictionary<Guid, List<ControleIntegriteHistoriqueOperationSurPropriete>>();

            // On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteHistoriqueOperationSurPropriete ayant ce siteActionId.
            foreach (ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete in listeControleIntegriteHistoriqueOperationSurProprieteDocDetail)
            {
                if (!dicoControleIntegriteHistoriqueOperationSurProprieteDocumentDetail.ContainsKey(controleIntegriteHistoriqueOperationSurPropriete.SiteId))
                {
                    dicoControleIntegriteHistoriqueOperationSurProprieteDocumentDetail[controleIntegriteHistoriqueOperationSurPropriete.SiteId] = new List<ControleIntegriteHistoriqueOperationSurPropriete> { controleIntegriteHistoriqueOperationSurPropriete };
                }
                else
                {
                    dicoControleIntegriteHistoriqueOperationSurProprieteDocumentDetail[controleIntegriteHistoriqueOperationSurPropriete.SiteId].Add(controleIntegriteHistoriqueOperationSurPropriete);
                }
            }

            foreach (Guid siteAction in dicoEnregistrementsParSite)
            {
                // On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupHistoriqueOperationSurProprieteDocDetailParSite = dicoControleIntegriteHistoriqueOperationSurProprieteDocumentDetail[siteAction].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var controleIntegriteHistoriqueOperationSurProprieteDocDetailSite in groupHistoriqueOperationSurProprieteDocDetailParSite)
                {
                    bool ctrlValide = true;

                    // Contrôle sur les informations importantes des enregistrements
                    controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueHistoriqueOperationSurProprieteDocDetail;
                    // The salt uses the detail-line property constant together with OperationId.
                    controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.OperationId.ToString());

                    // Si des champs ont été remplis...
                    if (controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.Empreinte != null)
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationSurProprieteDocDetail, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite);

                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.NrEnregistrement));
                                // The gap messages name the property and add two to the count,
                                // matching the two lines.
                                rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.DtOperation, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegrite.NombreErreurs++;
                                rapportControleIntegrite.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.NrEnregistrement;
                                empreintePrecedente = controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.DtOperation));
                            rapportControleIntegrite.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // A null fingerprint is reported with the plain integrity message.
                        rapportControleIntegrite.ListeErreurs.Add(AjouterErreurIntegrite(controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.Propriete, controleIntegriteHistoriqueOperationSurProprieteDocDetailSite.DtOperation));
                        rapportControleIntegrite.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegrite;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des enregistrements idSyncLi.
        /// </summary>
        /// <param name="listeControleIntegriteSyncLi">Liste des contrôles intégrités des enregistrements idSyncLi.</param>
        /// <returns>Le RapportControleIntegrite pour les enregistrements idSyncLi.</returns>
        public static RapportControleIntegrite ControlerIntegriteSyncLi(List<ControleIntegriteSyncLi> listeControleIntegriteSyncLi)
        {
            // SyncLi rows form one chain for the whole list, with no grouping by site.
            RapportControleIntegrite rapportControleIntegriteSyncLi = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.SyncLiIntegrite, NombreErreurs = 0 };

            int? nrEnregistrementPrecedent = null;
            string empreintePrecedente = string.Empty;

            // Rows are sorted by number only. OrderBy is stable, so duplicates keep their input
            // order.
            var syncLiTriee = listeControleIntegriteSyncLi.OrderBy(x => x.NrEnregistrement);
            foreach (var controleIntegriteSyncLi in syncLiTriee)
            {
                if (!controleIntegriteSyncLi.Empreinte.IsNullOrEmpty())
                {
                    controleIntegriteSyncLi.SelStatique = CommonCst.ControleIntegrite.SelStatiqueSyncLi;
                    // The salt is the DateId formatted with InvariantCulture, so the same row
                    // yields the same salt text whatever the machine culture.
                    controleIntegriteSyncLi.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteSyncLi.DateId.ToString(CultureInfo.InvariantCulture));

                    bool evenementValide = true;

                    if (!nrEnregistrementPrecedent.HasValue)
                    {
                        evenementValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, CommonCst.ControleIntegrite.EmpreinteSyncLi, controleIntegriteSyncLi);
                    }
                    else
                    {
                        // On a gap, only the number is realigned to the found row, by the
                        // assignment after this if/else. The running fingerprint keeps its value
                        // from before the gap.
                        nrEnregistrementPrecedent++;

                        if (nrEnregistrementPrecedent == controleIntegriteSyncLi.NrEnregistrement)
                        {
                            evenementValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteSyncLi);
                        }
                        else
                        {
                            // Ajout des messages d'erreurs
                            rapportControleIntegriteSyncLi.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteSyncLi.NrEnregistrement));
                            // Rows are identified by the SynchronisationNr resource formatted with
                            // Nr, and dated by DateId.
                            rapportControleIntegriteSyncLi.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.SynchronisationNr", controleIntegriteSyncLi.Nr), controleIntegriteSyncLi.DateId, controleIntegriteSyncLi.NrEnregistrement));

                            // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                            rapportControleIntegriteSyncLi.NombreErreurs++;
                            rapportControleIntegriteSyncLi.NombreErreurs++;
                        }

                        // Remise à jour du numéro pour traiter les prochains enregistrements
                        nrEnregistrementPrecedent = controleIntegriteSyncLi.NrEnregistrement;
                    }

                    if (!evenementValide)
                    {
                        rapportControleIntegriteSyncLi.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.SynchronisationNr", controleIntegriteSyncLi.Nr), controleIntegriteSyncLi.DateId));
                        rapportControleIntegriteSyncLi.NombreErreurs++;
                    }
                }
                else
                {
                    // An empty fingerprint is reported with the integrity message, not the
                    // empty-fingerprint one.
                    rapportControleIntegriteSyncLi.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.SynchronisationNr", controleIntegriteSyncLi.Nr), controleIntegriteSyncLi.DateId));
                    rapportControleIntegriteSyncLi.NombreErreurs++;
                }
            }

            return rapportControleIntegriteSyncLi;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des enregistrements idSyncEn.
        /// </summary>
        /// <param name="listeControleIntegriteSyncEn">Liste des contrôles intégrités des enregistrements idSyncEn.</param>
        /// <returns>Le RapportControleIntegrite pour les enregistrements idSyncEn.</returns>
        public static RapportControleIntegrite ControlerIntegriteSyncEn(List<ControleIntegriteSyncEn> listeControleIntegriteSyncEn)
        {
            // SyncEn rows also form a single chain with no site grouping, built the same way as
            // SyncLi.
            RapportControleIntegrite rapportControleIntegriteSyncEn = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.SyncEnIntegrite, NombreErreurs = 0 };

            int? nrEnregistrementPrecedent = null;
            string empreintePrecedente = string.Empty;

            var syncEnTriee = listeControleIntegriteSyncEn.OrderBy(x => x.NrEnregistrement);
            foreach (var controleIntegriteSyncEn in syncEnTriee)
            {
                if (!controleIntegriteSyncEn.Empreinte.IsNullOrEmpty())
                {
                    controleIntegriteSyncEn.SelStatique = CommonCst.ControleIntegrite.SelStatiqueSyncEn;
                    // The salt is the invariant-culture DateId text, paired with the SyncEn static
                    // salt constant.
                    controleIntegriteSyncEn.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteSyncEn.DateId.ToString(CultureInfo.InvariantCulture));

                    bool evenementValide = true;

                    if (!nrEnregistrementPrecedent.HasValue)
                    {
                        evenementValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, CommonCst.ControleIntegrite.EmpreinteSyncEn, controleIntegriteSyncEn);
                    }
                    else
                    {
                        nrEnregistrementPrecedent++;

                        if (nrEnregistrementPrecedent == controleIntegriteSyncEn.NrEnregistrement)
                        {
                            evenementValide = ControlerIntegriteElement(ref empreintePrecedente, controleIntegriteSyncEn);
                        }
                        else
                        {
                            // Ajout des messages d'erreurs
                            rapportControleIntegriteSyncEn.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, controleIntegriteSyncEn.NrEnregistrement));
                            // SyncEn messages use a fixed Synchronisation label without a row
                            // number, so rows are told apart only by date.
                            rapportControleIntegriteSyncEn.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.Synchronisation"), controleIntegriteSyncEn.DateId, controleIntegriteSyncEn.NrEnregistrement));

                            // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                            rapportControleIntegriteSyncEn.NombreErreurs++;
                            rapportControleIntegriteSyncEn.NombreErreurs++;
                        }

                        // Remise à jour du numéro pour traiter les prochains enregistrements
                        nrEnregistrementPrecedent = controleIntegriteSyncEn.NrEnregistrement;
                    }

                    if (!evenementValide)
                    {
                        rapportControleIntegriteSyncEn.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.Synchronisation"), controleIntegriteSyncEn.DateId));
                        rapportControleIntegriteSyncEn.NombreErreurs++;
                    }
                }
                else
                {
                    // An empty fingerprint adds one integrity message and one count.
                    rapportControleIntegriteSyncEn.ListeErreurs.Add(AjouterErreurIntegrite(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.Synchronisation"), controleIntegriteSyncEn.DateId));
                    rapportControleIntegriteSyncEn.NombreErreurs++;
                }
            }

            return rapportControleIntegriteSyncEn;
        }

        /// <summary>
        /// Méthode pour contrôler l'intégrité des remboursements TPV.
        /// </summary>
        /// <param name="listeControleIntegriteTPVRemboursement">Liste des contrôles intégrités TPVRemboursements.</param>
        /// <returns>Le RapportControleIntegrite pour les remboursements TPV.</returns>
        public static RapportControleIntegrite ControlerIntegriteTPVRemboursement(List<ControleIntegriteTPVRemboursement> listeControleIntegriteTPVRemboursement)
        {
            // Refunds are checked per site, with missing fingerprints reported separately from
            // failed checks.
            RapportControleIntegrite rapportControleIntegritTPVRemboursement = new RapportControleIntegrite { TypeControleIntegrite = TypeControleIntegriteEnum.RemboursementTPVIntegrite, NombreErreurs = 0 };

            // Pour chaque site.
            var dicoEnregistrementsParSite = listeControleIntegriteTPVRemboursement.Select(x => x.SiteId).Distinct();
            Dictionary<Guid, List<ControleIntegriteTPVRemboursement>> dicoControleIntegriteTPVRemboursements = new Dictionary<Guid, List<ControleIntegriteTPVRemboursement>>();

            //On créé un Dictionary avec comme clé le siteActionId et en valeur une liste des ControleIntegriteTPVRemboursement ayant ce siteActionId.
            foreach (ControleIntegriteTPVRemboursement controleRow in listeControleIntegriteTPVRemboursement)
            {
                if (!dicoControleIntegriteTPVRemboursements.ContainsKey(controleRow.SiteId))
                {
                    dicoControleIntegriteTPVRemboursements[controleRow.SiteId] = new List<ControleIntegriteTPVRemboursement> { controleRow };
                }
                else
                {
                    dicoControleIntegriteTPVRemboursements[controleRow.SiteId].Add(controleRow);
                }
            }

            foreach (var siteActionId in dicoEnregistrementsParSite)
            {
                //On répartit les enregistrements par site, et par ordre de nrEnregistrement.
                var groupParSite = dicoControleIntegriteTPVRemboursements[siteActionId].OrderBy(x => x.NrEnregistrement);

                int? nrEnregistrementPrecedent = null;
                string empreintePrecedente = string.Empty;

                foreach (var row in groupParSite)
                {
                    bool ctrlValide = true;

                    row.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueTPVRemboursement;
                    row.SelVariable = ControleIntegriteHelper.GenererSelVariable(row.RemboursementId.ToString());

                    // A null or empty fingerprint goes to the empty-fingerprint branch and does
                    // not advance the chain.
                    if (!string.IsNullOrEmpty(row.Empreinte))
                    {
                        if (!nrEnregistrementPrecedent.HasValue)
                        {
                            ctrlValide = ControlerIntegritePremierElement(out nrEnregistrementPrecedent, out empreintePrecedente, GestionComCst.ControleIntegrite.EmpreinteTPVRemboursement, row);
                        }
                        else
                        {
                            nrEnregistrementPrecedent++;

                            if (nrEnregistrementPrecedent == row.NrEnregistrement)
                            {
                                ctrlValide = ControlerIntegriteElement(ref empreintePrecedente, row);
                            }
                            else
                            {
                                // Ajout des messages d'erreurs
                                rapportControleIntegritTPVRemboursement.ListeErreurs.Add(AjouterErreurChainage(nrEnregistrementPrecedent.Value, row.NrEnregistrement));
                                // Refunds are identified by Libelle and dated by DtSysteme in the
                                // chaining and integrity messages.
                                rapportControleIntegritTPVRemboursement.ListeErreurs.Add(AjouterErreurIntegriteSuiteChainage(row.Libelle, row.DtSysteme, row.NrEnregistrement));

                                // Mise à jour du ctrl pour ajouter +1 vu que ceux sont deux messages d'erreurs différents.
                                rapportControleIntegritTPVRemboursement.NombreErreurs++;
                                rapportControleIntegritTPVRemboursement.NombreErreurs++;

                                // Remise à jour des données pour traiter les prochains enregistrements
                                nrEnregistrementPrecedent = row.NrEnregistrement;
                                empreintePrecedente = row.Empreinte;
                            }
                        }

                        if (!ctrlValide)
                        {
                            // A failed hash check adds one message with the refund's system date.
                            rapportControleIntegritTPVRemboursement.ListeErreurs.Add(AjouterErreurIntegrite(row.Libelle, row.DtSysteme));
                            rapportControleIntegritTPVRemboursement.NombreErreurs++;
                        }
                    }
                    else
                    {
                        // Here the date shown is Dt, the refund date, unlike the DtSysteme used in
                        // the other refund messages.
                        rapportControleIntegritTPVRemboursement.ListeErreurs.Add(AjouterErreurIntegriteEmpreinteVide(row.Libelle, row.Dt));
                        rapportControleIntegritTPVRemboursement.NombreErreurs++;
                    }
                }
            }

            return rapportControleIntegritTPVRemboursement;
        }

        /// <summary>
        /// Méthode permettant d'ajouter une erreur IntégritéDonnées pour une entité qui a été modifiée.
        /// </summary>
        /// <param name="identifiant">Identifie la personne ou l'entité modifiée.</param>
        /// <param name="dateEnregistrement">Date du Rapport Integrité.</param>
        /// <param name="conceptConcerne">Concept Concerné si l'erreur est remarquée sur un truc en particulier (Ex : LigneTVA + " " ) </param>
        private static string AjouterErreurIntegrite(string identifiant, DateTime dateEnregistrement, string conceptConcerne = "")
        {
            // The date text follows the three cases of ConvertirDateControleIntegriteVersString,
            // so an unset date shows the localized placeholder.
            string date = ConvertirDateControleIntegriteVersString(dateEnregistrement);

            // Format arguments are passed in the order identifier, date, concept. The resource
            // text decides where each one appears.
            return ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.ErreurIntegriteDonnees, identifiant, date, conceptConcerne);
        }

        /// <summary>
        /// Méthode pour créer l'erreur de chainage.
        /// </summary>
        /// <param name="nrDebut">Valeur started.</param>
        /// <param name="nrFin">Numero trouvé.</param>
        /// <param name="conceptConcerne">Concept Concerné si l'erreur est remarquée sur un truc en particulier (Ex : LigneTVA + " " ) </param>
        private static string AjouterErreurChainage(int nrDebut, int nrFin, string conceptConcerne = "")
        {
            // Callers pass the already incremented expected number, so subtracting one gives the
            // last number that chained correctly. For example, previous 4 is incremented to 5, and
            // a found 8 gives arguments 4 and 8.
            return ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.ErreurChainageEnregistrements, nrDebut - 1, nrFin, conceptConcerne);
        }

        /// <summary>
        /// Méthode permettant d'ajouter une erreur de suite chainage pour les enregistrements modifiés.
        /// </summary>
        /// <param name="identifiant">Identifie la personne ou l'entité modifiée.</param>
        /// <param name="dateEnregistrement">Date du Rapport Integrité.</param>
        /// <param name="nrEnregistrementManquant">Nr qui devrait se trouver entre nr Modifié et le précédent. (vrai NrEnregistrementModifié -1)</param>
        /// <param name="conceptConcerne">Concept Concerné si l'erreur est remarquée sur un truc en particulier (Ex : LigneTVA + " " ) </param>
        private static string AjouterErreurIntegriteSuiteChainage(string identifiant, DateTime dateEnregistrement, int nrEnregistrementManquant, string conceptConcerne = "")
        {
            string date = ConvertirDateControleIntegriteVersString(dateEnregistrement);

            // Callers pass the found record's own number, and one is subtracted; a record numbered
            // 8 gives 7. Arguments are identifier, date, concept, number, in that order.
            return ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.ErreurIntegriteSuiteChainage, identifiant, date, conceptConcerne, nrEnregistrementManquant - 1);
        }

        /// <summary>
        /// Méthode permettant d'ajouter une erreur d'empreinte vide pour un enregistrement.
        /// </summary>
        /// <param name="identifiant">Identifie la personne ou l'entité modifiée.</param>
        /// <param name="dateEnregistrement">Date du Rapport Integrité.</param>
        /// <param name="conceptConcerne">Concept Concerné si l'erreur est remarquée sur un truc en particulier (Ex : LigneTVA + " " ) </param>
        private static string AjouterErreurIntegriteEmpreinteVide(string identifiant, DateTime dateEnregistrement, string conceptConcerne = "")
        {
            string date = ConvertirDateControleIntegriteVersString(dateEnregistrement);

            // This takes the same arguments as AjouterErreurIntegrite but uses the
            // empty-fingerprint resource key.
            return ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.ErreurIntegriteEmpreinteVide, identifiant, date, conceptConcerne);
        }

        /// <summary>
        /// Méthode pour créer l'erreur de nombre d'enregistrements incohérent.
        /// </summary>
        /// <param name="conceptConcerne">Type de document concerné.</param>
        private static string AjouterErreurNombreEnregistrements(string conceptConcerne)
        {
            // The message names only the concerned concept; the two counts are added as separate
            // lines by ControlerNombreEnregistrementsEmpreintes.
            return ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.ErreurNombreEmpreintes, conceptConcerne);
        }

        /// <summary>
        /// Méthode pour contrôle que le nombre d'enregistrements est le même pour des empreintes dans la table de sécurité et nombre des enregistrements correspondant.
        /// </summary>
        /// <param name="rapport">Rapport à compléter.</param>
        /// <param name="nbEnregistrementsSecurises">Nb d'enregistrements sécurisés.</param>
        /// <param name="nbEmpreintes">Nb. d'empreintes trouvées.</param>
        /// <param name="conceptConcerne">Sur quoi porte le concept. Information additionnelle qui peut être passée. Voir la méthode en question.</param>
        public static void ControlerNombreEnregistrementsEmpreintes(RapportControleIntegrite rapport, int nbEnregistrementsSecurises, int nbEmpreintes, string conceptConcerne)
        {
            // Only unequal counts add an error and raise NombreErreurs. For example, 10 records
            // and 9 fingerprints add one error, while 10 and 10 add none.
            if (nbEnregistrementsSecurises != nbEmpreintes)
            {
                rapport.ListeErreurs.Add(AjouterErreurNombreEnregistrements(conceptConcerne));
                rapport.NombreErreurs++;
            }
            else
            {
                // When the counts agree, the concept text is added as a plain heading line without
                // counting an error, so ListeErreurs is never empty after this method.
                rapport.ListeErreurs.Add(conceptConcerne);
            }

            // Both count lines are added in either case. Because the list is then non-empty,
            // CreerRapportControleIntegrite prints these lines instead of its "no defect" text for
            // this report.
            rapport.ListeErreurs.Add(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.NombreEnregistrements", nbEnregistrementsSecurises));
            // The trailing NewLine leaves a blank gap after this block once the report is
            // rendered.
            rapport.ListeErreurs.Add(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.NombreEmpreintes", nbEmpreintes) + Environment.NewLine);
        }

        /// <summary>
        /// Méthode pour créer le titre du rapport de traitement
        /// </summary>
        /// <param name="nbErreursIntegrite">Nb. d'erreurs dans les données</param>
        /// <param name="avantPurge">Est ce que le rapport a été généré avant la purge</param>
        /// <param name="apresPurge">Est ce que le rapport a été généré après la purge</param>
        /// <returns>Le titre du rapport</returns>
        public static string DonnerTitreRapportTraitement(int nbErreursIntegrite, bool avantPurge, bool apresPurge)
        {
            // The title starts with the same OK or not-OK wording as the report header: zero gives
            // ControleOk, any other count gives ControlePasOk with the number.
            StringBuilder titreRapportTraitement = new StringBuilder();

            if (nbErreursIntegrite == 0)
            {
                titreRapportTraitement.Append(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ControleOk"));
            }
            else
            {
                titreRapportTraitement.Append(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ControlePasOk", nbErreursIntegrite));
            }

            // avantPurge takes precedence: if both flags are true, only the "before purge" suffix
            // is added. If both are false, the title has no suffix. For example, 2 errors with
            // apresPurge gives the not-OK text, then " - ", then the after-purge text.
            if (avantPurge)
            {
                titreRapportTraitement.Append(" - ");
                titreRapportTraitement.Append(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.AvantPurge"));
            }
            else if (apresPurge)
            {
                titreRapportTraitement.Append(" - ");
                titreRapportTraitement.Append(ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.ApresPurge"));
            }

            // Result is a single line with no trailing newline, unlike the header built by
            // CreerEnteteRapportControleIntegrite.
            return titreRapportTraitement.ToString();
        }
    }
}
