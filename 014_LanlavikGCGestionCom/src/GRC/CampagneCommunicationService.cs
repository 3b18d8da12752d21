/*
 * Manages communication campaigns as a service. Reads and simple writes go straight to
 * CampagneCommunicationDAL. Saving and deleting each run several steps inside one
 * DataAccessSession. Saving asks the DAL whether the campaign Id exists, then either updates the
 * campaign or, for a new one, loads or creates the shared campaign parameters, applies defaults
 * taken from the campaign, saves them and inserts the campaign. Save and delete can then adjust
 * the email volume counter, which is read from and written back through ProtectionService.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Services;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.BusinessRules;
using Lanlavik.GC.GestionCom.BusinessRules;
using Lanlavik.GC.Common.BusinessRule;
using System.Linq.Expressions;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.GC.GestionCom.GRC.DAL;
using Lanlavik.GC.GestionCom.BusinessRules.GRC;


namespace Lanlavik.GC.GestionCom.GRC
{
	/// <summary>
	/// Service de campagne de communication
	/// </summary>
	public class CampagneCommunicationService : ServiceBase, ICampagneCommunicationService
	{
        #region Public

        /// <summary>
        /// Renvoi la liste des Campagnes de Communications
        /// </summary>
		public BusinessResult<IEnumerable<CampagneCommunication>> ChargerListeCampagneCommunication(FiltreCampagneCommunication filtre)
		{
            // The filter is passed to the DAL unchanged, with no checks or session here.
            return CampagneCommunicationDAL.ChargerListeCampagneCommunication(filtre);
		}

        /// <summary>
        /// Charger les paramétres CampagneCommunication
        /// </summary>
		public BusinessResult<ParamCampagneCommunication> ChargerParamCampagneCommunication()
		{
			return CampagneCommunicationDAL.ChargerParamCampagneCommunication();
		}

        /// <summary>
        /// enregistrer les paramétres de CampagneCommunication
        /// </summary>
        /// <param name="paramCampagne">Paramètres à enregistrer</param>
		public BusinessResult SauverParamCampagneCommunication(ParamCampagneCommunication paramCampagne)
		{
			return CampagneCommunicationDAL.SauverParamCampagneCommunication(paramCampagne);
        }

        /// <summary>
        /// Méthode permettant de sauver une campagne de communication
        /// </summary>
        /// <param name="campagne">Campagne à sauver.</param>
        /// <param name="mettreAJourVolumetries">True si les volumetries doivent être mises à jour, false sinon.</param>
        /// <returns>Un objet BusinessResult contenant les erreurs liées au paramétrage d'une campagne. Ne retourne jamais null.</returns>
        public BusinessResult<bool> SauverCampagneCommunication(CampagneCommunication campagne, bool mettreAJourVolumetries)
        {
            // Each step's BusinessResult is merged into this single result, and the later steps
            // test its IsSuccess to decide whether to go on.
            BusinessResult<bool> résultat = new BusinessResult<bool>();

            // The session receives the result object, and it is completed below only when every
            // merged step succeeded.
            using (DataAccessSession session = new DataAccessSession(résultat))
            {
                bool estUneCréation;
                // The existence check decides between update and creation; if the check itself
                // fails, the method returns before any write.
                BusinessResult<bool> resultVérificationCampagneExiste = CampagneCommunicationDAL.VerifierCampagneCommunicationExiste(campagne.Id);
                résultat.Merge(resultVérificationCampagneExiste);
                if (!résultat.IsSuccess)
                {
                    return résultat;
                }
                estUneCréation = !resultVérificationCampagneExiste.Value;

                // Chargement des paramètres
                if (!estUneCréation)
                {
                    // An existing campaign is only modified here: parameters are not reloaded, and
                    // Value is not set to true on this path.
                    résultat.Merge(CampagneCommunicationDAL.ModifierCampagneCommunication(campagne));
                }
                else
                {
                    // For a new campaign, the shared parameters are loaded first so that defaults
                    // can be derived from this campaign.
                    BusinessResult<ParamCampagneCommunication> resultParamCampagnne = CampagneCommunicationDAL.ChargerParamCampagneCommunication();
                    résultat.Merge(resultParamCampagnne);

                    if (résultat.IsSuccess)
                    {
                        // Stored parameters are saved again only when
                        // MettreAJourValeursParDefautParamCampagne reports a change, and only then
                        // is Value set to true.
                        if (resultParamCampagnne.Value != null)
                        {
                            // Chargement des valeurs par défaut
                            if (CampagneCommunicationRules.MettreAJourValeursParDefautParamCampagne(campagne, resultParamCampagnne.Value))
                            {
                                résultat.Merge(CampagneCommunicationDAL.SauverParamCampagneCommunication(resultParamCampagnne.Value));
                                if (résultat.IsSuccess)
                                {
                                    résultat.Value = true;
                                }
                            }
                        }
                        else
                        {
                            // Si résultat obtenu est null il faut créer les nouveaux paramètres CampagneCommunication
                            resultParamCampagnne.Value = new ParamCampagneCommunication();
                            // With no stored parameters, a fresh object is filled from the
                            // campaign and always saved, whatever the rules method returns.
                            CampagneCommunicationRules.MettreAJourValeursParDefautParamCampagne(campagne, resultParamCampagnne.Value);
                            résultat.Merge(CampagneCommunicationDAL.SauverParamCampagneCommunication(resultParamCampagnne.Value));
                            if (résultat.IsSuccess)
                            {
                                résultat.Value = true;
                            }
                        }

                    }

                    // The campaign row is inserted only after the parameter step succeeded, so a
                    // parameter failure leaves nothing written.
                    if (résultat.IsSuccess)
                    {
                        résultat.Merge(CampagneCommunicationDAL.EnregistrerCampagneCommunication(campagne));
                    }
                }

                // The volume update runs only when the caller asks for it and every earlier step
                // succeeded.
                if (résultat.IsSuccess && mettreAJourVolumetries)
                {
                    // Volumes come back as a dictionary keyed by the CommonCst volumetry names,
                    // with nullable counts.
                    BusinessResult<Dictionary<string, int?>> resultat1 = new ProtectionService().ObtenirVolumetries();
                    résultat.Merge(resultat1);

                    // When the volume read fails or returns no dictionary, the failure is merged
                    // and nothing further happens in this block.
                    if (resultat1.IsSuccess && resultat1.Value != null)
                    {
                        // Si la sauvegarde ou la modification concerne l'étape création.
                        if (campagne.EtapeCreation == EtapeCreationEnum.Creation)
                        {
                            // At the creation step, a missing or negative email count is reset to
                            // this campaign's recipient count instead of being added to.
                            if (resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] == null || resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] < 0)
                            {
                                resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = campagne.NbDestinataires;
                            }
                            else
                            {
                                // Example: a stored count of 100 with 40 recipients gives 140.
                                resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] + campagne.NbDestinataires;
                            }
                            // All three counts are written back; only the email count was changed,
                            // and the SMS and letter counts keep the values that were read.
                            résultat.Merge(new ProtectionService().SauverVolumetriesCampagneCommunication(resultat1.Value[CommonCst.Protection2013.Volumetries.Emails], resultat1.Value[CommonCst.Protection2013.Volumetries.Sms], resultat1.Value[CommonCst.Protection2013.Volumetries.Courriers]));
                        }
                        else if (campagne.EtapeCreation == EtapeCreationEnum.Validation)
                        {
                            // Actualisation des volumétries car la campagne vient d'être envoyée une première fois ou est envoyée à nouveau.
                            if (resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] != null)
                            {
                                // At validation, the previous recipient count is taken off before
                                // the current one is added. Example: stored 140, previous 40,
                                // current 55 gives 155.
                                resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] - campagne.NbDestinatairesPrecedent;
                                resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] + campagne.NbDestinataires;
                            }
                            else
                            {
                                // With no stored email count, the current recipient count becomes
                                // the total.
                                resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = campagne.NbDestinataires;
                            }
                            résultat.Merge(new ProtectionService().SauverVolumetriesCampagneCommunication(resultat1.Value[CommonCst.Protection2013.Volumetries.Emails], resultat1.Value[CommonCst.Protection2013.Volumetries.Sms], resultat1.Value[CommonCst.Protection2013.Volumetries.Courriers]));
                        }
                    }
                }

                // A failure in any step leaves the session uncompleted.
                if (résultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return résultat;
        }


        /// <summary>
        /// Méthode de contrôle l'unicité du nom de campagne
        /// </summary>
        /// <param name="campagneCommunicationAControler">Campagne à controler</param>
        /// <returns>Un objet BusinessResult contenant les erreurs liées à l'unicité de la campagne à controler. Ne retourne jamais null.</returns>
        public BusinessResult ControlerUniciteNomCampagneCommunication(CampagneCommunication campagneCommunicationAControler)
        {

            // This check runs outside any DataAccessSession and writes nothing.
            BusinessResult result = new BusinessResult();

                //Controle de l'existence de la campagne
                BusinessResult<bool> existeNomCampagne = CampagneCommunicationDAL.ExisterNomCampagne(campagneCommunicationAControler);
                result.Merge(existeNomCampagne);

                // The error is added only when the DAL query succeeded and reported an existing
                // name, and it is attached to the NomCampagne property.
                if (result.IsSuccess && existeNomCampagne.Value)
                {
                    result.AddError(() => campagneCommunicationAControler.NomCampagne, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.CampagneCommunication.NomCampagneExisteDeja, campagneCommunicationAControler.NomCampagne);
                }

            return result;
        }

        

        /// <summary>
        /// Méthode permettant de supprimer une campagne de communication
        /// </summary>
        /// <param name="campagneCommunication">Campagne à supprimer.</param>
        /// <param name="mettreAJourVolumetries">True si les volumetries doivent être mises à jour, false sinon.</param>
        /// <returns>Un objet BusinessResult contenant les erreurs liées au paramétrage d'une campagne. Ne retourne jamais null.</returns>
        public BusinessResult SupprimerCampagneCommunication(CampagneCommunication campagneCommunication, bool mettreAJourVolumetries)
        {
            // Delete follows the same single-result pattern as save, inside one session.
            BusinessResult résultat = new BusinessResult();

            using (DataAccessSession session = new DataAccessSession(résultat))
            {
                // The campaign is removed by Id first, so volumes are touched only after a
                // successful delete.
                résultat.Merge(CampagneCommunicationDAL.SupprimerCampagneCommunication(campagneCommunication.Id));

                if (résultat.IsSuccess)
                {
                    if (mettreAJourVolumetries)
                    {
                        BusinessResult<Dictionary<string, int?>> resultat1 = new ProtectionService().ObtenirVolumetries();
                        résultat.Merge(resultat1);

                        if (resultat1.IsSuccess && resultat1.Value != null)
                        {
                            // When the email count is null, nothing is written back.
                            if (resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] != null)
                            {
                                // Only campaigns still at the creation step and created less than
                                // 13 months ago give their recipients back. Example: 155 stored,
                                // 40 recipients, created 2 months ago gives 115.
                                if (campagneCommunication.EtapeCreation == EtapeCreationEnum.Creation)
                                {
                                    if (campagneCommunication.DtCreation.AddMonths(13) > DateTime.Now)
                                    {
                                        resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] = resultat1.Value[CommonCst.Protection2013.Volumetries.Emails] - campagneCommunication.NbDestinataires;
                                    }
                                }
                                // The counts are saved even when no subtraction took place, so the
                                // values that were read are written back as they are.
                                résultat.Merge(new ProtectionService().SauverVolumetriesCampagneCommunication(resultat1.Value[CommonCst.Protection2013.Volumetries.Emails], resultat1.Value[CommonCst.Protection2013.Volumetries.Sms], resultat1.Value[CommonCst.Protection2013.Volumetries.Courriers]));
                            }
                        }
                    }
                }

                if (résultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return résultat;
        }


        /// <summary>
        /// Charger la liste des relations entre une campagne et des tiers
        /// </summary>
        /// <param name="campagneCommunicationId">Identifiant de la campagne</param>
        public BusinessResult<List<RelationCampagneCommunicationTiers>> ChargerListeRelationsCampagneCommunicationTiers(Guid campagneCommunicationId)
        {
            // The campaign identifier is passed to the DAL as is.
            return CampagneCommunicationDAL.ChargerListeRelationsCampagneCommunicationTiers(campagneCommunicationId);
        }

        /// <summary>
        /// Enregistrer  une liste de Relations Campagne Communication tiers 
        /// </summary>
        /// <param name="listeRelationsCampagneCommunicationTiers">Relations à enregistrer</param>
        public BusinessResult EnregistrerListeRelationsCampagneCommunicationTiers(List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            return CampagneCommunicationDAL.EnregistrerListeRelationsCampagneCommunicationTiers(listeRelationsCampagneCommunicationTiers);
        }

        /// <summary>
        /// Forwards the relation list to the DAL update, without its own session.
        /// </summary>
        public BusinessResult ModifierListeRelationsCampagneCommunicationTiers(List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            return CampagneCommunicationDAL.ModifierListeRelationsCampagneCommunicationTiers(listeRelationsCampagneCommunicationTiers);
        }

        /// <summary>
        /// Internal, so it can only be called from within this assembly; relations are removed by
        /// tiers Id through the DAL.
        /// </summary>
        internal static BusinessResult SupprimerRelationsTiers(Guid tiersId)
        {
            return CampagneCommunicationDAL.SupprimerRelationsTiers(tiersId);
        }

        #endregion
	}
}
