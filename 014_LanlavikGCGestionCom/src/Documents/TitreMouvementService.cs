namespace Lanlavik.GC.GestionCom.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Gamma;
    using Lanlavik.GC.GestionCom.Documents.DAL;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.ServiceModel;

    using Commun = Lanlavik.GC.Gamma.Commun;

    /// <summary>
    /// Représente les services métiers liés aux titres de mouvements.
    /// </summary>
    public class TitreMouvementService : ServiceBase, ITitreMouvementService
    {
        /// <summary>
        /// Charge le titre de mouvement suivant son id.
        /// </summary>
        /// <param name="titreMouvementId">L'id du titre de mouvement à charger.</param>
        /// <param name="gestionErreurs">La gestion des erreurs remontées par les traitements métiers.</param>
        /// <returns>Le titre de mouvement chargé.</returns>
        public TitreMouvement ChargerTitreMouvementSuivantId(Guid titreMouvementId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            BusinessResult<TitreMouvement> businessResultChargerTitreMouvement = TitreMouvementDAL.ChargerTitreMouvementSuivantId(titreMouvementId);
            // A failed load is reported through gestionErreurs, and the returned title is whatever
            // Value the DAL left, possibly null.
            gestionErreurs.Merge(businessResultChargerTitreMouvement);

            return businessResultChargerTitreMouvement.Value;
        }

        /// <summary>
        /// Donne le document lié à un titre mouvement via son id
        /// </summary>
        /// <param name="titreMouvementId">id du titre mouvement pour lequel on cherche le document</param>
        /// <param name="gestionErreurs">La gestion des erreurs remontées par les traitements métiers</param>
        /// <returns>Le document</returns>
        public Document DonnerDocumentSuivantTitreMvt(Guid titreMouvementId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // The DAL writes its errors straight into gestionErreurs. A null document with a
            // successful result means no document is linked.
            return TitreMouvementDAL.DonnerDocumentSuivantTitreMvt(titreMouvementId, gestionErreurs);
        }

        /// <summary>
        /// Donne l'Id du détail du document lié à un titre mouvement via son id
        /// </summary>
        /// <param name="titreMvtDetailId">id du TitreMouvementDetail pour lequel on cherche le document</param>
        /// <param name="br">BusinessResult dans lequel on rajoute les éventuelles erreurs</param>
        /// <returns>L'Id du détail du document</returns>
        public Guid DonnerDocDetailIdSuivantTitreMvtDetail(Guid titreMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();

            return TitreMouvementDAL.DonnerDocDetailIdSuivantTitreMvtDetail(titreMvtDetailId, br);
        }

        /// <summary>
        /// Charge les titres de mouvement suivant leurs ids.
        /// </summary>
        /// <param name="listeId">Les ids des titres de mouvement à charger.</param>
        /// <param name="br">La gestion des erreurs remontées par les traitements métiers.</param>
        /// <returns>Le fournisseur contenant les titres de mouvement chargés.</returns>
        public FournisseurTitreMouvement ChargerListeTitreMouvementParId(List<Guid> listeId, out BusinessResult br)
        {
            // A null list throws. An empty list still loads the invoicing companies and returns a
            // provider with no titles.
            Lanlavik.Requires.NotNull(listeId, "listeId");

            var fournisseur = new FournisseurTitreMouvement();
            // Both lists are created up front, so callers always receive non-null lists, even when
            // empty.
            fournisseur.ListeTitreMouvementDocument = new List<TitreMouvementDocument>();
            fournisseur.ListeSociete = new List<EntrepriseFacturante>();
            br = new BusinessResult();

            foreach (Guid titreMouvementId in listeId)
            {
                BusinessResult<TitreMouvement> businessResultChargerTitreMouvement = TitreMouvementDAL.ChargerTitreMouvementSuivantId(titreMouvementId);
                br.Merge(businessResultChargerTitreMouvement);

                // br accumulates errors across the loop. Once one title fails, later titles are
                // still read from the DAL but are no longer added to the provider.
                if (br.IsSuccess && businessResultChargerTitreMouvement.Value != null)
                {
                    BusinessResult businessResultChargerDocumentSuivantTitreMouvement;
                    Document document = this.DonnerDocumentSuivantTitreMvt(titreMouvementId, out businessResultChargerDocumentSuivantTitreMouvement);
                    br.Merge(businessResultChargerDocumentSuivantTitreMouvement);

                    // A title with no linked document is skipped without an error. The provider
                    // can therefore hold fewer entries than listeId.
                    if (br.IsSuccess && document != null)
                    {
                        fournisseur.ListeTitreMouvementDocument.Add(new TitreMouvementDocument { Document = document, TitreMouvement = businessResultChargerTitreMouvement.Value });
                    }
                }
            }

            // Companies are loaded only when every title loaded without error.
            if (br.IsSuccess)
            {
                BusinessResult<List<EntrepriseFacturante>> businessResultChargerEntreprisesFacturates = new EntrepriseFacturanteService().ChargerListeEntreprisesFacturantes();
                br.Merge(businessResultChargerEntreprisesFacturates);

                // An empty or null company list leaves ListeSociete empty rather than null.
                if (br.IsSuccess && businessResultChargerEntreprisesFacturates.Value != null && businessResultChargerEntreprisesFacturates.Value.Count > 0)
                {
                    fournisseur.ListeSociete.AddRange(businessResultChargerEntreprisesFacturates.Value);
                }
            }

            return fournisseur;
        }

        /// <summary>
        /// Sauvegarde le titre de mouvement en fonction de l'état de gestion sur le titre (nouvelle ou modification d'une édition).
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement à sauvegarder.</param>
        /// <param name="nouvTitreMouvementId">Id du titre de mouvement qui a été sauvegardé ou est resté inchangé (si échec de la validation)</param>
        /// <param name="incrementerCompteur"><c>True</c> si l'opération de sauvegarde doit incrémenter le compteur de la DSA/DAA/.../ Sinon <c>false.</c></param>
        /// <param name="gestionErreurs">Contrôle et gestion des erreurs remontées par les traitements métiers.</param>
        public void SauverTitreMouvement(TitreMouvement titreMouvement, out Guid nouvTitreMouvementId, bool incrementerCompteur, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // The out id is set to Guid.Empty first, so every failed path, including a validation
            // failure, hands back an empty id.
            nouvTitreMouvementId = Guid.Empty;

            if (titreMouvement == null)
            {
                throw new ArgumentNullException("titreMouvement");
            }

            // Choosing between add and modify, and handling the counter, happen in the internal
            // method. This public entry only turns the result into out parameters.
            var resultat = this.SauverTitreMouvementInternal(titreMouvement, incrementerCompteur);

            gestionErreurs.Merge(resultat);
            if (!gestionErreurs.IsSuccess)
            {
                return;
            }

            nouvTitreMouvementId = resultat.Value;
        }

        /// <summary>
        /// Sauvegarde le titre de mouvement en fonction de l'état de gestion sur le titre (nouvelle ou modification d'une édition).
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement à sauvegarder.</param>
        /// <param name="incrementerCompteur"><c>True</c> si l'opération de sauvegarde doit incrémenter le compteur de la DSA/DAA/.../ Sinon <c>false.</c></param>
        /// <returns>Id du titre de mouvement sauvegardé ou rien si une erreur est survenue</returns>
        private BusinessResult<Guid> SauverTitreMouvementInternal(TitreMouvement titreMouvement, bool incrementerCompteur)
        {
            var resultat = new BusinessResult<Guid>();

            BusinessResult<Guid> resultatAccesBdd;
            // The existence check decides between modifying and adding. Any error it reports goes
            // into resultat and is merged with the outcome of whichever path ran.
            if (TitreMouvementDAL.ExisterTitreMouvement(titreMouvement.Id, resultat))
            {
                resultatAccesBdd = this.ModifierTitreMouvement(titreMouvement, incrementerCompteur);
            }
            else
            {
                resultatAccesBdd = AjouterTitreMouvement(titreMouvement, incrementerCompteur);
            }

            resultat.Merge(resultatAccesBdd);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Value is copied only on success, so a failed save returns Guid.Empty.
            resultat.Value = resultatAccesBdd.Value;

            return resultat;
        }

        /// <summary>
        /// Ajout d'un titre de mouvement.
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement à ajouter.</param>
        /// <param name="incrementerCompteur"><c>True</c> si l'opération de sauvegarde doit incrémenter le compteur de la DSA/DAA/.../ Sinon <c>false.</c></param>
        /// <returns>Id du titre de mouvement sauvegardé</returns>
        private static BusinessResult<Guid> AjouterTitreMouvement(TitreMouvement titreMouvement, bool incrementerCompteur)
        {
            var resultat = new BusinessResult<Guid>();

            // Complete is called only when the insert, the optional counter step and the
            // stock-accounting link all succeed. Each early return leaves the session without
            // Complete.
            using (var session = new GCDataAccessSession(resultat, typeof(TitreMouvementService)))
            {
                BusinessResult<Guid> businessResult = TitreMouvementDAL.AjouterTitreMouvement(titreMouvement);
                resultat.Merge(businessResult);
                
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // Si tout c'est bien passé, on récupère l'id de l'enregistrement
                resultat.Value = businessResult.Value;

                // The counter is handled inside the same session as the insert, so it sits in the
                // same Complete decision as the title itself.
                if (incrementerCompteur)
                {
                    resultat.Merge(IncrementerCompteur(titreMouvement));
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }
                }

                // Ajout du lien Compta <=> Stock
                if (!EnumerableHelper.IsNullOrEmpty(titreMouvement.Details) && !GuidHelper.IsNullOrEmpty(titreMouvement.Details[0].MvtComptaMatDetailId))
                {
                    // The flag passed is true only for a relocation-return title type. Every other
                    // specific type passes false.
                    resultat.Merge(MvtComptaMatService.MettreAJourInfoRetourRelogement(titreMouvement.Details[0].MvtComptaMatDetailId, titreMouvement.TypeTitreMvtSpecifique == ParametreCst.TypeTitreMvtSpecifiqueEnum.RetourRelogement));
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Modification d'un titre de mouvement.
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement à modifier.</param>
        /// <param name="incrementerCompteur"><c>True</c> si l'opération de sauvegarde doit incrémenter le compteur de la DSA/DAA/.../ Sinon <c>false.</c></param>
        /// <returns>Id du titre de mouvement modifié</returns>
        private BusinessResult<Guid> ModifierTitreMouvement(TitreMouvement titreMouvement, bool incrementerCompteur)
        {
            var resultat = new BusinessResult<Guid>();

            BusinessResult resultatCloture;
            // A closed title is refused before any session opens. A failure of the closed-state
            // check itself also stops the modification.
            bool estCloture = this.EstTitreMouvementCloture(titreMouvement.Id, out resultatCloture);
            resultat.Merge(resultatCloture);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            if (estCloture)
            {
                // Returns with the error and Value left at Guid.Empty, so the caller receives no
                // id.
                resultat.Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.ModificationNonAutoriseTitreMvtCloture, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.ModificationNonAutoriseTitreMvtCloture);
                return resultat;
            }

            using (var session = new GCDataAccessSession(resultat, typeof(TitreMouvementService)))
            {
                // The id is set before the update because a modification keeps the existing id. It
                // stays in the result even if a later step fails.
                resultat.Value = titreMouvement.Id;
                resultat.Merge(TitreMouvementDAL.ModifierTitreMouvement(titreMouvement));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // As in the add path, the counter step runs in the same session as the update and
                // shares its Complete decision.
                if (incrementerCompteur)
                {
                    resultat.Merge(IncrementerCompteur(titreMouvement));
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }
                }

                // Ajout du lien Compta <=> Stock
                if (!EnumerableHelper.IsNullOrEmpty(titreMouvement.Details) && !GuidHelper.IsNullOrEmpty(titreMouvement.Details[0].MvtComptaMatDetailId))
                {
                    resultat.Merge(MvtComptaMatService.MettreAJourInfoRetourRelogement(titreMouvement.Details[0].MvtComptaMatDetailId, titreMouvement.TypeTitreMvtSpecifique == ParametreCst.TypeTitreMvtSpecifiqueEnum.RetourRelogement));
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Incrémente le compteur sur le titre de mouvement
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement du document concerné par la sauvegarde.</param>
        /// <returns>BusinessResult.</returns>
        private static BusinessResult IncrementerCompteur(TitreMouvement titreMouvement)
        {
            var resultat = new BusinessResult();

            // A title with no number has nothing to record. The method returns success before
            // loading the domain parameters or the fiscal entity.
            if (StringHelper.IsNullOrEmpty(titreMouvement.NrTitreMvt))
            {
                return resultat;
            }

            // On récupère les valeurs de compteurs en base de données.
            ParamDomaineService paramDomaineService = new ParamDomaineService();
            EntrFiscService entrFiscService = new EntrFiscService();
            BusinessResult resultatParamDomaine;
            // The domain parameters are loaded first because every counter read and saved below
            // lives on this one object. A load failure stops the method before the fiscal entity
            // is read.
            ParamDomaine paramDomaine = paramDomaineService.ChargerParamDomaine(out resultatParamDomaine);

            resultat.Merge(resultatParamDomaine);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            BusinessResult resultatEntrFisc;
            // The fiscal entity of the title supplies the validation system that picks which
            // counter applies.
            var entrFisc = entrFiscService.ChargerEntrFiscParId(titreMouvement.EntrFiscId, out resultatEntrFisc);
            resultat.Merge(resultatEntrFisc);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Whether a title uses the title counter is decided from NrDocument, not from
            // NrTitreMvt. Titles outside that rule return success with no counter change.
            if (TitreMouvementRules.EstTitreConcerneParCompteurDeTitre(titreMouvement.NrDocument))
            {
                BusinessResult businessResult;
                // Only these two validation systems touch a counter. Under any other
                // SystemeValidationTitre the method returns success with no counter written.
                if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.Opt3)
                {
                    // The type is compared case-insensitively with the stored value of the enum. A
                    // type that is neither DSA nor DAA leaves the counters untouched in this mode.
                    if (string.Equals(titreMouvement.TypeTitreMvtId, Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSA), StringComparison.OrdinalIgnoreCase))
                    {
                        // The DSA pre-validated counter moves only when the title number is
                        // exactly the next value, written in invariant culture. For example, with
                        // CptDSAPrevalide at 41, a NrTitreMvt of "42" raises it to 42 and saves
                        // it. "43", "042" or a number with spaces leaves it at 41, and nothing is
                        // reported.
                        if (string.Equals(Convert.ToString(paramDomaine.CptDSAPrevalide + 1, CultureInfo.InvariantCulture), titreMouvement.NrTitreMvt, StringComparison.OrdinalIgnoreCase))
                        {
                            paramDomaine.CptDSAPrevalide++;
                            paramDomaineService.SauverParamDomaine(paramDomaine, out businessResult);
                            resultat.Merge(businessResult);
                        }
                    }
                    else if (string.Equals(titreMouvement.TypeTitreMvtId, Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DAA), StringComparison.OrdinalIgnoreCase))
                    {
                        // Same rule for the DAA counter. With CptDAAPrevalide at 9, only "10"
                        // moves it to 10. Any other number leaves the counter as it is, without an
                        // error.
                        if (string.Equals(Convert.ToString(paramDomaine.CptDAAPrevalide + 1, CultureInfo.InvariantCulture), titreMouvement.NrTitreMvt, StringComparison.OrdinalIgnoreCase))
                        {
                            paramDomaine.CptDAAPrevalide++;
                            paramDomaineService.SauverParamDomaine(paramDomaine, out businessResult);
                            resultat.Merge(businessResult);
                        }
                    }
                }
                else if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.OptGSA_AvecLotObligatoire)
                {
                    // In this validation mode there is one imprint counter shared by every title
                    // type, DSA and DAA alike. It also advances only on an exact next-value match,
                    // so 100 then "101" gives 101.
                    if (string.Equals(Convert.ToString(paramDomaine.CptTitreEmpreinte + 1, CultureInfo.InvariantCulture), titreMouvement.NrTitreMvt, StringComparison.OrdinalIgnoreCase))
                    {
                        paramDomaine.CptTitreEmpreinte++;
                        paramDomaineService.SauverParamDomaine(paramDomaine, out businessResult);
                        resultat.Merge(businessResult);
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Sauvegarde la liste des titre de mouvement.
        /// </summary>
        /// <param name="listeTitreMouvement">La liste des titre de mouvement.</param>
        /// <returns>Résultat de la sauvegarde (DAL).</returns>
        public BusinessResult SauverListeTitreMouvement(List<TitreMouvement> listeTitreMouvement)
        {
            // A null list throws, while an empty list returns success without saving anything.
            Lanlavik.Requires.NotNull(listeTitreMouvement, "listeTitreMouvement");

            var resultat = new BusinessResult();

            foreach (TitreMouvement titreMouvement in listeTitreMouvement)
            {
                Guid nouvTitreMouvementId;
                BusinessResult gestionErreursResult;
                // Every title in the list is saved with the counter step on. Each save opens its
                // own session, so titles saved before a failure stay saved when the loop stops.
                this.SauverTitreMouvement(titreMouvement, out nouvTitreMouvementId, true, out gestionErreursResult);
                resultat.Merge(gestionErreursResult);
                if (!resultat.IsSuccess)
                {
                    // Processing stops at the first failing title, and the titles after it are not
                    // attempted.
                    break;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Supprime un titre de mouvement en fonction de son id.
        /// </summary>
        /// <param name="titreMouvementId">Id du titre de mouvement à supprimer.</param>
        /// <param name="gestionErreurs">Contrôle et gestion des erreurs remontées par les traitements métiers.</param>
        public void SupprimerSuivantId(Guid titreMouvementId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // Complete is reached only when the logical delete reports success.
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(TitreMouvementService)))
            {
                // This is a logical delete: the title moves to a deleted state and is not removed.
                // There is no closed-state check here; that check lives in
                // SupprimerTitreMvtSiSuppressionPossible.
                gestionErreurs.Merge(TitreMouvementDAL.SupprimerLogiquementTitreMouvement(titreMouvementId));
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime un titre de mouvement suivant son id s'il n'est pas clôturé.
        /// Le Titre de mouvement passe à l'état supprimé logiquement.
        /// </summary>
        /// <param name="titreMouvementId">Id du titre de mouvement à supprimer et à passer à l'état supprimé logiquement.</param>
        /// <param name="retournerErreurs"> 
        /// Retour des erreurs dans le businessResult gestionErreurs si passé à true
        /// A passé en FALSE dans certaines fonctionnalités précises ou il ne faut pas avoir d'erreurs renvoyées, mais juste pas de suppression.
        /// </param>
        /// <param name="gestionErreurs"> 
        /// Le businessResult contenant éventuelles erreurs de suppression
        /// </param>
        public void SupprimerTitreMvtSiSuppressionPossible(Guid titreMouvementId, bool retournerErreurs, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // The closed-state check replaces the empty result created above. Its errors therefore
            // stay in gestionErreurs even when retournerErreurs is false.
            if (!this.EstTitreMouvementCloture(titreMouvementId, out gestionErreurs))
            {
                Lanlavik.Requires.NotNull(gestionErreurs, "gestionErreurs");
                // A failed check is handled apart from a closed title. The delete runs only when
                // the check succeeded and the title is open.
                if (gestionErreurs.IsSuccess)
                {
                    // The delete's own result replaces the check result, which was a success at
                    // this point.
                    this.SupprimerSuivantId(titreMouvementId, out gestionErreurs);
                }
                else if (retournerErreurs)
                {
                    // This extra error is added only on request. When retournerErreurs is false,
                    // nothing is deleted and only the check's errors remain.
                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.SuppNonAutoriseTitreMvtGamma, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.SuppNonAutoriseTitreMvtGamma);
                }
            }
            else
            {
                Lanlavik.Requires.NotNull(gestionErreurs, "gestionErreurs");
                // When the caller passes false, a closed title is silently left in place and the
                // result stays a success.
                if (retournerErreurs)
                {
                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.SuppressionNonAutoriseTitreMvtCloture, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.SuppressionNonAutoriseTitreMvtCloture);
                }
            }
        }

        /// <summary>
        /// Réalise l'incrémentation du Titre de mouvement immédiatement pour un document gamma. Utilisé par le Service Wcf.
        /// </summary>
        /// <param name="mvtComptaMatDetailId">L'id du mvt compta matiére qui déclenche le passage eet l'incrémentation du Titre de mouvement immédiatement, puis la suppression de la ligne de mvtComptaMat</param>
        /// <param name="businessResult">L'objet résultat contenant éventuelles erreurs.</param>
        public void InscrireCompteurDouane(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // No session is opened here, so the counter recording and any related removal are left
            // entirely to the DAL call.
            businessResult.Merge(TitreMouvementDAL.InscrireCompteurDouane(mvtComptaMatDetailId));
        }

        /// <summary>
        /// Obtient l'id du titre de mouvement lié à une ligne de mvt compta matière. 
        /// Fonction Interop pour web service : The return value can be null
        /// </summary>
        /// <param name="mvtComptaMatDetailId">L'id de la ligne de mvt compta matière</param>
        /// <param name="businessResult">L'objet résultat contenant éventuelles erreurs.</param>
        /// <returns>L'id du titre de mouvement ou rien si aucun TitreMvt trouvé pour cette ligneMvtComptaMat</returns>
        public Guid? ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // Returns null when no title is linked to this stock-accounting line. Lookup errors go
            // to businessResult.
            return TitreMouvementDAL.ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(mvtComptaMatDetailId, businessResult);
        }

        /// <summary>
        /// Obtient l'id du détail du titre de mouvement lié à une ligne de mvt compta matière. 
        /// Fonction Interop pour web service : The return value can be null
        /// </summary>
        /// <param name="mvtComptaMatDetailId">L'id de la ligne de mvt compta matière</param>
        /// <param name="businessResult">L'objet résultat contenant éventuelles erreurs.</param>
        /// <returns>L'id du détail du titre de mouvement ou rien si aucun TitreMvt trouvé pour cette ligneMvtComptaMat</returns>
        public Guid? ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // Returns null when no title detail is linked to this stock-accounting line.
            return TitreMouvementDAL.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(mvtComptaMatDetailId, businessResult);
        }

        /// <summary>
        /// Permet de savoir si le titre de mouvement est cloturé ou non
        /// </summary>
        /// <param name="titreMvtId">Id du titre de mouvement sur lequel vérifier la cloture</param>
        /// <param name="businessResult">Objet résultat contenant éventuelles erreurs.</param>
        /// <returns>Un booléen indiquant si le titre de mouvement est cloturé</returns>
        public bool EstTitreMouvementCloture(Guid titreMvtId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The DAL writes its errors into businessResult. Callers must check it before trusting
            // a false value, since a failed lookup also yields a boolean.
            return TitreMouvementDAL.EstTitreMouvementCloture(titreMvtId, businessResult);
        }

        /// <summary>
        /// Charge la liste des DSA / DAA / DAC 
        /// </summary>
        /// <returns>Une liste de Titre Mouvement Simple Tiers </returns>
        public BusinessResult<List<TitreMouvementListe>> ChargerListeTitreMouvementListe()
        {
            return TitreMouvementDAL.ChargerListeTitreMouvementListe();
        }

        /// <summary>
        /// Retourne les types titre mvt utiles
        /// </summary>
        /// <param name="gestionErreurs">Gestion des erreurs</param>
        /// <returns>Liste des types de titre mouvement</returns>
        public List<TypeTitreMouvement> ChargerListeTypeTitreMvt(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            return TitreMouvementDAL.ChargerListeTypeTitreMvt(gestionErreurs);
        }

        /// <summary>
        /// Renvoie la liste des données de références GAMMA
        /// </summary>
        /// <param name="gestionErreurs">Le businessResult des erreurs</param>
        /// <returns>La liste des données de référence gamma</returns>
        public List<DonneesRefGAMMA> ChargerListeDonneesRefGAMMA(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            List<DonneesRefGAMMA> listeDonneesRefGAMMA = new List<DonneesRefGAMMA>();

            DonneesReferenceServices donneesReferenceGammaService = new DonneesReferenceServices();

            // 1. TypeTitreMouvement
            Dictionary<string, string> listeTypeTitreMvt = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.TypeCirculation, out gestionErreurs);
            // Each reference list is flattened into the same result. CodeTable records which list
            // an entry came from, so consumers can split the merged list again.
            foreach (var titreMvt in listeTypeTitreMvt.Keys)
            {
                DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                donnees.Code = titreMvt;
                donnees.Libelle = listeTypeTitreMvt[titreMvt];
                donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.TypeCirculation);
                listeDonneesRefGAMMA.Add(donnees);
            }

            // 2. ListeTypeModesTransport
            Dictionary<string, string> listeModesTransport = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.ModeTransport, out gestionErreurs);
            foreach (var mode in listeModesTransport.Keys)
            {
                DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                donnees.Code = mode;
                donnees.Libelle = listeModesTransport[mode];
                donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.ModeTransport);
                listeDonneesRefGAMMA.Add(donnees);
            }

            // 3. Liste Types P.O Transports
            Dictionary<string, string> listeTypeTransport = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.TypeOrgaTransport, out gestionErreurs);
            foreach (var typeTransport in listeTypeTransport.Keys)
            {
                // Only two organiser types are kept: the carrier holding the DA or DAC, and the
                // warehouse keeper or consignee holding it. Other types in the list are dropped.
                if (string.Equals(typeTransport, Data.EnumHelper.GetDataValue<TypeOrganisateurTransportsEnum>(TypeOrganisateurTransportsEnum.TransporteurTitulaireDAOuDAC), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(typeTransport, Data.EnumHelper.GetDataValue<TypeOrganisateurTransportsEnum>(TypeOrganisateurTransportsEnum.EntrepositaireOuDestinataireTitulaireDAOuDAC), StringComparison.OrdinalIgnoreCase))
                {
                    DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                    donnees.Code = typeTransport;
                    donnees.Libelle = listeTypeTransport[typeTransport];
                    donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.TypeOrgaTransport);
                    listeDonneesRefGAMMA.Add(donnees);
                }
            }

            // 4. Liste Types P.O Transports DSA
            Dictionary<string, string> listeTypeTransportDSA = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.TypeOrgaTransportDSA, out gestionErreurs);
            foreach (var typeTransport in listeTypeTransportDSA.Keys)
            {
                // For the DSA list, only the carrier holding the DSA and the warehouse keeper or
                // consignee holding it are kept.
                if (string.Equals(typeTransport, Data.EnumHelper.GetDataValue<TypeOrganisateurTransportsDSAEnum>(TypeOrganisateurTransportsDSAEnum.TransporteurTitulaireDSA), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(typeTransport, Data.EnumHelper.GetDataValue<TypeOrganisateurTransportsDSAEnum>(TypeOrganisateurTransportsDSAEnum.EntrepositaireOuDestinataireTitulaireDSA), StringComparison.OrdinalIgnoreCase))
                {
                    DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                    donnees.Code = typeTransport;
                    donnees.Libelle = listeTypeTransportDSA[typeTransport];
                    donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.TypeOrgaTransportDSA);
                    listeDonneesRefGAMMA.Add(donnees);
                }
            }

            // 5. Liste des unités de mesures spécifiques
            Dictionary<string, string> listeUnitesMesure = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.TypeUniteQte, out gestionErreurs);
            foreach (var unites in listeUnitesMesure.Keys)
            {
                DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                donnees.Code = unites;
                donnees.Libelle = listeUnitesMesure[unites];
                donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.TypeUniteQte);
                listeDonneesRefGAMMA.Add(donnees);
            }

            // 6. Liste des destinations
            Dictionary<string, string> listeDestinations = donneesReferenceGammaService.ChargerListe(Commun.TypeDonneeReference.TypeDestination, out gestionErreurs);
            foreach (var destination in listeDestinations.Keys)
            {
                // Every destination is kept except consumption with duty.
                if (!string.Equals(destination, Data.EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.ConsommationImpot), StringComparison.OrdinalIgnoreCase))
                {
                    DonneesRefGAMMA donnees = new DonneesRefGAMMA();
                    donnees.Code = destination;
                    donnees.Libelle = listeDestinations[destination];
                    donnees.CodeTable = Data.EnumHelper.GetDataValue<Commun.TypeDonneeReference>(Commun.TypeDonneeReference.TypeDestination);
                    listeDonneesRefGAMMA.Add(donnees);
                }
            }

            return listeDonneesRefGAMMA;
        }

        /// <summary>
        /// Permet de modifier les informations des titres de mouvements contenant un avis de mise en circulation avec des informations complementaires de GAMMA
        /// (Uniquement les infos rajoutés car les infos principales sont enregistres dans le titre lors de l'ajout de le mvt). Fonction Interop.
        /// </summary>
        /// <param name="titreMouvement">Le titre de mouvement avec les infos a mettre à jour</param>
        /// <param name="gestionErreurs">Objet resultat contenant éventuelles erreurs.</param>
        public void ModifierInfosDestination(TitreMouvement titreMouvement, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // Complete is reached only when the DAL reports success through gestionErreurs. The
            // DAL writes its errors straight into gestionErreurs rather than returning a result.
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(TitreMouvementService)))
            {
                TitreMouvementDAL.ModifierInfosDestination(titreMouvement, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode spécifique pour l'affichage du FornisseurDonnées pour remplir le(s) AVMC en impression depuis la gestion des titres de mouvements
        /// </summary>
        /// <param name="listeInfosTitreMvt">La liste des résultats de la requête d'infos titres mouvements</param>
        /// <param name="paysSocieteCourante">le code ISO du pays de la societe courante</param>
        /// <param name="estAppliFrance">Est-ce un serveur Applicatif dont la société de travail a une entrprise facturante au pays SIREN : FR</param>
        /// <param name="br">L'objet résultat contenant éventuelles erreurs.</param>
        /// <returns>Liste des objets nécessaires au fournisseur de données du FE AVMC impression pour traiatemnt en interop bidirectionanl</returns>
        /// <remarks>Evolution gamma02 | suivi GLPI 27651 | Ajout des données VpdCertificat1 et AutresInformations </remarks>
        public FournisseurTitreMouvement RenseignerFournisseurDonnees(List<InfosTitreMvtInterop> listeInfosTitreMvt, string paysSocieteCourante, bool estAppliFrance, out BusinessResult br)
        {
            FournisseurTitreMouvement fournisseur = new FournisseurTitreMouvement();
            br = new BusinessResult();
            BusinessResult brResult = new BusinessResult();

            // The shared lists are filled in this fixed order, and the method returns at the first
            // failure. A partly filled provider is returned with the error, and later lists stay
            // null.
            br.Merge(RenseignerEntrFisc(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;

            br.Merge(RenseignerSociete(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;

            br.Merge(RenseignerDepot(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;
            
            br.Merge(RenseignerDepotSociete(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;

            // Evolution suivi GLPI 26730
            br.Merge(RenseignerVinAlc(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;

            br.Merge(RenseignerFamille(fournisseur));
            if (!br.IsSuccess)
                return fournisseur;

            // These two lists are created here because RenseignerProduit adds into them and never
            // creates them.
            fournisseur.ListeProduit = new List<Produit>();
            fournisseur.ListeReferenceMvtComptaMat = new List<ReferenceMvtComptaMat>();
            // Product errors are merged, but unlike the steps above they do not stop the method.
            // The flags and texts below are set anyway.
            RenseignerProduit(listeInfosTitreMvt, fournisseur, brResult);
            br.Merge(brResult);

            fournisseur.EstAppliFrance = estAppliFrance;
            fournisseur.PaysSocieteCourante = paysSocieteCourante;

            // Evolution Gamma02 | suivi GLPI 27651 | Ajout des données VpdCertificat1 et AutresInformations | Début
            fournisseur.AutresInformations = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.MentionAutresInformations");
            fournisseur.VPDCertificat1 = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.VPDCertificat1");
            // Evolution Gamma02 | suivi GLPI 27651 | Ajout des données VpdCertificat1 et AutresInformations | Fin

            // Marque Fiscale
            fournisseur.VPDMarqueFiscal = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.VpdMarqueFiscale");

            return fournisseur;
        }

        /// <summary>
        /// Renseigne liste des entrfisc
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerEntrFisc(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult br;
            List<EntrFisc> listeEntrFisc = new EntrFiscService().ChargerListeEntrFisc(out br);
            // When the load returns no rows, the provider list stays null rather than empty. The
            // same holds for companies, depots, depot-company links, VinAlc and families.
            if (br.IsSuccess && listeEntrFisc != null && listeEntrFisc.Count > 0)
            {
                fournisseur.ListeEntrFisc = new List<EntrFisc>();
                fournisseur.ListeEntrFisc.AddRange(listeEntrFisc);
            }
            return br;
        }

        /// <summary>
        /// Renseigne liste des societes
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerSociete(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult<List<EntrepriseFacturante>> businessResultChargerEntreprisesFacturates = new EntrepriseFacturanteService().ChargerListeEntreprisesFacturantes();
            // The whole result object is returned as the result of this step, so its errors reach
            // the caller through the merge in RenseignerFournisseurDonnees.
            if (businessResultChargerEntreprisesFacturates.IsSuccess && businessResultChargerEntreprisesFacturates.Value != null && businessResultChargerEntreprisesFacturates.Value.Count > 0)
            {
                fournisseur.ListeSociete = new List<EntrepriseFacturante>();
                fournisseur.ListeSociete.AddRange(businessResultChargerEntreprisesFacturates.Value);
            }
            return businessResultChargerEntreprisesFacturates;
        }

        /// <summary>
        /// Renseigne liste des depots
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerDepot(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult br;
            List<Depot> listeDepots = new DepotService().ChargerListeDepots(out br);
            if (br.IsSuccess && listeDepots != null && listeDepots.Count > 0)
            {
                fournisseur.ListeDepot = new List<Depot>();
                fournisseur.ListeDepot.AddRange(listeDepots);
            }

            return br;
        }

        /// <summary>
        /// Renseigne liste des depots sociétés
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerDepotSociete(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult br;
            List<DepotSociete> listeDepotSocietes = new DepotService().ChargerListeDepotsSocietes(out br);
            if (br.IsSuccess && listeDepotSocietes != null && listeDepotSocietes.Count > 0)
            {
                fournisseur.ListeDepotSociete = new List<DepotSociete>();
                fournisseur.ListeDepotSociete.AddRange(listeDepotSocietes);
            }
            return br;
        }

        /// <summary>
        /// Renseigne liste VMC ou ALC + Evolution suivi GLPI 26730
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerVinAlc(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult br;
            List<VinAlc> listeVinAlc = new VinAlcService().ChargerListeVinAlc(out br);
            if (br.IsSuccess && listeVinAlc != null && listeVinAlc.Count > 0)
            {
                fournisseur.ListeVinAlc = new List<VinAlc>();
                fournisseur.ListeVinAlc.AddRange(listeVinAlc);
            }
            return br;
        }

        /// <summary>
        /// Renseigne liste famille
        /// </summary>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <returns>Business result</returns>
        private static BusinessResult RenseignerFamille(FournisseurTitreMouvement fournisseur)
        {
            BusinessResult br;
            List<FamArt> listeFamArt = new FamArtService().ChargerListe(out br);
            if (br.IsSuccess && listeFamArt != null && listeFamArt.Count > 0)
            {
                fournisseur.ListeFamArt = new List<FamArt>();
                fournisseur.ListeFamArt.AddRange(listeFamArt);
            }

            return br;
        }

        /// <summary>
        /// Renseigne non seulement la liste des produits mais aussi la liste pour les Inscriptions dans comptaMat
        /// </summary>
        /// <param name="listeInfosTitreMvt">La liste des résultats de la requête d'infos titres mouvements</param>
        /// <param name="fournisseur">Fournisseur de donnees</param>
        /// <param name="br">L'objet résultat contenant éventuelles erreurs.</param>
        private static void RenseignerProduit(List<InfosTitreMvtInterop> listeInfosTitreMvt, FournisseurTitreMouvement fournisseur, BusinessResult br)
        {
            foreach (InfosTitreMvtInterop infosTitreMvtInterop in listeInfosTitreMvt)
            {
                foreach (DocDetailInterop detailInterop in infosTitreMvtInterop.DocumentInterop.Details.Items)
                {
                    // Once br has failed, the remaining lines are skipped, but both loops still
                    // run to the end.
                    if (br.IsSuccess)
                    {
                        BusinessResult businessResultchargerParCode;
                        // Products are added once per line, so a code that appears on several
                        // lines appears several times in ListeProduit. A code with no product adds
                        // nothing and raises no error.
                        Produit produit = new ProduitService().ChargerProduitParCode(detailInterop.ArticleInterop.Code, out businessResultchargerParCode);
                        br.Merge(businessResultchargerParCode);
                        if (br.IsSuccess && produit != null)
                        {
                            fournisseur.ListeProduit.Add(produit);
                        }

                        // Renseignement de la liste des ReferenceMvtComptaMat
                        if (br.IsSuccess)
                        {
                            // The stock-accounting line is found from the document id and the line
                            // number, which together identify a document line.
                            Guid mvtComptaMatDetailId = new DocumentService().DonnerMvtComptaMatDetailIdSuivantDocDetailId(infosTitreMvtInterop.DocumentInterop.Id, detailInterop.NrLigne, out businessResultchargerParCode);
                            br.Merge(businessResultchargerParCode);
                            // An empty id means the line has no stock-accounting movement, and it
                            // is left out of the list.
                            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatDetailId))
                            {
                                // Each reference keeps the document id and line number together
                                // with the movement id, so a printed line can be matched to its
                                // stock-accounting entry.
                                fournisseur.ListeReferenceMvtComptaMat.Add(new ReferenceMvtComptaMat { DocumentId = infosTitreMvtInterop.DocumentInterop.Id, NrLigne = detailInterop.NrLigne, MvtComptaMatDetailId = mvtComptaMatDetailId });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Donne le Titre Mvt correspondant à une liste de DocumentId
        /// </summary>
        /// <param name="listeDocumentId">liste des documentId pour laquelle on veut récupérer les titres de mouvement</param>
        /// <param name="br">L'objet résultat contenant éventuelles erreurs.</param>
        /// <returns>Une liste d'id de titre de mouvement</returns>
        public List<Guid> ChargerTitresMvtIdParDocumentsId(List<Guid> listeDocumentId, out BusinessResult br)
        {
            br = new BusinessResult();

            // The DAL writes its errors into br and returns the title ids for these documents.
            return TitreMouvementDAL.ChargerTitresMvtIdParDocumentsId(listeDocumentId, br);
        }
    }
}
