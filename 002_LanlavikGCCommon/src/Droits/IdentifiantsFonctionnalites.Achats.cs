/*
 * Holds the purchase-side feature identifiers as public static readonly strings in
 * IdentifiantsFonctionnalites.Achats, in three regions: purchase documents, purchase payments and
 * suppliers. Most entries form families in which an entity's parent code is followed by operation
 * codes built from a shared prefix and a short suffix, as with ACHFACT and ACHFACTCRE. Because the
 * fields are static readonly rather than const, callers read the values from this assembly at run
 * time. For the same reason the fields cannot be used as switch case labels or attribute
 * arguments.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Achats"
        /// <summary>
        /// A nested static class, reached as IdentifiantsFonctionnalites.Achats. Its only state is
        /// these fields, each set from its own literal when the type initializes, and none of them
        /// refers to another.
        /// </summary>
        public static class Achats
        {
            #region "Ongle Document Achat"
            /// <summary>
            /// Within the document region, this is the one value that does not start with ACH.
            /// </summary>
            public static readonly string GroupeDocumentAchat = "AGROUPDOC";
            /// <summary>
            /// Parent of the FactureAchat family. The FactureAchat operation codes, and the
            /// Achat... entries further down, are ACHFACT plus a suffix; for example ACHFACT plus
            /// CRE gives ACHFACTCRE.
            /// </summary>
            public static readonly string FactureAchat = "ACHFACT";
            public static readonly string FactureAchatCreation = "ACHFACTCRE";
            public static readonly string FactureAchatModification = "ACHFACTMOD";
            public static readonly string FactureAchatSuppression = "ACHFACTSUP";
            public static readonly string FactureAchatConsultation = "ACHFACTCON";
            public static readonly string FactureAchatEdition = "ACHFACTEDI";
            /// <summary>
            /// The AvoirAchat operation codes do not extend ACHAVOI. They use the shorter ACHAV, so
            /// creation is ACHAV plus CRE, and consultation takes CONS where the invoice family
            /// uses CON.
            /// </summary>
            public static readonly string AvoirAchat = "ACHAVOI";
            public static readonly string AvoirAchatCreation = "ACHAVCRE";
            public static readonly string AvoirAchatConsultation = "ACHAVCONS";
            public static readonly string AvoirAchatModification = "ACHAVMOD";
            public static readonly string AvoirAchatSuppression = "ACHAVSUP";
            public static readonly string AchatAvoirComptabilisation = "ACHAVCOM"; //"COMPTABILISER"
            public static readonly string AchatAvoirDuplication = "ACHAVDUP"; //"DUPLIQUER"
            public static readonly string AchatAvoirRemiseALaLigne = "ACHAVREML"; //"RAL"
            public static readonly string AchatAvoirRemiseEnSynthese = "ACHAVREMS"; //" REM SYNTHESE"
            public static readonly string AchatAvoirModifierPrixDeVente = "ACHAVMODP"; //"MODIF PRIX VENT"
            public static readonly string AchatAvoirMasquerLesChamps = "ACHAVMQ"; //"MASQ"
            public static readonly string AchatAvoirValorisation = "ACHAVVAL";
            /// <summary>
            /// These Achat... entries have no Facture in their names, yet they carry ACHFACT
            /// values. They therefore belong with the invoice family, not with the AchatAvoir...
            /// entries above.
            /// </summary>
            public static readonly string AchatComptabilisation = "ACHFACTCOM"; //"COMPTABILISER"
            public static readonly string AchatRegler = "ACHFACTREG";
            public static readonly string AchatDuplication = "ACHFACTDUP"; //"DUPLIQUER"
            public static readonly string AchatRemiseALaLigne = "ACHFACTREL"; //"RAL"
            public static readonly string AchatRemiseEnSynthese = "ACHFACTRES"; //" REM SYNTHESE"
            public static readonly string AchatModifierPrixDeVente = "ACHFACTMPX"; //"MODIF PRIX VENT"
            public static readonly string AchatMasquerLesChamps = "ACHFACTMCH"; //"MASQ"
            public static readonly string AchatValorisation = "ACHFACTVAL";
            /// <summary>
            /// TravauxAchat is ACHTRAV, but the entries under it use ACHTRV, without the A, and the
            /// document edition code shortens further to ACHTR. None of them starts with the parent
            /// value.
            /// </summary>
            public static readonly string TravauxAchat = "ACHTRAV";
            public static readonly string TravauxAchatComptabilisation = "ACHTRVCOM";
            public static readonly string TravauxAchatRegler = "ACHTRVREG";
            public static readonly string TravauxAchatTranfert = "ACHTRVTRA";
            public static readonly string TravauxAchatTranfertPartiel = "ACHTRVTRP";
            public static readonly string TravauxAchatMailingEtiquette = "ACHTRVMAI";
            public static readonly string TravauxAchatDocumentEdition = "ACHTREDI";
            public static readonly string TravauxAchatTableau = "ACHTRVTAB";
            public static readonly string TravauxAchatTableauEdition = "ACHTRVTED";
            public static readonly string TravauxAchatTableauExport = "ACHTRVTEX";
            /// <summary>
            /// Parent of the LivraisonAchat family. Each following LivraisonAchat entry is ACHLIVR
            /// plus a suffix; for example ACHLIVR plus TRA gives ACHLIVRTRA.
            /// </summary>
            public static readonly string LivraisonAchat = "ACHLIVR";
            public static readonly string LivraisonAchatCreation = "ACHLIVRCRE";
            public static readonly string LivraisonAchatModification = "ACHLIVRMOD";
            public static readonly string LivraisonAchatSuppression = "ACHLIVRSUP";
            public static readonly string LivraisonAchatConsultation = "ACHLIVRCON";
            public static readonly string LivraisonAchatEdition = "ACHLIVREDI";
            public static readonly string LivraisonAchatTransfert = "ACHLIVRTRA";
            public static readonly string LivraisonAchatTransfertPartiel = "ACHLIVRREG";
            public static readonly string LivraisonAchatDuplication = "ACHLIVRDUP"; //"DUPLIQUER"
            public static readonly string LivraisonAchatRemiseALaLigne = "ACHLIVRREL"; //"RAL"
            public static readonly string LivraisonAchatRemiseEnSynthese = "ACHLIVRRES"; //" REM SYNTHESE
            public static readonly string LivraisonAchatModificationPrixDeVente = "ACHLIVRMPX"; //"MODIF PRIX VENT"
            public static readonly string LivraisonAchatMasquerLesChamps = "ACHLIVRMCH"; //"MASQ"
            public static readonly string LivraisonAchatValorisation = "ACHLIVRVAL";
            /// <summary>
            /// Parent of the CommandesAchat family. Its operation codes use the same suffixes, in
            /// the same order, as the LivraisonAchat family, so ACHLIVRDUP and ACHCMDDUP differ
            /// only in ACHLIVR against ACHCMD.
            /// </summary>
            public static readonly string CommandesAchat = "ACHCMD";
            public static readonly string CommandesAchatCreation = "ACHCMDCRE";
            public static readonly string CommandesAchatModification = "ACHCMDMOD";
            public static readonly string CommandesAchatSuppresion = "ACHCMDSUP";
            public static readonly string CommandesAchatConsultation = "ACHCMDCON";
            public static readonly string CommandesAchatEdition = "ACHCMDEDI";
            public static readonly string CommandesAchatTransfert = "ACHCMDTRA";
            public static readonly string CommandesAchatTransfertPartiel = "ACHCMDREG";
            public static readonly string CommandesAchatDuplication = "ACHCMDDUP"; //"DUPLIQUER"
            public static readonly string CommandesAchatRemiseALaLigne = "ACHCMDREL"; //"RAL"
            public static readonly string CommandesAchatRemiseEnSynthese = "ACHCMDRES"; //" REM SYNTHESE
            public static readonly string CommandesAchatModificationPrixDeVente = "ACHCMDMPX"; //"MODIF PRIX VENT"
            public static readonly string CommandesAchatMasquerLesChamps = "ACHCMDMCH"; //"MASQ"
            public static readonly string CommandesAchatValorisation = "ACHCMDVAL";
            #endregion

            #region "Ongle Reglement Achat"
            /// <summary>
            /// Group code for purchase payments. Every payment value here starts with ACHRGLT
            /// except the edition entry ACHRGLEDI and the AvancesAchat codes. ReglementAchat itself
            /// is ACHRGLT plus REG, a different string from this group value.
            /// </summary>
            public static readonly string GroupeReglementAchat = "ACHRGLT";
            public static readonly string ReglementAchat = "ACHRGLTREG";
            public static readonly string ReglementAchatCreation = "ACHRGLTCRE";
            public static readonly string ReglementAchatModification = "ACHRGLTMOD";
            public static readonly string ReglementAchatSuppression = "ACHRGLTSUP";
            public static readonly string ReglementAchatConsultation = "ACHRGLTCON";
            public static readonly string ReglementAchatComptabilisation = "ACHRGLTCOM"; //"COMPTABILISER"
            public static readonly string TravauxReglementAchat = "ACHRGLTTRA";
            public static readonly string TravauxReglementAchatComptabilisation = "ACHRGLTTRC";
            public static readonly string TravauxReglementAchatEdition = "ACHRGLEDI";
            /// <summary>
            /// AvanceAchat keeps the ACHRGLT prefix, while its affectation, remboursement and
            /// suppression codes use AVANACH. The sales advances in General use AVAN alone, for
            /// example AVANAFFEC against AVANACHAFF here.
            /// </summary>
            public static readonly string AvanceAchat = "ACHRGLTAVA";
            public static readonly string AvancesAchatAffectation = "AVANACHAFF";
            public static readonly string AvancesAchatRemboursement = "AVANACHREM";
            public static readonly string AvancesAchatSuppression = "AVANACHSUP";
            #endregion

            #region "Ongle Fournisseur"
            /// <summary>
            /// GroupeFournisseur ACHFOURN and Fournisseur ACHFOUR differ only by the final N. The
            /// Fournisseur operation codes extend the shorter value, for example ACHFOUR plus CRE.
            /// </summary>
            public static readonly string GroupeFournisseur = "ACHFOURN";
            public static readonly string Fournisseur = "ACHFOUR";
            public static readonly string FournisseurCreation = "ACHFOURCRE";
            public static readonly string FournisseurModification = "ACHFOURMOD";
            public static readonly string FournisseurSuppression = "ACHFOURSUP";
            public static readonly string FournisseurConsultation = "ACHFOURCON";
            /// <summary>
            /// FournisseurContact values start with ACFOU, without the H, and its operation codes
            /// add two letters after ACFOUCON. General keeps a separate TFOURCONT family for
            /// supplier contacts under its tiers settings.
            /// </summary>
            public static readonly string FournisseurContact = "ACFOUCONT";
            public static readonly string FournisseurContactCreation = "ACFOUCONCR";
            public static readonly string FournisseurContactModification = "ACFOUCONMO";
            public static readonly string FournisseurContactSuppression = "ACFOUCONSU";
            /// <summary>
            /// HistoriqueFournisseur ACHFHIST is extended by two-letter codes for its
            /// comptabilisation, regler, dupliquer and masquer entries. The three edition entries
            /// are spelled Historiqe in their names and use ACHFHIS, without the T.
            /// </summary>
            public static readonly string HistoriqueFournisseur = "ACHFHIST";
            public static readonly string HistoriqueFournisseurComptabilisation = "ACHFHISTCO"; //"COMPTABILISER"
            public static readonly string HistoriqueFournisseurRegler = "ACHFHISTRE"; //"REGLER"
            public static readonly string HistoriqueFournisseurDupliquer = "ACHFHISTDU"; //"DUPLIQUER"
            public static readonly string HistoriqueFournisseurMasquerLaValorisation = "ACHFHISTMS"; //"MASQUER VALO"
            public static readonly string HistoriqeFournisseurEdition = "ACHFHISEDI";
            public static readonly string HistoriqeFournisseurEditionHistorique = "ACHFHISHIS";
            public static readonly string HistoriqeFournisseurEditionJustificatifSolde = "ACHFHISJUS";
            public static readonly string TravauxFournisseur = "ACHFTRV";
            public static readonly string TravauxFournisseurMailingEtiquette = "ACHFTRMAI";
            public static readonly string TravauxFournisseurMajGroupee = "ACHFTRMAJ";
            public static readonly string TravauxFournisseurAjouterRelation = "ACHFTRREL";
            public static readonly string TravauxFournisseurImprimerVers = "ACHFTRIMP";
            public static readonly string TravauxFournisseurTableau = "ACHFTRTAB";
            public static readonly string TravauxFournisseurTableauEdition = "ACHFTREDI";
            public static readonly string TravauxFournisseurTableauExport = "ACHFTREXP";
            public static readonly string AgendaFournisseur = "ACHFAGEN";
            public static readonly string AgendaFournisseurPlanifierRdv = "ACHFAGPL";
            public static readonly string AgendaFournisseurTacheRdv = "ACHFRDV";
            /// <summary>
            /// The creation, suppression and consultation codes for this entry are in the Campemail
            /// class. They share its ACHMAIL prefix, for example ACHMAILCREA.
            /// </summary>
            public static readonly string FournisseurCampagneCommunication = "ACHMAILGEN";
            #endregion
        }
        #endregion
    }
}
