using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Properties;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe de manager pour la DRM Téléadministration Beaujolais.
    /// </summary>
    public class DematerialisationBeaujolaisManager : DematerialisationFranceLinkManager
    {
        #region Override

        /// <summary>
        /// Nom du fichier XSD
        /// </summary>
        internal override string NomFichierXsd
        {
            // Schema name used to validate the generated declaration file for this trade body.
            get { return "beaujolais.xsd"; }
        }

        /// <summary>
        /// Donne la liste des codes balise pour les manquants d'entrées acquittés.
        /// Elle doit être overridé dans le type que l'on veut et asservi à un type de DRM (normal/simplifié) quand l'on a plus de mouvements.
        /// </summary>
        /// <returns>Liste de co.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesAcquittes()
        {
            // Tags expected for duty-paid entries; the base class checks for missing entries
            // against this list.
            return new List<CodeBaliseEnum>
                    {
                        CodeBaliseEnum.SB_ENT_TRA,
                        CodeBaliseEnum.SB_ENT_EXP,
                        CodeBaliseEnum.SB_ENT_ALC,
                        CodeBaliseEnum.SB_NON_ALC,                        
                    };
        }

        /// <summary>
        /// Donne la liste des codes balise pour les manquants d'entrées suspendus.
        /// Elle doit être overridé dans le type que l'on veut et asservi à un type de DRM (normal/simplifié) quand l'on a plus de mouvements.
        /// </summary>
        /// <returns>Liste de co.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseEntreesSuspendus()
        {
            // Tags expected for entries under duty suspension, including the total tag SB_ENT_TOT;
            // the base class checks for missing entries against this list.
            return new List<CodeBaliseEnum>
                        {
                            CodeBaliseEnum.SB_ENT_DR_GG,
                            CodeBaliseEnum.SB_ENT_DR_GSA,
                            CodeBaliseEnum.SB_ENT_DR_GVPSA,
                            CodeBaliseEnum.SB_ENT_PR_GG,
                            CodeBaliseEnum.SB_ENT_PR_GSA,
                            CodeBaliseEnum.SB_ENT_PR_GSGVSA,
                            CodeBaliseEnum.SB_ENT_PR_GSGDVYSA,
                            CodeBaliseEnum.SB_ENT_PR_GVPSADVI,
                            CodeBaliseEnum.SB_ENT_PR_GVPSA,
                            CodeBaliseEnum.SB_ENT_PR_IPL,
                            CodeBaliseEnum.SB_ENT_PR_IPA,                                                                                   
                            CodeBaliseEnum.SB_ENT_MEC_DPLU,
                            CodeBaliseEnum.SB_ENT_MEC_DPU,
                            CodeBaliseEnum.SB_ENT_MEC_RIEP,
                            CodeBaliseEnum.SB_ENT_MEC_RIEA,                                                                              
                            CodeBaliseEnum.MB_ENT_P77_PD,
                            CodeBaliseEnum.MB_ENT_P77_PL,
                            CodeBaliseEnum.MB_ENT_P77_PN,
                            CodeBaliseEnum.MB_ENT_P77_PI,
                            CodeBaliseEnum.MB_ENT_P78_PD,
                            CodeBaliseEnum.MB_ENT_P78_PL,
                            CodeBaliseEnum.MB_ENT_P78_PN,
                            CodeBaliseEnum.SB_ENT_DIVER,
                            CodeBaliseEnum.SB_ENT_INV,
                            CodeBaliseEnum.SB_ENT_VAR,
                            CodeBaliseEnum.SB_ENT_TOT,                            
                        };
        }

        /// <summary>
        /// Donne la liste des codes balise pour les manquants de sorties acquittés.
        /// Elle doit être overridé dans le type que l'on veut et asservi à un type de DRM (normal/simplifié) quand l'on a plus de mouvements.
        /// </summary>
        /// <returns>Liste de co.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesAcquittes()
        {
            // Tags expected for duty-paid exits, checked against the declared exit movements.
            return new List<CodeBaliseEnum>
                        {
                            CodeBaliseEnum.SB_SOR_VEN,
                            CodeBaliseEnum.SB_SOR_EXP,
                            CodeBaliseEnum.SB_SOR_RET,
                            CodeBaliseEnum.SB_SOR_ALC,                                
                        };
        }

        /// <summary>
        /// Donne la liste des codes balise pour les manquants de sorties suspendus.
        /// Elle doit être overridé dans le type que l'on veut et asservi à un type de DRM (normal/simplifié) quand l'on a plus de mouvements.
        /// </summary>
        /// <returns>Liste de co.</returns>
        internal override List<CodeBaliseEnum> DonnerListeCodeBaliseSortiesSuspendus()
        {
            // Tags expected for exits under duty suspension, ending with the total tag SB_SOR_TOT;
            // the base class checks for missing entries against this list.
            return new List<CodeBaliseEnum>
                        {                            
                            CodeBaliseEnum.SB_SOR_DR_VSGSA,
                            CodeBaliseEnum.SB_SOR_DR_EXPSGSA,
                            CodeBaliseEnum.SB_SOR_DR_RETSGSA,
                            CodeBaliseEnum.SB_SOR_DR_ALCSGSA,                        
                            CodeBaliseEnum.SB_SOR_PR_VGG,
                            CodeBaliseEnum.SB_SOR_PR_VGSA,
                            CodeBaliseEnum.SB_SOR_PR_VSGVSA,
                            CodeBaliseEnum.SB_SOR_PR_VSGDVYSA,
                            CodeBaliseEnum.SB_SOR_PR_VGVPSADVI,
                            CodeBaliseEnum.SB_SOR_PR_VGVPSA,                        
                            CodeBaliseEnum.SB_SOR_PR_VIPL,
                            CodeBaliseEnum.SB_SOR_PR_VIPA,
                            CodeBaliseEnum.SB_SOR_PR_EXPSGSA,
                            CodeBaliseEnum.SB_SOR_PR_EXPOPL,
                            CodeBaliseEnum.SB_SOR_PR_EXPOPA,
                            CodeBaliseEnum.SB_SOR_PR_RETSGSA,
                            CodeBaliseEnum.SB_SOR_PR_ALCSGSA,                        
                            CodeBaliseEnum.SB_SOR_MEC_DPLU,
                            CodeBaliseEnum.SB_SOR_MEC_DPU,
                            CodeBaliseEnum.SB_SOR_MEC_RIEP,                                                                           
                            CodeBaliseEnum.MB_SOR_P92_PD,
                            CodeBaliseEnum.MB_SOR_P92_PL,
                            CodeBaliseEnum.MB_SOR_P92_PN,
                            CodeBaliseEnum.MB_SOR_P92_PI,                        
                            CodeBaliseEnum.SB_SOR_DIVER,
                            CodeBaliseEnum.SB_SOR_INV,
                            CodeBaliseEnum.SB_SOR_VAR,
                            CodeBaliseEnum.SB_SOR_TOT,
                        };
        }

        /// <summary>Renseigner le libellé Ciel pour les mouvements contrats d'achat. </summary>
        /// <param name="iterationCONTRAT">Itérations CONTRAT.</param>
        public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
        {
            // Labels are looked up in the shared dictionary keyed by accounting movement detail
            // id, which is filled while the declaration is completed.
            DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
        }

        /// <summary>Méthode pour récupérer une DRM en dematerialisé complété.</summary>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        /// <param name="entrFiscId">Id du paramétrage fiscal associé à la DRM.</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration.</param>
        /// <param name="iterationsBALAN">Itérations BALAN.</param>
        /// <param name="iterationsCAPSUDemat">Itérations CAPSU.</param>
        /// <param name="iterationsNAPUR">Itérations NAPUR.</param>
        /// <param name="iterationsTITREMVT">Itérations TITREMVT.</param>
        /// <param name="iterationCONTRAT">Itérations CONTRAT.</param>
        /// <param name="rapportErreur">Dictionnaire des erreurs.</param>
        /// <param name="doitGenererFichier">Doit générer le fichier de la démat, sinon, on verifie qu'il pourra être généré sans vraiment le créer sur le disque.</param>
        /// <param name="estControleParametres">Le contrôle généré vient du contrôle prédémat</param>
        /// <returns>Renvoie un objet de retour contenant les messages d'erreur/d'information à l'utilisateur.</returns>       
        public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId, DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT, RapportErreurDematerialisation rapportErreur, bool doitGenererFichier, bool estControleParametres)
        {
            // A null provider is rejected up front because every later step reads entities through
            // it and the error trace is cleared through it.
            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            // The previous error trace is cleared only when a real file is produced; a check-only
            // run leaves the earlier trace in place.
            if (doitGenererFichier)
            {
                fournisseurDonnees.EffacerFichierTraceErreur();
            }

            BusinessResult<byte[]> resultat = new BusinessResult<byte[]>();

            EchangeBeaujolais echangeBeaujolais = DematerialisationBeaujolaisRules.InitialiserEchangeBeaujolais();

            // Each lookup is merged into the shared result and the method returns at the first
            // failure, so later steps never see a missing fiscal setting, billing company or wine
            // list.
            BusinessResult<EntrFisc> entrFiscResult = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            resultat.Merge(entrFiscResult);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            BusinessResult<EntrepriseFacturante> entrepriseFacturanteResult = fournisseurDonnees.DonnerEntrepriseFacturante(entrFiscResult.Value.SocieteId);
            resultat.Merge(entrepriseFacturanteResult);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // A null billing company is not an error here: the fiscal setting keeps whatever
            // Societe it already had instead of being overwritten with null.
            if (entrepriseFacturanteResult.Value != null)
            {
                entrFiscResult.Value.Societe = entrepriseFacturanteResult.Value;
            }

            BusinessResult<IEnumerable<VinAlc>> vinAlcResult = fournisseurDonnees.DonnerListeVinAlc();
            resultat.Merge(vinAlcResult);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Identification and period errors are merged but do not stop the run, so their
            // messages are reported together with the later balance checks.
            resultat.Merge(DematerialisationFranceLinkRules.RenseignerIdentification(echangeBeaujolais.IdentificationDeclarant, entrFiscResult.Value, estControleParametres));
            resultat.Merge(DematerialisationFranceLinkRules.RenseignerPeriode(echangeBeaujolais.Periode, dtFinDeclaration));

            // StatutDeclarant is taken from the loaded fiscal setting and passed both here and to
            // the post-completion step, so both steps see the same declarant status.
            EchangeBeaujolaisParamDemat parametresDemat = new EchangeBeaujolaisParamDemat
            {
                NbDecimalesTAV = NbDecimalesTav,
                EstControleParametres = estControleParametres,
                DtFinDeclaration = dtFinDeclaration,
                StatutDeclarant = entrFiscResult.Value.StatutDeclarant
            };

            // Completion has to run before TraitementApresCompletion, which works on the exchange
            // object this call has just filled in.
            resultat.Merge(DematerialisationBeaujolaisRules.RenseignerDematBeaujolais(fournisseurDonnees, echangeBeaujolais, iterationsBALAN, iterationsCAPSUDemat, iterationsNAPUR, vinAlcResult.Value.ToList(), rapportErreur, DictionnaireLibelleCielParMvtComptaDetailId, parametresDemat));
            resultat.Merge(DematerialisationBeaujolaisRules.TraitementApresCompletion(iterationsBALAN, echangeBeaujolais, NbDecimalesVolumes, dtFinDeclaration, rapportErreur, fournisseurDonnees, estControleParametres, entrFiscResult.Value.StatutDeclarant));
            // The exchange is serialised as EchangeBeaujolais; when doitGenererFichier is false
            // the file is only checked and not written to disk.
            var fichierDemat = GenererFichierDematerialise(typeof(EchangeBeaujolais), echangeBeaujolais, doitGenererFichier, fournisseurDonnees);
            resultat.Merge(fichierDemat);
            // This single check covers every merged step since the wine list lookup, so one
            // earlier error is enough to return no file content.
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            resultat.Value = fichierDemat.Value;

            // Ciel labels are written on the purchase contracts only after a successful file
            // build, so a failed declaration leaves the contracts unchanged.
            RenseignerLibelleCielSurContratAchat(iterationCONTRAT);

            return resultat;
        }    

        #endregion
    }
}
