using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Dossier;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémentation des méthodes du service de saisie d'une entreprise fecturante.
    /// </summary>
    public class SaisieEntrepriseFacturanteService : Lanlavik.ServiceModel.ServiceBase, ISaisieEntrepriseFacturanteService
    {
        #region Implémentation ISaisieEntrepriseFacturanteService

        /// <summary>
        /// Méthode du service ISaisieEntrepriseFacturanteService.ChargerEntrepriseFacturanteParId().
        /// <see cref="ISaisieEntrepriseFacturanteService.ChargerEntrepriseFacturanteParId()"/>
        /// </summary>
        /// <param name="entrepriseTiersId">Identifiant de l'entreprise facturante à charger.</param>
        /// <param name="chargerParamEDI">Si vrai, indique que les paramètres d'EDI de l'entreprise doivent être chargé.</param>
        /// <param name="paramEDI">Paramètres d'EDI de l'entreprise facturante.</param>
        /// <param name="chargerInfosComptaMat">Si vrai, indique que les informations de ComptaMat de l'entreprise doivent être chargées.</param>
        /// <param name="infosComptaMat">Informations de ComptaMat de l'entreprise facturante.</param>
        /// <returns>
        /// Entreprise facturante chargée.
        /// </returns>
        public BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParId(Guid entrepriseTiersId, bool chargerParamEDI, out ParamEDISociete paramEDI, bool chargerInfosComptaMat, out EntrepriseInfosComptaMat infosComptaMat)
        {
            // The out parameters stay null unless their flag is set and every earlier step
            // succeeded, so callers must check for null even when the result succeeds.
            BusinessResult<EntrepriseFacturante> result = new BusinessResult<EntrepriseFacturante>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieEntrepriseFacturanteService)))
            {
                EntrepriseFacturanteService serviceEntrepriseFacturante = new EntrepriseFacturanteService();
                // Out parameters are assigned before any read so that each early path leaves them
                // defined; both stay null when their load is skipped.
                paramEDI = null;
                infosComptaMat = null;

                // Lit l'entreprise facturante
                result = serviceEntrepriseFacturante.ChargerEntrepriseFacturanteParId(entrepriseTiersId);

                // Lit les paramètres d'EDI de l'entreprise
                if (result.IsSuccess && chargerParamEDI)
                {
                    ParamEDISocieteService serviceParamEDISociete = new ParamEDISocieteService();
                    var parametresEDI = serviceParamEDISociete.ChargerEDISociete(entrepriseTiersId);

                    // The EDI result is merged before its value is taken, so a failed EDI load
                    // fails the whole call while paramEDI may still receive whatever Value holds.
                    result.Merge(parametresEDI);
                    paramEDI = parametresEDI.Value;
                }

                // Lit les informations de ComptaMat de l'entreprise
                if (result.IsSuccess && chargerInfosComptaMat)
                {
                    // The ComptaMat container is created before its loads, so on a failed
                    // warehouse or municipality read the caller gets a partly filled object rather
                    // than null.
                    infosComptaMat = new EntrepriseInfosComptaMat();

                    // Lit les entrepôts fiscaux de l'entreprise
                    BusinessResult resultEntrepotFiscal;
                    List<EntrFisc> listeEntrFisc = new EntrFiscService().ChargerListeEntrFiscPourSociete(entrepriseTiersId, out resultEntrepotFiscal);
                    result.Merge(resultEntrepotFiscal);

                    // Lit les communes de production
                    if (result.IsSuccess)
                    {
                        // Warehouses are added only once their load has succeeded, and
                        // municipalities are read only after that, so a warehouse failure leaves
                        // both lists empty.
                        infosComptaMat.EntrepotsFiscaux.AddRange(listeEntrFisc);

                        var listeCommunesProduction = new CommuneProductionService().ChargerListeCommunesProductionParEntrepriseId(entrepriseTiersId);
                        if (listeCommunesProduction.IsSuccess)
                        {
                            infosComptaMat.CommunesProduction.AddRange(listeCommunesProduction.Value);
                        }

                        result.Merge(listeCommunesProduction);
                    }
                }

                // The unit of work is completed only when every merged step succeeded; otherwise
                // disposing the session leaves it uncompleted.
                if (result.IsSuccess)
                {
                    // On est bon sortir de l'unité de travail
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des entreprises facturantes.
        /// </summary>
        /// <returns>
        /// Liste des entreprises facturantes chargée.
        /// </returns>
        public BusinessResult<List<EntrepriseFacturante>> ChargerListeEntreprisesFacturantes()
        {
            EntrepriseFacturanteService serviceEntrepriseFacturante = new EntrepriseFacturanteService();
            return serviceEntrepriseFacturante.ChargerListeEntreprisesFacturantes();
        }

        /// <summary>
        /// Méthode du service ISaisieEntrepriseFacturanteService.SauverEntrepriseFacturante().
        /// <see cref="ISaisieEntrepriseFacturanteService.SauverEntrepriseFacturante()"/>
        /// </summary>
        /// <param name="entrepriseFacturante">Entreprise facturante à sauvegarder.</param>
        /// <param name="paramNouvelleEntreprise">Paramètres pour la création d'une nouvelle entreprise facturante.</param>
        /// <param name="paramEDI">Paramètres d'EDI à sauvegarder.</param>
        /// <param name="infosComptaMat">Informations de ComptaMat à sauvegarder.</param>
        /// <param name="codePays">Code pays.</param>
        /// <param name="estLogicielViticole">Logiciel viticole.</param>
        /// <param name="contexteJournal">Eventuel contexte de journal.</param>
        /// <returns>
        /// un BusinessResult.
        /// </returns>
        public BusinessResult SauverEntrepriseFacturante(EntrepriseFacturante entrepriseFacturante, ParamNouvelleEntrepriseFacturante paramNouvelleEntreprise, ParamEDISociete paramEDI, EntrepriseInfosComptaMat infosComptaMat, string codePays, bool estLogicielViticole, ContexteJournal contexteJournal)
        {
            // The company is required; the other parameters may be null, and each null one skips
            // its step.
            Requires.NotNull(entrepriseFacturante, "entrepriseFacturante");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieEntrepriseFacturanteService)))
            {
                // Sauvegarde l'entreprise facturante
                result.Merge(EntrepriseFacturanteService.SauverEntrepriseFacturante(entrepriseFacturante));
                // Each step returns early on failure, and the session is then disposed without
                // Complete, so no partial save is kept.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Création du dépôt pour la société facturante
                if (paramNouvelleEntreprise != null)
                {
                    GestionCom.Stock.DepotService service = new GestionCom.Stock.DepotService();
                    // This runs after the company is saved so that entrepriseFacturante.Id is set
                    // before it is used for the depot and the copied settings.
                    result.Merge(service.SauverDepot(GestionCom.Stock.DepotRules.TransformerEntrepriseFacturanteEnDepot(entrepriseFacturante), estLogicielViticole, false, false, true, true));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                    
                    GestionCom.Compta.ParamGenComptaService paramGenServce = new GestionCom.Compta.ParamGenComptaService();
                    var listeParamComptaEnentreprise = paramGenServce.ChargerParamComptaEntreprise();
                    result.Merge(listeParamComptaEnentreprise);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // Copie les paramètres de compta de la nouvelle entreprise depuis le référence
                    result.Merge(SauverListeParamComptaEntreprise(listeParamComptaEnentreprise.Value, paramNouvelleEntreprise.EntrepriseReferenceId, entrepriseFacturante.Id));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // On synchronise l'adresse des entrepôts avec celle du tiers de l'entreprise. En mode ComptaMat, on ne réalise pas cette action, les
                // entrepôts sont enregistrés dans l'ordre ci-dessous :
                // - Enregistrer l'entreprise facturante
                // - Enregistrer ses entrepôts afin d'avoir les ids nécessaires à charger les comptages
                // - Enregistrer les comptages des entrepôts
                if (infosComptaMat == null)
                {
                    result.Merge(Common.Tiers.EntrepriseFacturanteService.SynchroniserAdresseEntrepriseEtEntrepotsFiscaux(entrepriseFacturante));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // Enregistre les paramètres d'EDI de l'entreprise
                if (result.IsSuccess && paramEDI != null)
                {
                    ParamEDISocieteService serviceParamEDISociete = new ParamEDISocieteService();
                    // The EDI settings are tied to the saved company Id here, so a caller's
                    // SocieteId is always overwritten.
                    paramEDI.SocieteId = entrepriseFacturante.Id;
                    var resultParamEDI = serviceParamEDISociete.SauverEDISociete(paramEDI);

                    result.Merge(resultParamEDI);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // Enregistre les informations de ComptaMat de l'entreprise
                if (result.IsSuccess && infosComptaMat != null)
                {
                    // On met à jour l'adresse de l'entrepôt si elle est identique à celle de l'entreprise
                    foreach (EntrFisc entrepot in infosComptaMat.EntrepotsFiscaux)
                    {
                        // Warehouses flagged as sharing the head office address have it copied
                        // just before saving; the country is uppercased with the current culture.
                        if (entrepot.AdrIdemAdrSocie)
                        {
                            CFGIP.General.Tiers.Adresse adresseEntreprise = entrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial;

                            entrepot.AdressePostale.Libelle = adresseEntreprise.LibelleAdresse;
                            entrepot.AdressePostale.CodePostal = adresseEntreprise.CodePostal;
                            entrepot.AdressePostale.Ville = adresseEntreprise.Commune;
                            entrepot.AdressePostale.Pays = adresseEntreprise.Pays.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                            entrepot.AdressePostale.Fax1 = entrepriseFacturante.Dossier.Entreprise.Coordonnees.TelephoneFax;
                            entrepot.AdressePostale.EMail = entrepriseFacturante.Dossier.Entreprise.Coordonnees.Email;
                            entrepot.AdressePostale.Telephone1 = entrepriseFacturante.Dossier.Entreprise.Coordonnees.TelephoneFixe;
                        }
                    }

                    // Enregistre les entrepôts fiscaux de l'entreprise
                    BusinessResult resultEnregistrementEntrepotsFiscaux;
                    // Warehouses are saved before the production municipalities, which run only if
                    // the warehouses succeeded, because the counts need the warehouse ids.
                    new EntrFiscService().SauverListeEntrFisc(entrepriseFacturante.Id, infosComptaMat.EntrepotsFiscaux, infosComptaMat.CommunesProduction, codePays, contexteJournal, out resultEnregistrementEntrepotsFiscaux);
                    result.Merge(resultEnregistrementEntrepotsFiscaux);

                    // Enregistre les communes de production de l'entreprise
                    if (result.IsSuccess)
                    {
                        BusinessResult resultEnregistrementCommuneProd = new CommuneProductionService().SauverCommunesProduction(entrepriseFacturante.Id, infosComptaMat.CommunesProduction, codePays);
                        result.Merge(resultEnregistrementCommuneProd);
                    }

                }

                if (result.IsSuccess)
                {
                    // On est bon sortir de l'unité de travail
                    session.Complete();
                }
            }

            return result;
        }

        #endregion // Implémentation ISaisieEntrepriseFacturanteService
        
        #region Fonctions internes

        /// <summary>
        /// Méthode permettant de sauvegarder une liste de paramètres de Compta généraux pour une nouvelle entreprise
        /// </summary>
        /// <param name="listeParamComptaEntreprise">Liste de paramètres de compta générale pour une entreprise</param>
        /// <param name="paramNouvelleEntrepriseReferenceId">Id de l'entreprise reférence</param>
        /// <param name="entrepriseFacturanteId">Id de la nouvelle entreprise</param>
        /// <returns>Le résultat de la sauvegarde</returns>
        internal static BusinessResult SauverListeParamComptaEntreprise(List<GestionCom.Compta.ParamComptaEntreprise> listeParamComptaEntreprise, Guid paramNouvelleEntrepriseReferenceId, Guid entrepriseFacturanteId)
        {
            // Only entries whose company is the reference are copied to the new Id; an empty list
            // or no match gives a success with nothing saved.
            BusinessResult result = new BusinessResult();

            foreach (GestionCom.Compta.ParamComptaEntreprise paramComptaEntreprise in listeParamComptaEntreprise)
            {
                if (GuidHelper.IsEqual(paramComptaEntreprise.EntrepriseFacturanteId, paramNouvelleEntrepriseReferenceId))
                {
                    result.Merge(GestionCom.Compta.ParamGenComptaService.SauverParamComptaPourNouvelleEntreprise(paramComptaEntreprise, entrepriseFacturanteId));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
