using Lanlavik.Data;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe de gestion de la dématérialisation InterLoire.
    /// </summary>
    public class DematerialisationInterloireManager : DematerialisationFranceLinkManager
    {
        /// <summary>
        /// Retourne le nom du fichier XSD utilisé pour la génération du XML.
        /// </summary>
        internal override string NomFichierXsd
        {
            // The generated document is built against this schema, so the file name must match the
            // schema shipped for this trade body.
            get { return "interloire.xsd"; }
        }

        /// <summary>
        /// Retourne la liste des codes balises pour les entrées suspendus.
        /// </summary>
        /// <returns>La liste des codes balises.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesSuspendus()
        {
            // A new list is returned on each call, so a caller may change it without affecting
            // later calls; the codes cover duty-suspended inputs.
            return new List<CodeBaliseEnum>() {
                CodeBaliseEnum.VNSUSRECATTSTO,
                CodeBaliseEnum.VNSUSRECATTDST,
                CodeBaliseEnum.VNSUSRECATTANC,
                CodeBaliseEnum.VNSUSRECATTHOR,
                CodeBaliseEnum.VNSUSRECATTVIN,
                CodeBaliseEnum.VNSUSRECATTVRQ,
                CodeBaliseEnum.VNSUSRECPARSTO,
                CodeBaliseEnum.VNSUSRECPARDST,
                CodeBaliseEnum.VNSUSRECPARANC,
                CodeBaliseEnum.VNSUSRECPARHOR,
                CodeBaliseEnum.VNSUSRECPARVIN,
                CodeBaliseEnum.VNSUSRECPARVRQ,
                CodeBaliseEnum.VNSUSRECTNS,
                CodeBaliseEnum.VNSUSRECREC,
                CodeBaliseEnum.VNSUSRECPAY,
                CodeBaliseEnum.VNSUSRECAUT
            };
        }

        /// <summary>
        /// Retourne la liste des codes balises pour les sorties suspendues.
        /// </summary>
        /// <returns>La liste des codes balises.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesSuspendus()
        {
            // The codes in this list are the duty-suspended outputs of this declaration; a code
            // left out here is not reported as an output.
            return new List<CodeBaliseEnum>() {
                CodeBaliseEnum.VNSUSEXPACQ,
                CodeBaliseEnum.VNSUSEXPVRK,
                CodeBaliseEnum.VNSUSEXPINI,
                CodeBaliseEnum.VNSUSEXPOBJ,
                CodeBaliseEnum.VNSUSEXPIND,
                CodeBaliseEnum.VNSUSEXPDST,
                CodeBaliseEnum.VNSUSEXPRNS,
                CodeBaliseEnum.VNSUSEXPRAU,
                CodeBaliseEnum.VNSUSEXPVPP,
                CodeBaliseEnum.VNSUSEXPSSR,
                CodeBaliseEnum.VNSUSEXPMPE,
                CodeBaliseEnum.VNSUSEXPPAY,
                CodeBaliseEnum.VNSUSEXPCOP,
                CodeBaliseEnum.VNSUSEXPAUT,
                CodeBaliseEnum.VNSUSEXPVIN,
                CodeBaliseEnum.VNSUSEXPVRQ,
                CodeBaliseEnum.VNSUSEXPANC,
                CodeBaliseEnum.VNSUSEXPHOR,
                CodeBaliseEnum.VNSUSEXPAAP,
                CodeBaliseEnum.VNSUSEXPAPM
            };
        }

        /// <summary>
        /// Retourne la liste des codes balises pour les entrées acquittées.
        /// </summary>
        /// <returns>La liste des codes balises.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesAcquittes()
        {
            // Only two codes cover duty-paid inputs for this trade body; a fresh list is built on
            // each call.
            return new List<CodeBaliseEnum>() {
                CodeBaliseEnum.VNACQRECREC,
                CodeBaliseEnum.VNACQDEPPAY
            };
        }

        /// <summary>
        /// Retourne la liste des codes balises pour les sorties acquittées.
        /// </summary>
        /// <returns>La liste des codes balises.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesAcquittes()
        {
            // Duty-paid outputs are limited to these three codes; a fresh list is built on each
            // call.
            return new List<CodeBaliseEnum>() {
                CodeBaliseEnum.VNACQEXPIND,
                CodeBaliseEnum.VNACQEXPCOP,
                CodeBaliseEnum.VNACQEXPAUT
            };
        }

        /// <summary>
        /// Méthode de traitement de la dématérialisation d'une DRM.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="entrFiscId">L'id de l'entreprise fiscale.</param>
        /// <param name="dtFinDeclaration">dt de fin de la DRM en cours de traitement. Utile pour la dernière édition où on ne stocke plus la date mais cette date est nécessaire pour la
        /// dématérialisation</param>
        /// <param name="iterationsBALAN">La liste des itérations de la balance.</param>
        /// <param name="iterationsCAPSUDemat">La liste des itérations de capsules.</param>
        /// <param name="iterationsNAPUR">La liste des itérations de non apurement.</param>
        /// <param name="iterationsTITREMVT">La liste des itérations des titres de mouvement.</param>
        /// <param name="iterationCONTRAT">La liste des itérations de contrats.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="doitGenererFichier">Indicateur si la génération d'un fichier est nécessaire</param>
        /// <param name="estControleParametres">Indicateur du contexte d'exécution du traitement de dématérialisation (contrôle des paramètres)</param>
        /// <returns>Le résultat d'éxecution</returns>
        public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                        Guid entrFiscId,
                                                                        DateTime dtFinDeclaration,
                                                                        List<DRMBalanceIterationBALAN> iterationsBALAN,
                                                                        List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
                                                                        List<DRMBalanceIterationNAPUR> iterationsNAPUR,
                                                                        List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT,
                                                                        List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
                                                                        RapportErreurDematerialisation rapportErreur,
                                                                        bool doitGenererFichier,
                                                                        bool estControleParametres)
        {
            // The data provider is required because it is used both for the error trace and for
            // file generation, so a null value is rejected before any work is done.
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // The previous error trace file is cleared only when a file is to be written, so a
            // parameter check without a file keeps the earlier trace.
            if (doitGenererFichier)
            {
                fournisseurDonnees.EffacerFichierTraceErreur();
            }

            BusinessResult res = new BusinessResult();

            // Capsule and non-cleared iterations feed the rules, while the movement title and
            // contract lists are not passed on; the decimal counts come from the base manager and
            // set the precision of strength and volumes.
            DematerialisationInterloireRules regleAppliquer = new DematerialisationInterloireRules(fournisseurDonnees: fournisseurDonnees,
                                                                               entrFiscId: entrFiscId,
                                                                               activationDematerialisation: estControleParametres,
                                                                               iterationBALAN: iterationsBALAN,
                                                                               iterationCAPSU: iterationsCAPSUDemat,
                                                                               iterationNAPUR: iterationsNAPUR,
                                                                               rapportErreur: rapportErreur,
                                                                               dateDeclaration: dtFinDeclaration,
                                                                               nbDecimalesTAV: NbDecimalesTav,
                                                                               nbDecimales: NbDecimalesVolumes);
            // The exchange document must be fully built before its errors are read and before it
            // is serialised.
            regleAppliquer.ConstruireDematInterloire();
            // Rule errors are collected before generation so they are not lost if generation
            // fails.
            res.Merge(regleAppliquer.GestionErreurs);
            // The exchange type is given explicitly so the document is serialised as this trade
            // body's exchange type and checked against its schema.
            BusinessResult<byte[]> resR = GenererFichierDematerialise(typeof(Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire.EchangeInterloire),
                                                                      regleAppliquer.EchangeInterloire,
                                                                      doitGenererFichier,
                                                                      fournisseurDonnees);
            ((BusinessResult)resR).Merge(res);

            // The returned result holds both the generation errors and the rule errors merged into
            // it.
            return resR;
        }

        /// <inheritdoc />
        public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
        {
            DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
        }
    }
}
