using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Fonctions de contrôle sur les mouvements de comptabilité matière
    /// </summary>
    public static class MvtComptaMatRules
    {
        #region PRIVATE

        #region FUNCTIONS

        /// <summary>
        /// Effectue le contrôle d'un objet MvtComptaMatBase.
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="listeCampagne">Liste des campagnes</param>
        /// <param name="dicoVinAlc">[Guid] Id VinAlc / [VinAlc]</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="dicoMoisClotureDRM">Dico [EntrFisc.Id] / [DtFinClotureMois] </param>
        /// <param name="listeLigneAExclureControlerDegre">Identifiant des lignes à exclure du contrôle du degré</param>
        /// <param name="dicoStatutDeclarant">(key) Id Entreprise Fiscale ; (value) Statut du declarant</param>
        /// <param name="paramContexte">Parametres pour les contrôles Mvt</param>
        /// <param name="paramControleEntrFisc"></param>
        /// <returns></returns>
        static Lanlavik.Data.BusinessResult ControlerInternal(MvtComptaMat mvtComptaMat, List<Campagne> listeCampagne, Dictionary<Guid, VinAlc> dicoVinAlc, List<DRMDematLibelleFiscal> listeLibelleFiscal,
                                                            IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM, List<Guid> listeLigneAExclureControlerDegre, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant, ParamControlerMvtComptaMat paramContexte, ParamPourControleEntrFisc paramControleEntrFisc)
        {
            BusinessResult businessResult = new BusinessResult();

            // A null movement or null detail list yields an empty result with no error.
            if (mvtComptaMat?.Details == null)
            {
                return businessResult;
            }

            foreach (MvtComptaMatDetail ligne in mvtComptaMat.Details)
            {
                #region Date sans temps
                // A date with a time part stops every other check for this line. Only the date
                // error is reported.
                if (ligne.Dt.TimeOfDay != TimeSpan.Zero)
                {
                    businessResult.AddError(Common.BusinessErrorKindsCommon.ErreursCommunes.DateSansTemps,
                        Common.BusinessErrorResCommon.ErreursCommunes.DateSansTemps);
                    continue;
                }
                #endregion
                #region EntrFisc obligatoire

                // A line without an EntrFisc is skipped entirely, because the campaign, closure
                // and declarant lookups below are keyed on it.
                if (GuidHelper.IsNullOrEmpty(ligne.EntrFiscId))
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.EntrFiscObligatoireFmt,
                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.EntrFiscObligatoireFmt, mvtComptaMat.PieceReference);
                    continue;
                }

                #endregion
                StatutDeclarantEnum valueStatutDeclarant;
                #region Contrôle campagne et options dématérialisation
                // Campaign, EntrFisc coherence and closed-month checks run only for registers
                // other than these five. The comparison is ordinal and case-sensitive.
                if (!string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.AutreRegistreEL), StringComparison.Ordinal) &&
                    !string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreGénéral), StringComparison.Ordinal) &&
                    !string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreBouteilles), StringComparison.Ordinal) &&
                    !string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreBouteillesManuel), StringComparison.Ordinal) &&
                    !string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreManuel), StringComparison.Ordinal))
                {
                    // Campaign bounds are inclusive on both ends, so a movement dated on DtDebut
                    // or DtFin belongs to that campaign. The first match in the list is used.
                    Campagne campagne = listeCampagne.Find(c => GuidHelper.IsEqual(c.EntrFiscId, ligne.EntrFiscId) && ligne.Dt.CompareTo(c.DtDebut) >= 0 && ligne.Dt.CompareTo(c.DtFin) <= 0);

                    if (campagne == null)
                    {
                        businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneInexistante,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneInexistante, mvtComptaMat.PieceReference, ligne.Dt.ToShortDateString());
                        // Without a campaign, all remaining checks for this line are skipped.
                        continue;
                    }

                    #region Compatibilité contrôle entreprise fiscale

                    businessResult.Merge(VerifierCoherenceEntrFiscCampagne(campagne.EntrFiscId, mvtComptaMat, ligne));

                    #endregion

                    ControlerInternalDRMDemat(mvtComptaMat, ligne, dicoMoisClotureDRM, paramContexte.ContextePurge, businessResult);
                }
                #endregion
                ControlerInternalDateCentilisation(mvtComptaMat, businessResult, ligne);
                // When the EntrFisc has no declarant status, the out value stays the enum default
                // and is still passed on to the capsule check.
                dicoStatutDeclarant.TryGetValue(ligne.EntrFiscId, out valueStatutDeclarant);
                ControlerInternalCapsule(mvtComptaMat, businessResult, ligne, valueStatutDeclarant);
                businessResult.Merge(ControlerInternalMouvementNegatif(mvtComptaMat, ligne));
                #region Mouvement natures spécifiques

                // The type comparison ignores case here, whereas the capsule and derived-product
                // branch below compares ordinally.
                if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase))
                {
                    ControlerInternalMvtVinAlc(mvtComptaMat, ligne, dicoVinAlc, listeLibelleFiscal, listeLigneAExclureControlerDegre,
                                               paramControleEntrFisc, paramContexte, businessResult);
                }
                else
                {
                    ControlerInternalMvtComptaMatType(mvtComptaMat, businessResult, ligne);
                }

                #endregion
            }


            return businessResult;
        }

        private static void ControlerInternalMvtVinAlc(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, Dictionary<Guid, VinAlc> dicoVinAlc, List<DRMDematLibelleFiscal> listeLibelleFiscal, List<Guid> listeLigneAExclureControlerDegre, ParamPourControleEntrFisc paramControleEntrFisc, ParamControlerMvtComptaMat paramContexte, BusinessResult businessResult)
        {
            EntrFisc entrFisc;
            paramControleEntrFisc.ListeEntrFisc.TryGetValue(ligne.EntrFiscId, out entrFisc);
            ParamEntrFisc paramEntrFisc;
            paramControleEntrFisc.ListeParamEntrFisc.TryGetValue(entrFisc.ParamEntrFiscId ?? Guid.Empty, out paramEntrFisc);

            BusinessResult verifProduit = ControlerInternalViti(mvtComptaMat, ligne, dicoVinAlc, listeLibelleFiscal, listeLigneAExclureControlerDegre,
                                                                paramContexte.EstConcerneRegistreCave, paramEntrFisc);
            // The accumulated result holds the violations of earlier lines of the same document. A
            // compensation error that an earlier line already raised is dropped from this line's
            // result, so each kind of compensation error appears only once per document.
            if (verifProduit.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc)
                && businessResult.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc))
            {
                Common.GCBusinessResultHelper.RetirerViolations(verifProduit, violation => violation.ErrorKind == BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc);
            }
            if (verifProduit.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc)
                && businessResult.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc))
            {
                Common.GCBusinessResultHelper.RetirerViolations(verifProduit, violation => violation.ErrorKind == BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc);
            }

            // On a compensation entry the two compensation errors exclude each other, and the CRD
            // Banac one wins. If this line raises CRD Banac while an earlier line raised NonCRD,
            // the earlier NonCRD is removed from the accumulated result. If this line raises
            // NonCRD while CRD Banac is already present, this line's NonCRD is dropped.
            if (string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EntreeCompensationDRM), StringComparison.OrdinalIgnoreCase))
            {
                if (verifProduit.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc)
                    && businessResult.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc))
                {
                    Common.GCBusinessResultHelper.RetirerViolations(businessResult, violation => violation.ErrorKind == BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc);
                }
                if (verifProduit.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc)
                    && businessResult.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc))
                {
                    Common.GCBusinessResultHelper.RetirerViolations(verifProduit, violation => violation.ErrorKind == BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc);
                }
            }

            // Merging happens only after the deduplication above. Merging earlier would put both
            // copies into the accumulated result.
            businessResult.Merge(verifProduit);
        }

        /// <summary>
        /// Vérifie que EntrFisc d'entrée soit cohérente avec l'EntrFisc de sortie
        /// </summary>
        /// <param name="entrFiscCampagne">Id EntrFisc</param>
        /// <param name="mvtComptaMat">Mouvement</param>
        /// <param name="ligne">Ligne</param>
        /// <returns><see cref="Lanlavik.Data.BusinessResult"/></returns>
        private static Lanlavik.Data.BusinessResult VerifierCoherenceEntrFiscCampagne(Guid entrFiscCampagne, MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne)
        {
            Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();

            if (GuidHelper.IsEqual(ligne.EntrFiscId, entrFiscCampagne) == false)
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.EntrFiscCampagneDifferent,
                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.EntrFiscCampagneDifferent, mvtComptaMat.PieceReference);
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle les règles viticoles d'une part
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="ligne"></param> 
        /// <param name="dicoVinAlc"></param> 
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="listeLigneAExclureControlerDegre"></param>
        /// <param name="estConcerneRegistreCave">Concerne le registre cave ?</param>
        /// <param name="paramEntrFisc">Paramètres de l'entreprise fiscale</param>
        /// <returns></returns>
        public static Lanlavik.Data.BusinessResult ControlerInternalViti(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, Dictionary<Guid, VinAlc> dicoVinAlc, List<DRMDematLibelleFiscal> listeLibelleFiscal, List<Guid> listeLigneAExclureControlerDegre, bool estConcerneRegistreCave, ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(ligne, "ligne");
            Requires.NotNull(dicoVinAlc, "dicoVinAlc");
            Requires.NotNull(mvtComptaMat, "mvtComptaMat");

            var businessResult = new Lanlavik.Data.BusinessResult();

            #region Règles fonctionnelles générales spécifiques aux produits vinicoles/alcool

            if (GuidHelper.IsNullOrEmpty(ligne.VinAlcId))
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.VinAlcObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.VinAlcObligatoire, mvtComptaMat.PieceReference);
            }
            else if (GuidHelper.IsNullOrEmpty(ligne.ProduitId))
            {
                // A line without its own ProduitId is accepted when its cuverie detail carries
                // one.
                if (ligne.MvtComptaMatDetailCuverie == null
                    || GuidHelper.IsNullOrEmpty(ligne.MvtComptaMatDetailCuverie.ProduitId))
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.ProduitObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.ProduitObligatoire, mvtComptaMat.PieceReference);
                }
            }

            #endregion

            // IsSuccess here covers only this method's own result. When the VinAlc or product is
            // missing, every product-dependent check and the volume check are skipped.
            if (businessResult.IsSuccess)
            {
                VinAlc vinAlc = null;
                if (ligne.VinAlcId != null)
                {
                    dicoVinAlc.TryGetValue(ligne.VinAlcId.Value, out vinAlc);
                }

                if (vinAlc == null)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcInexistant, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.VinAlcInexistant);
                }
                else
                {
                    ControlerInternalMillesimeEtDegre(mvtComptaMat, businessResult, ligne, vinAlc);
                    ControlerInternalDematDRM(listeLibelleFiscal, businessResult, ligne, vinAlc, listeLigneAExclureControlerDegre);
                    ControlerInternalMvtComptaMatDetail(mvtComptaMat, businessResult, ligne, vinAlc);
                    businessResult.Merge(ControlerInternalVAUniquementAcquitte(mvtComptaMat, ligne, vinAlc));
                    businessResult.Merge(ControlerInternalFamilleBiere(mvtComptaMat, ligne, vinAlc));
                    businessResult.Merge(ControlerInternalFamilleVCI(ligne, vinAlc));
                    businessResult.Merge(ControlerInternalChampagneVrac(ligne, vinAlc, estConcerneRegistreCave));
                    businessResult.Merge(ControlerInternalChampagneNbMoisCommercialisation(ligne, vinAlc, estConcerneRegistreCave));
                    businessResult.Merge(ControlerInternalChampagneAvecCompensation(mvtComptaMat, ligne, vinAlc, estConcerneRegistreCave, paramEntrFisc));
                }

                #region Contrôle cohérence volume et quantité

                // Volume must match quantity times centilisation within 0.5. For example, 12 ×
                // 0.75 = 9, so a volume of 9.4 passes and 9.6 fails. This check runs even when the
                // VinAlc was not found, as long as the required ids were present.
                if (Math.Abs(Convert.ToDouble(ligne.Volume) - ligne.Quantite * Convert.ToDouble(ligne.Centilisation)) > 0.5)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.VolEtQteIncoherent, BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.VolEtQteIncoherent, mvtComptaMat.PieceReference);
                }

                #endregion
            }


            return businessResult;
        }

        /// <summary>
        /// Indique si le contrôle doit être fait
        /// </summary>
        /// <param name="mvtComptaMat">Mvt ComptaMat Pour le contrôle de la forme tranquille de la compensation</param>
        /// <param name="estConcerneRegistreCave">registre concerné ?</param>
        /// <param name="paramEntrFisc">Paramètres entr fisc</param>
        /// <returns></returns>
        private static bool EstCompensationDrmDematChampagne(MvtComptaMat mvtComptaMat, bool estConcerneRegistreCave, ParamEntrFisc paramEntrFisc)
        {
            return mvtComptaMat.AvecCompensation && estConcerneRegistreCave && ParamEntrFiscRules.DonnerPortailDematAUtiliser(paramEntrFisc) == ParametreCst.TypeDRMPortailDemat.DRM;
        }

        private static Lanlavik.Data.BusinessResult<bool> EstCompensationDrmDematSurProduitChampenois(MvtComptaMatDetail ligne, VinAlc vinAlc)
        {
            Lanlavik.Data.BusinessResult<bool> typeProduitChampenois = new Lanlavik.Data.BusinessResult<bool>();
            // The lookup delegate returns the VinAlc already in hand, so the appellation is
            // resolved without a second fetch.
            Lanlavik.Data.BusinessResult<bool> estAppelationChampagne = VinAlcRules.EstAppellationChampagne(vinAlc.Id, idVinAlc => new Lanlavik.Data.BusinessResult<VinAlc> { Value = vinAlc });

            typeProduitChampenois.Merge(estAppelationChampagne);
            if (!typeProduitChampenois.IsSuccess)
            {
                return typeProduitChampenois;
            }

            // The product counts as Champagne-type for Champagne, EstRosesDeRiceys or
            // EstCoteauxChampenois appellations, but only in a Loge container. A missing
            // appellation id is tested as 0.
            typeProduitChampenois.Value = (estAppelationChampagne.Value
                                           || VinAlcRules.EstRosesDeRiceys(vinAlc.InaoAppelationId ?? 0)
                                           || VinAlcRules.EstCoteauxChampenois(vinAlc.InaoAppelationId ?? 0))
                                          && string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Loge), StringComparison.OrdinalIgnoreCase);
            return typeProduitChampenois;
        }

        /// <summary>
        /// Contrôle des compensations champagne dématérialisé
        /// </summary>
        internal static Lanlavik.Data.BusinessResult ControlerInternalChampagneAvecCompensation(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, VinAlc vinAlc, bool estConcerneRegistreCave, ParamEntrFisc paramEntrFisc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            Requires.NotNull(mvtComptaMat, nameof(mvtComptaMat));

            // This check applies only to a document marked with compensation, on the cellar
            // register, whose portal resolves to DRM. Every other document returns an empty
            // result.
            if (!EstCompensationDrmDematChampagne(mvtComptaMat, estConcerneRegistreCave, paramEntrFisc))
            {
                return businessResult;
            }
            Lanlavik.Data.BusinessResult<bool> typeProduitChampenois = EstCompensationDrmDematSurProduitChampenois(ligne, vinAlc);
            businessResult.Merge(typeProduitChampenois);
            // An error while resolving the appellation stops here, so a product of unknown type
            // never reaches the capsule checks.
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            if (!typeProduitChampenois.Value)
            {
                return businessResult;
            }
            TypeCapsuleEnum valueTypeCapsuleEnum;
            // Under CRD, the error is raised only for a suspended line with a Banac capsule. Other
            // CRD lines pass, and so does a capsule code that fails to parse.
            if (string.Equals(ligne.EtatFiscalLogeId, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                    && EnumHelper.Parse(ligne.TypeCapsuleId, out valueTypeCapsuleEnum) && valueTypeCapsuleEnum == TypeCapsuleEnum.BanaliseeAcquitte)
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc,
                                            BusinessErrorResComptaMat.DRMDematerialiseeChampagne.CompensationCRDBanacNonGereCivc);
                }
            }
            else
            {
                bool estCompenseCRD = false;
                // A non-CRD compensation entry counts as compensated only when the same document
                // holds an acquitted entry line for the same product with exactly the same volume.
                // For example, a 75 entry is matched by an acquitted entry of 75 but not by one of
                // 74.99. Without such a match the NonCRD error is raised.
                if (string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(MvtComptaMatNature.EntreeCompensationDRM), StringComparison.OrdinalIgnoreCase)
                    && mvtComptaMat.Details.Exists(l => GuidHelper.IsEqual(l.ProduitId, ligne.ProduitId) && string.Equals(l.DetentionDroitId, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase)
                                                        && string.Equals(l.MvtComptaMatSensId, EnumHelper.GetDataValue(MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase)
                                                        && l.Volume == ligne.Volume))
                {
                    estCompenseCRD = true;
                }
                if (!estCompenseCRD)
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc,
                                            BusinessErrorResComptaMat.DRMDematerialiseeChampagne.CompensationNonCRDNonGereCivc);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Effectue le contrôle des quantités et des volumes négatifs pour les documents internes uniquement
        /// </summary>
        /// <param name="mvtComptaMat">Mvt comptamat</param>
        /// <param name="ligne">Ligne du mouvement</param>
        /// <returns><see cref="Lanlavik.Data.BusinessResult"/></returns>
        internal static Lanlavik.Data.BusinessResult ControlerInternalMouvementNegatif(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            if (EstMouvementNegatifInterdit(ligne))
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMat.VolumeOuQuantiteNegatif, BusinessErrorResComptaMat.MvtComptaMat.VolumeOuQuantiteNegatif, mvtComptaMat.PieceReference);
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie le mois de clôture mensuelle des DRM dématérialisée
        /// </summary>
        /// <param name="mvtComptaMat">Mvt comptamat</param>
        /// <param name="ligne">Ligne du mouvement</param>
        /// <param name="dicoMoisClotureDRM">Dictionnaire statiquant si la DRM est cloturée </param>
        /// <param name="contextePurge">Contexte purge</param>
        /// <param name="businessResult">Objet <see cref="Lanlavik.Data.BusinessResult"/> sur lequel des erreurs ou avertissements peuvent être ajoutés</param>
        private static void ControlerInternalDRMDemat(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM, bool contextePurge, Lanlavik.Data.BusinessResult businessResult)
        {
            DateTime dtClotureMoisDRMAvant;
            // The closed-month check is skipped for end-of-campaign lines, in purge context, when
            // the dictionary is empty or has no entry for the EntrFisc, and outside the online
            // register. The bound is inclusive: a movement dated exactly on the closure date is
            // rejected.
            if (!ligne.FinCampagne && !contextePurge && dicoMoisClotureDRM.Count > 0
                && dicoMoisClotureDRM.TryGetValue(ligne.EntrFiscId, out dtClotureMoisDRMAvant)
                && string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreEnLigne), StringComparison.OrdinalIgnoreCase)
                && DateHelper.IsLessThanOrEqualTo(ligne.Dt, dtClotureMoisDRMAvant))
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.DateMouvementDRMCloture,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.DateMouvementDRMCloture, mvtComptaMat.PieceReference);
            }
        }

        private static void ControlerInternalMvtComptaMatDetail(MvtComptaMat mvtComptaMat, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne, VinAlc vinAlc)
        {

            #region Etat fiscal CRD

            if (string.Equals(ligne.EtatFiscalLogeId, EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                && vinAlc.EstSansCapsuleCRD)
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.EtatFiscalCRDVinSansCRD,
                BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.EtatFiscalCRDVinSansCRD, mvtComptaMat.PieceReference);
            }

            #endregion

            #region Date d'utilisation

            // The expiry and acquitted-sale checks apply only to VinAlc lines that are not
            // transfers between open registers.
            if (!ligne.MvtComptaMatNatureId.Equals(EnumHelper.GetDataValue(MvtComptaMatNature.TransfertEntreRegistreOuvert), StringComparison.OrdinalIgnoreCase) && ligne.TypeMvtId.Equals(EnumHelper.GetDataValue(MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase)
                && vinAlc != null)
            {
                #region Date de fin d'utilisation

                if (DRMRules.EstDtFinUtilisationDepasseeComptaMat(ligne.Dt, vinAlc.ListeVinAlcEntrFisc, ligne.EntrFiscId))
                {
                    string libelleVinAlc = vinAlc.Code;
                    if (ligne.TypeMvtId.Equals(EnumHelper.GetDataValue(MvtComptaMatType.VinAlc),
                                               StringComparison.OrdinalIgnoreCase))
                    {
                        // The movement reference is appended to the product code so the message
                        // points to the line, for example "CODE (REF)".
                        libelleVinAlc = $"{libelleVinAlc} ({ligne.Reference})";
                    }

                    businessResult.AddError(() => ligne.Dt, BusinessErrorKindsComptaMat.MvtComptaMatDetail.DtFinUtilisationDepasseeFmt,
                                            BusinessErrorResComptaMat.MvtComptaMatDetail.DtFinUtilisationDepasseeFmt,
                                            libelleVinAlc);
                }

                #endregion

                #region Produit VINAC interdit

                // This only adds a warning: an acquitted, non-CRD line in a Loge container for a
                // product that is not paid at bottling.
                if (string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Acquitte, StringComparison.Ordinal)
                    && !string.Equals(ligne.EtatFiscalLogeId, EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                    && string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Loge), StringComparison.OrdinalIgnoreCase)
                    && !vinAlc.EstPaiementMiseBt)
                {
                    businessResult.AddWarning(BusinessErrorKindsComptaMat.MvtComptaMat.VenteAcquitteNonCRD,
                        BusinessErrorResComptaMat.MvtComptaMat.VenteAcquitteNonCRD, mvtComptaMat.PieceReference, vinAlc.Libelle);
                }

                #endregion
            }

            #endregion

            #region Lot non commercialisable

            // A non-commercialisable line must carry a lot number. The product code can be null in
            // the message.
            if (ligne.TypeCommercialisation == TypeCommercialisationEnum.NonCommercialisable
                && string.IsNullOrEmpty(ligne.NrLot))
            {
                businessResult.AddError(() => ligne.NrLot, BusinessErrorKindsComptaMat.MvtComptaMatDetail.EcritureNonCommercialisableSansLot,
                                        BusinessErrorResComptaMat.MvtComptaMatDetail.EcritureNonCommercialisableSansLotFmt, vinAlc?.Code);
            }

            #endregion
        }

        /// <summary>
        /// Contrôle Vin/Alc = Volontaire acquitte
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="ligne"></param>
        /// <returns>Tableau des violations</returns>
        private static Lanlavik.Data.BusinessResult ControlerInternalVAUniquementAcquitte(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, VinAlc vinAlc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            #region Contrôle Vin/Alc = Volontaire acquitte

            bool compteRenduSortie = string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(MvtComptaMatNature.TransfertEntreRegistreOuvert), StringComparison.OrdinalIgnoreCase);

            // Transfers between open registers are exempt from the acquitted-only rule.
            if (vinAlc.UniquementAcquittes
                && !compteRenduSortie
                && !string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMat.DetentionIncoherente,
                   BusinessErrorResComptaMat.MvtComptaMat.DetentionIncoherente, mvtComptaMat.PieceReference);
            }

            #endregion

            return businessResult;
        }

        /// <summary>
        /// Contrôle Libellé Fiscal = BIERE
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="ligne"></param>
        /// <param name="vinAlc">Vin Alcool</param>
        /// <returns>Tableau des violations</returns>
        private static Lanlavik.Data.BusinessResult ControlerInternalFamilleBiere(MvtComptaMat mvtComptaMat, MvtComptaMatDetail ligne, VinAlc vinAlc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            // The beer rule applies only on the online register, in a Loge container, for products
            // paid at bottling, outside transfers between open registers.
            if (string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(Registre.RegistreEnLigne), StringComparison.Ordinal)
                && !string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(MvtComptaMatNature.TransfertEntreRegistreOuvert), StringComparison.Ordinal)
                && string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Loge), StringComparison.Ordinal)
                && vinAlc.EstPaiementMiseBt)
            {
                if (vinAlc.TypeVinAlcId == TypeVinAlcCode.Biere)
                {
                    if (!string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
                    {
                        businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMat.DetentionIncoherente, BusinessErrorResComptaMat.MvtComptaMat.DetentionIncoherente, mvtComptaMat.PieceReference);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle Famillle VCI = PRESENTATION LOGEE
        /// </summary>
        /// <param name="ligne"></param>
        /// <param name="vinAlc">Vin Alcool</param>
        /// <returns>Tableau des violations</returns>
        private static Lanlavik.Data.BusinessResult ControlerInternalFamilleVCI(MvtComptaMatDetail ligne, VinAlc vinAlc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            // A VCI product must be in bulk. Any other container, including an empty one, is an
            // error.
            if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase)
                && vinAlc.EstFamilleVCI
                && !string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase))
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMat.VCILogeInterdit,
                    BusinessErrorResComptaMat.MvtComptaMat.VCILogeInterditFmt,
                    vinAlc.Code);
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle Champagne VRAC interdit
        /// </summary>
        /// <param name="ligne"></param>
        /// <param name="vinAlc">Vin Alcool</param>
        /// <param name="estConcerneRegistreCave">Est concerné registre cave</param>
        /// <returns>Tableau des violations</returns>
        private static Lanlavik.Data.BusinessResult ControlerInternalChampagneVrac(MvtComptaMatDetail ligne, VinAlc vinAlc, bool estConcerneRegistreCave)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            if (estConcerneRegistreCave)
            {
                // Bulk Champagne is rejected on the cellar register, except for transfers between
                // open registers.
                if (VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.GetValueOrDefault())
                    && !string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(MvtComptaMatNature.TransfertEntreRegistreOuvert), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.ChampagneVracInterdit,
                              BusinessErrorResComptaMat.VinAlc.ChampagneVracInterdit);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle nombre de mois avant commercialisation champagne non renseigné
        /// </summary>
        /// <param name="ligne"></param>
        /// <param name="vinAlc">Vin Alcool</param>
        /// <param name="estConcerneRegistreCave">Est concerné registre cave</param>
        /// <returns>Tableau des violations</returns>
        private static Lanlavik.Data.BusinessResult ControlerInternalChampagneNbMoisCommercialisation(MvtComptaMatDetail ligne, VinAlc vinAlc, bool estConcerneRegistreCave)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            if (estConcerneRegistreCave)
            {
                if (VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.GetValueOrDefault())
                    && string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Loge), StringComparison.OrdinalIgnoreCase)
                    && vinAlc.NbMoisAvantCommercialisation == 0)
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.ChampagneNbMoisCommercialisationNObligatoire,
                                            BusinessErrorResComptaMat.VinAlc.ChampagneNbMoisCommercialisationNObligatoireFmt, vinAlc.Code);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Effectue le contrôle de la date et de la centilisation
        /// </summary>
        /// <param name="mvtComptaMat">Mvt comptamat</param>
        /// <param name="businessResult"><see cref="Lanlavik.Data.BusinessResult"/></param>
        /// <param name="ligne">Ligne du mouvement</param>
        private static void ControlerInternalDateCentilisation(MvtComptaMat mvtComptaMat, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne)
        {
            #region Date obligatoire

            // Any date at or before the SQL minimum is treated as not entered.
            if (DateHelper.IsLessThanOrEqualTo(ligne.Dt, DateHelper.SqlMinValue))
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.DtObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.DtObligatoire, mvtComptaMat.PieceReference);
            }

            #endregion

            #region Centilisation obligatoire

            // Only an exact zero counts as missing. Negative centilisation is not rejected here.
            if (ligne.Centilisation == 0M)
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.CentilisationObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.CentilisationObligatoire, mvtComptaMat.PieceReference);
            }

            #endregion
        }

        private static void ControlerInternalMillesimeEtDegre(MvtComptaMat mvtComptaMat, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne, VinAlc vinAlc)
        {
            Requires.NotNull(mvtComptaMat, nameof(mvtComptaMat));
            Requires.NotNull(ligne, nameof(ligne));
            Requires.NotNull(vinAlc, nameof(vinAlc));
            Requires.NotNull(businessResult, nameof(businessResult));

            #region Millésime obligatoire

            // Reserve products are exempt from the vintage requirement even when the VinAlc is
            // vintaged.
            if (vinAlc.Millesime
                && GuidHelper.IsNullOrEmpty(ligne.MillesimeId)
                && !vinAlc.EstReserve)
            {
                businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.MillesimeObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.MillesimeObligatoire, mvtComptaMat.PieceReference);
            }

            #endregion

            #region Degre obligatoire

            // Transfers between open registers skip the degree requirement, as do VinAlc records
            // without a type.
            if (!string.Equals(ligne.MvtComptaMatNatureId, EnumHelper.GetDataValue(MvtComptaMatNature.TransfertEntreRegistreOuvert), StringComparison.OrdinalIgnoreCase))
            {
                if (vinAlc.TypeVinAlcId.HasValue)
                {
                    // A degree of zero or below is treated as missing. Lines with zero volume or
                    // no own ProduitId are exempt, including lines whose product is carried only
                    // by the cuverie detail.
                    if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal)
                        && (ligne.Degre <= 0) //< = Cas dégré négatif vente retour, >0 event libelle fiscal 
                        && ligne.Volume != 0
                        && !GuidHelper.IsNullOrEmpty(ligne.ProduitId))
                    {
                        businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.DegreObligatoire,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.DegreObligatoire, mvtComptaMat.PieceReference);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Contrôle du détail de TypeMvt
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="businessResult"></param>
        /// <param name="ligne"></param>
        private static void ControlerInternalMvtComptaMatType(MvtComptaMat mvtComptaMat, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne)
        {
            if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.ProduitDerive), StringComparison.Ordinal))
            {
                #region Produit dérivé

                if (string.IsNullOrEmpty(ligne.ProduitDeriveId))
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.ProduitDeriveObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.ProduitDeriveObligatoire, mvtComptaMat.PieceReference);
                }

                #endregion
            }
            else if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.Capsule), StringComparison.Ordinal))
            {
                #region Capsule

                if (string.IsNullOrEmpty(ligne.TypeCapsuleId))
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.InfoCapsuleObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.InfoCapsuleObligatoire, mvtComptaMat.PieceReference);
                }

                // Capsule movements are accepted only on the bottle register or the online
                // register.
                if (!string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreBouteilles), StringComparison.Ordinal)
                    && !string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(Registre.RegistreEnLigne), StringComparison.Ordinal))
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.RegistreESCapsule,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.RegistreESCapsule, mvtComptaMat.PieceReference);
                }

                if (!ligne.TypeConditionnementId.HasValue)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.TypeConditionnementObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.TypeConditionnementObligatoire, mvtComptaMat.PieceReference);
                }

                #endregion
            }
            else if (string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.EntréeEnComptaMatièreOenologique), StringComparison.Ordinal))
            {
                // On the oenological register, the oenological product must come from the cuverie
                // detail. A missing detail is an error.
                if (ligne.MvtComptaMatDetailCuverie == null || !ligne.MvtComptaMatDetailCuverie.PdtOenoId.HasValue)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.PdtOenoObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.PdtOenoObligatoire, mvtComptaMat.PieceReference);
                }
            }
        }

        /// <summary>
        /// Contrôle la cohérence du degré vis à vis du libéllé fiscal
        /// </summary>
        /// <param name="listeLibelleFiscal">Liste des libellé fiscal</param>
        /// <param name="businessResult"><see cref="Lanlavik.Data.BusinessResult"/></param>
        /// <param name="ligne">Ligne du mouvement</param>
        /// <param name="vinAlc">Produit viticole</param>
        /// <param name="listeLigneAExclureControlerDegre"></param>
        private static void ControlerInternalDematDRM(List<DRMDematLibelleFiscal> listeLibelleFiscal, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne, VinAlc vinAlc, List<Guid> listeLigneAExclureControlerDegre)
        {
            // A null or empty exclusion list means every line gets the degree versus fiscal label
            // check.
            if (EnumerableHelper.IsNullOrEmpty(listeLigneAExclureControlerDegre) || !listeLigneAExclureControlerDegre.Exists(x => GuidHelper.IsEqual(x, ligne.Id)))
            {
                if (!string.IsNullOrEmpty(vinAlc.DematLibelleFiscal))
                {
                    // Bulk raw-material spirits at exactly 100 degrees skip the label check. Any
                    // other degree still goes through it.
                    if (VinAlcRules.EstLibelleFiscalMatierePremiere(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal))
                        && Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Vrac)) && ligne.Degre == 100)
                    {
                        return;
                    }

                    businessResult.Merge(VinAlcRules.ControlerDegresLibelleFiscalMvtComptaMatDetail(vinAlc, ligne, listeLibelleFiscal));
                }
            }
        }

        /// <summary>
        /// Valider quelques incohérences sur le capsulage du produit, et voir si le mouvement est bien en rapport avec le statut du déclarat, pour les mouvements <see cref="ParametreCst.TypeCapsuleEnum.BanaliseeAcquitte"/>
        /// </summary>
        /// <param name="mvtComptaMat">Mvt global</param>
        /// <param name="businessResult"><see cref="Lanlavik.Data.BusinessResult"/></param>
        /// <param name="ligne">Ligne à controler</param>
        private static void ControlerInternalCapsule(MvtComptaMat mvtComptaMat, Lanlavik.Data.BusinessResult businessResult, MvtComptaMatDetail ligne, StatutDeclarantEnum statutDeclarant)
        {
            // Test seulement si on n'est pas sur une capsule volontaire
            if (!string.IsNullOrEmpty(ligne.TypeCapsuleId) && EnumHelper.GetValueOfEnum<TypeCapsuleEnum>(ligne.TypeCapsuleId) != TypeCapsuleEnum.CapsuleVolontaire)
            {
                int nbInfoNonRenseignees = 0;

                if (!String.IsNullOrEmpty(ligne.CouleurCapsuleId))
                {
                    ++nbInfoNonRenseignees;
                }

                if (!string.IsNullOrEmpty(ligne.CategPdtImposableId))
                {
                    ++nbInfoNonRenseignees;
                }

                if (!string.IsNullOrEmpty(ligne.TypeCapsuleId))
                {
                    ++nbInfoNonRenseignees;
                }

                // The count is of filled fields, not of missing ones. Inside this block
                // TypeCapsuleId is always filled, so the count is at least 1. The error is raised
                // when colour or category is missing, and not when all three are filled.
                if (nbInfoNonRenseignees > 0 && nbInfoNonRenseignees < 3)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.InfoCapsuleObligatoire,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.InfoCapsuleObligatoire, mvtComptaMat.PieceReference);
                }
            }

            // Test sur les mouvements en Suppr Bouchon et sur le type du déclarant
            if (!string.IsNullOrEmpty(ligne.TypeCapsuleId) && ligne.Quantite != 0 && EnumHelper.GetValueOfEnum<TypeCapsuleEnum>(ligne.TypeCapsuleId) == TypeCapsuleEnum.BanaliseeAcquitte)
            {
                if (statutDeclarant != StatutDeclarantEnum.Recoltant)
                {
                    businessResult.AddError(() => ligne, BusinessErrorKindsComptaMat.MvtComptaMat.NegociantBanacInterdit,
                                            BusinessErrorResComptaMat.MvtComptaMat.NegociantBanacInterdit);
                }
            }
        }

        #endregion

        #endregion PRIVATE

        #region PUBLIC

        #region FUNCTIONS

        #region Controle document de comptabilité matière

        /// <summary>
        /// Effectue le contrôle d'un objet MvtComptaMat (document de cpt mat).
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="listeCampagne">Liste des campagnes</param>
        /// <param name="dicoCodeProduit">[Produit.Id] / [Produit.Code]</param>
        /// <param name="dicoVinAlc">[Guid] Id VinAlc / [VinAlc]</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="dicoMoisClotureDRM">Dico [EntrFisc.Id] / [DtFinClotureMois] </param>
        /// <param name="paramControlerMouvementDocument">Données de paramètrage pour le controle des mouvements de documents</param>
        /// <param name="estConcerneRegistreCave">registre concerné ?</param>
        /// <param name="dicoStatutDeclarant">(key) Id Entreprise Fiscale ; (value) Statut du declarant</param>
        /// <param name="paramControleEntrFisc">Paramètres fixes pour les contrôles MvtComptaMat</param>
        /// <returns></returns>
        public static Lanlavik.Data.BusinessResult ControlerDocument(MvtComptaMat mvtComptaMat, List<Campagne> listeCampagne, Dictionary<Guid, string> dicoCodeProduit,
                                                                   Dictionary<Guid, VinAlc> dicoVinAlc, List<DRMDematLibelleFiscal> listeLibelleFiscal,
                                                                   IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM, ParamControlerMouvementDocument paramControlerMouvementDocument,
                                                                   bool estConcerneRegistreCave, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant, ParamPourControleEntrFisc paramControleEntrFisc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            Requires.NotNull(paramControlerMouvementDocument, nameof(paramControlerMouvementDocument));
            Requires.NotNull(dicoCodeProduit, nameof(dicoCodeProduit));
            Requires.NotNull(mvtComptaMat, nameof(mvtComptaMat));
            Requires.NotNull(paramControleEntrFisc, nameof(paramControleEntrFisc));

            var paramControler = new ParamControlerMvtComptaMat
            {
                EstConcerneRegistreCave = estConcerneRegistreCave,
                ContextePurge = false
            };
            // A null exclusion list means every line gets the degree check. Purge context is
            // always off for documents.
            businessResult.Merge(ControlerInternal(mvtComptaMat, listeCampagne, dicoVinAlc, listeLibelleFiscal, dicoMoisClotureDRM, null, dicoStatutDeclarant, paramControler, paramControleEntrFisc));

            foreach (MvtComptaMatDetail ligne in mvtComptaMat.Details)
            {
                #region Mouvement négatif interdit

                // Document-level negative checks run only for negative capsule quantities, or for
                // negative VinAlc quantity or volume. Other movement types are not checked here.
                if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule), StringComparison.OrdinalIgnoreCase) && ligne.Quantite < 0)
                {
                    businessResult.Merge(ControlerMouvementNegatifInterdit(paramControlerMouvementDocument.DicEstMouvementNegatifInterdit, ligne, mvtComptaMat.PieceReference));
                }
                else if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase)
                    && (ligne.Quantite < 0 || ligne.Volume < 0))
                {
                    businessResult.Merge(ControlerMouvementNegatifInterdit(paramControlerMouvementDocument.DicEstMouvementNegatifInterdit, ligne, mvtComptaMat.PieceReference));
                }

                #endregion

                #region Mouvement suspendu avec CRD Tiers

                if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.Merge(VerifierSuspCRDTiersInterdit(paramControlerMouvementDocument.DicEstMouvementSuspenduAvecCRDTiersInterdit, ligne, mvtComptaMat.PieceReference));
                }

                #endregion

                #region Mouvement avec quantité décimale pour un loge

                if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.Merge(VerifierSiEntreFiscAutoriseMvtsAvecQteDecimalPourLoge(dicoCodeProduit, paramControlerMouvementDocument.DicEstMouvementLogeDecimalInterdit, ligne));
                }

                #endregion

                #region Vente en vrac produit alcool

                if (string.Equals(ligne.TypeMvtId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.Merge(ControlerInternalDocumentVinAlcVracAlcool(ligne, dicoVinAlc));
                }

                #endregion
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle la non saisie de mouvement négatif
        /// </summary>
        /// <param name="dicEstMouvementNegatifInterdit">(key) Id Entreprise Fiscale ; (value) Paramètre du declarat</param>
        /// <param name="ligne">Ligne à controler</param>
        /// <param name="pieceReference">Reference de la piece à afficher en erreur</param>
        /// <returns></returns>
        private static Lanlavik.Data.BusinessResult ControlerMouvementNegatifInterdit(Dictionary<Guid, bool> dicEstMouvementNegatifInterdit, MvtComptaMatDetail ligne, string pieceReference)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            #region Mouvement négatif interdit

            bool valueIsMouvementNegatifInterdit;
            // An EntrFisc absent from the settings dictionary allows negatives.
            if (dicEstMouvementNegatifInterdit.TryGetValue(ligne.EntrFiscId, out valueIsMouvementNegatifInterdit))
            {
                if (valueIsMouvementNegatifInterdit)
                {
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.VolumeOuQuantiteNegatif,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.VolumeOuQuantiteNegatif, pieceReference);
                }
            }
            #endregion

            return businessResult;
        }


        /// <summary>
        /// Contrôle la saisie d'un mouvement SUSPENDU pour une CRD tiers avec le paramétrage de l'entreprise fiscale
        /// </summary>
        /// <param name="dicEstMouvementSuspenduAvecCRDTiersInterdit">(key) Id Entreprise Fiscale ; (value) Paramètre du declarat</param>
        /// <param name="ligne">Ligne à controler</param>
        /// <param name="pieceReference">Reference de la piece à afficher en erreur</param> 
        /// <returns></returns>
        private static Lanlavik.Data.BusinessResult VerifierSuspCRDTiersInterdit(Dictionary<Guid, bool> dicEstMouvementSuspenduAvecCRDTiersInterdit, MvtComptaMatDetail ligne, string pieceReference)
        {
            Lanlavik.Data.BusinessResult resultat = new Lanlavik.Data.BusinessResult();

            bool valueIsMouvementNegatifInterdit;
            // Only suspended lines with a third-party CRD are checked. An EntrFisc absent from the
            // dictionary allows them.
            if (string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                && ligne.EstCRDTiers && dicEstMouvementSuspenduAvecCRDTiersInterdit.TryGetValue(ligne.EntrFiscId, out valueIsMouvementNegatifInterdit))
            {
                if (valueIsMouvementNegatifInterdit)
                {
                    resultat.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.SuspenduCRDTiersInterdit,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.SuspenduCRDTiersInterdit, pieceReference);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Contrôle la saisie d'un mouvement avec quantité décimale pour un loge avec le paramétrage de l'entreprise fiscale
        /// </summary>
        /// <param name="dicoCodeProduit">[Produit.Id] / [Produit.Code]</param>
        /// <param name="dicEstMouvementLogeDecimalInterdit">(key) Id Entreprise Fiscale ; (value) Paramètre du declarat</param>
        /// <param name="ligne">Ligne à controler</param>
        /// <returns>Tableau des violations rencontrées</returns>
        private static Lanlavik.Data.BusinessResult VerifierSiEntreFiscAutoriseMvtsAvecQteDecimalPourLoge(Dictionary<Guid, string> dicoCodeProduit, Dictionary<Guid, bool> dicEstMouvementLogeDecimalInterdit, MvtComptaMatDetail ligne)
        {
            Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();

            bool valueIsMouvementLogeDecimalInterdit;

            // Floor differs from the value only for a fractional quantity. For example, 2.5 floors
            // to 2 and -2.5 floors to -3, so both are caught, while 3 is not.
            if (Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(TypeContenant.Loge))
                && Math.Floor(ligne.Quantite) != ligne.Quantite
                && dicEstMouvementLogeDecimalInterdit.TryGetValue(ligne.EntrFiscId, out valueIsMouvementLogeDecimalInterdit))
            {
                if (valueIsMouvementLogeDecimalInterdit)
                {
                    // The message shows the product code. It stays null when the line has no
                    // product or the code is unknown.
                    string intituleProduit = null;
                    if (ligne.ProduitId != null)
                    {
                        dicoCodeProduit.TryGetValue(ligne.ProduitId.Value, out intituleProduit);
                    }
                    businessResult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.QuantiteDecimaleInterdite,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMat.QuantiteDecimaleInterdite, intituleProduit);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Cette vente en vrac d'un alcool taxable est interdite
        /// </summary>
        /// <param name="ligne">la ligne a vérifier</param>
        /// <param name="dicoVinAlc">le dictionnaire des produits</param>
        /// <returns></returns>
        internal static Lanlavik.Data.BusinessResult ControlerInternalDocumentVinAlcVracAlcool(MvtComptaMatDetail ligne, Dictionary<Guid, VinAlc> dicoVinAlc)
        {
            Lanlavik.Data.BusinessResult businessresult = new Lanlavik.Data.BusinessResult();

            // uniquement en vrac
            if (!string.Equals(ligne.TypeContenantId, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase))
            {
                return businessresult;
            }
            // uniquement en suspension de droits
            if (!string.Equals(ligne.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return businessresult;
            }
            // pas de sortie banac interne ou Espagne
            if (string.Equals(ligne.TypeTitreMvtId, EnumHelper.GetDataValue(TypeTitreMvtEnum.ESInterne), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.TypeTitreMvtId, EnumHelper.GetDataValue(TypeTitreMvtEnum.ESEspagne), StringComparison.OrdinalIgnoreCase))
            {
                return businessresult;
            }
            // uniquement sur le registre en ligne
            if (!string.Equals(ligne.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreEnLigne), StringComparison.OrdinalIgnoreCase))
            {
                return businessresult;
            }

            VinAlc vinAlc = null;
            if (ligne.VinAlcId != null)
            {
                dicoVinAlc.TryGetValue(ligne.VinAlcId.Value, out vinAlc);
            }
            // 1.2.1Pas de ALCPUROUDSIGM
            if (vinAlc != null && VinAlcRules.EstLibelleFiscalMatierePremiere(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal)))
            {
                businessresult.EntitiesRef[ligne].Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMatDetail.VenteVracAlcoolTaxableInterdit,
                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMatDetail.VenteVracAlcoolTaxableInterditFmt, ligne.Reference);
            }

            return businessresult;
        }

        /// <summary>
        /// Effectue le contrôle d'un objet MvtComptaMat.
        /// C'est seulement des contrôle sur le coté exterieur de l'objet (date, id des objets), sans verif sur des listes extérieurs.
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="listeCampagne">Liste des campagnes</param>
        /// <param name="dicoVinAlc">[Guid] Id VinAlc / [VinAlc]</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="dicoMoisClotureDRM">Dico [EntrFisc.Id] / [DtFinClotureMois] </param>
        /// <param name="listeLigneAExclureControlerDegre">Identifiant des lignes à exclure du contrôle du degré</param>
        /// <param name="estConcerneRegistreCave">registre concerné ?</param>
        /// <param name="dicoStatutDeclarant">(key) Id Entreprise Fiscale ; (value) Statut du declarant</param>
        /// <param name="contextePurge">Facultatif(valeur par défaut= false) Contexte de la purge oui/non, si 'non' on controle Mois avant clot DRM</param>  
        /// <returns>Résultat fonctionnel sous forme de <see cref="Lanlavik.Data.BusinessResult"/></returns>
        public static Lanlavik.Data.BusinessResult Controler(MvtComptaMat mvtComptaMat, List<Campagne> listeCampagne, Dictionary<Guid, VinAlc> dicoVinAlc, 
                                                            List<DRMDematLibelleFiscal> listeLibelleFiscal, IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM, List<Guid> listeLigneAExclureControlerDegre, bool estConcerneRegistreCave, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant,
                                                            bool contextePurge, ParamPourControleEntrFisc paramControleEntrFisc)
        {
            var businessResult = new Lanlavik.Data.BusinessResult();

            var paramControler = new ParamControlerMvtComptaMat
            {
                EstConcerneRegistreCave = estConcerneRegistreCave,
                ContextePurge = contextePurge
            };

            businessResult.Merge(ControlerInternal(mvtComptaMat, listeCampagne, dicoVinAlc, listeLibelleFiscal, dicoMoisClotureDRM, listeLigneAExclureControlerDegre, dicoStatutDeclarant, paramContexte: paramControler, paramControleEntrFisc: paramControleEntrFisc));

            return businessResult;
        }

        /// <summary>
        /// Effectue le contrôle d'un objet MvtComptaMat.
        /// C'est seulement des contrôle sur le coté exterieur de l'objet (date, id des objets), sans verif sur des listes extérieurs.
        /// </summary>
        /// <param name="mvtComptaMat"></param>
        /// <param name="listeCampagne">Liste des campagnes</param>
        /// <param name="dicoVinAlc">[Guid] Id VinAlc / [VinAlc]</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="dicoMoisClotureDRM">Dico [EntrFisc.Id] / [DtFinClotureMois] </param>
        /// <param name="estConcerneRegistreCave">registre concerné ?</param>
        /// <param name="dicoStatutDeclarant">(key) Id Entreprise Fiscale ; (value) Statut du declarant</param>  
        /// <returns>Résultat fonctionnel sous forme de <see cref="Lanlavik.Data.BusinessResult"/></returns>
        public static Lanlavik.Data.BusinessResult Controler(MvtComptaMat mvtComptaMat, List<Campagne> listeCampagne, Dictionary<Guid, VinAlc> dicoVinAlc, 
                                                           List<DRMDematLibelleFiscal> listeLibelleFiscal, IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM, bool estConcerneRegistreCave, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant,
                                                           ParamPourControleEntrFisc paramControleEntrFisc)
        {
            Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();

            businessResult.Merge(Controler(mvtComptaMat, listeCampagne, dicoVinAlc, listeLibelleFiscal, dicoMoisClotureDRM, null, estConcerneRegistreCave, dicoStatutDeclarant, false, paramControleEntrFisc));

            return businessResult;
        }

        /// <summary>
        /// Effectue le contrôle d'un objet MvtComptarMat.
        /// La campagne est ici contrôlée avec la <see cref="Lanlavik.GC.ComptaMat.Parametre.EntrFisc"/>.
        /// </summary>
        /// <param name="mvtComptaMat">Mvt comptamat</param>
        /// <param name="campagne">Campagne</param>
        /// <param name="dicoVinAlc">(key) : Id VinAlc / (value) : VinAlc</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux</param>
        /// <param name="dicoMoisClotureDRM">(key) Id entréFisc / (value) DtClotureMoisDRM </param>
        /// <param name="estConcerneRegistreCave">registre concerné ?</param>
        /// <param name="dicoStatutDeclarant">(key) Id Entreprise Fiscale ; (value) Statut du declarant</param>
        /// <param name="entrFisc">EntreprisseFiscale</param>
        /// <param name="paramEntrFisc">Parametres de l'Entreprise Fiscale</param>                   
        /// <param name="businessResult"><see cref="Lanlavik.Data.BusinessResult"/></param>
        public static void Controler(MvtComptaMat mvtComptaMat, Campagne campagne, Dictionary<Guid, VinAlc> dicoVinAlc, List<DRMDematLibelleFiscal> listeLibelleFiscal, IReadOnlyDictionary<Guid, DateTime> dicoMoisClotureDRM,
                                     bool estConcerneRegistreCave, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, Lanlavik.Data.BusinessResult businessResult)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));
            Requires.NotNull(businessResult, nameof(businessResult));

            // The single campaign is wrapped in a list, so every line must fall within it.
            List<Campagne> listeCampagne = new List<Campagne>() { campagne };
            Dictionary<Guid, ParamEntrFisc> listeParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();
            // Without parameters the dictionary stays empty, and lookups of EntrFisc parameters
            // return null.
            if (paramEntrFisc != null)
            {
                listeParamEntrFisc.Add(paramEntrFisc.Id, paramEntrFisc);
            }

            ParamPourControleEntrFisc paramControleEntrFisc = new ParamPourControleEntrFisc(new Dictionary<Guid, EntrFisc> { { entrFisc.Id, entrFisc } }, listeParamEntrFisc);


            businessResult.Merge(Controler(mvtComptaMat, listeCampagne, dicoVinAlc, listeLibelleFiscal, dicoMoisClotureDRM, estConcerneRegistreCave, dicoStatutDeclarant, paramControleEntrFisc));
        }

        #endregion

        #region Fonctions utilitaires

        /// <summary>
        /// Renvoie la date d'apurement pour une déclaration d'acquit
        /// </summary>
        /// <param name="dtEnlev">Date d'enlèvement</param>
        /// <returns><see cref="System.DateTime"/></returns>
        public static DateTime DateLimiteApurementDAA(DateTime dtEnlev)
        {
            return AppliquerDelaiApurement(dtEnlev, augmenter: true);
        }

        /// <summary>
        /// Renvoie la date d'apurement pour un manquant pour une DRM
        /// </summary>
        /// <param name="dtFinDeclaration">Date de fin de déclaration</param>
        /// <returns><see cref="System.DateTime"/></returns>
        public static DateTime DateLimiteEnlevementDRM(DateTime dtFinDeclaration)
        {
            // The date is first moved to day NONAPUREMENT_JOURDECLARATION of the declaration
            // month, then one month later, then the delay is subtracted. A constant greater than
            // the days in that month makes the DateTime constructor throw.
            return AppliquerDelaiApurement(new DateTime(dtFinDeclaration.Year, dtFinDeclaration.Month, DeclarationCst.NONAPUREMENT_JOURDECLARATION).AddMonths(1), augmenter: false);
        }

        /// <summary>
        /// Prend la date et applique le délai d'apurement (2 mois + 15 jours) sur sa valeur
        /// </summary>
        /// <param name="date">Date à altérer</param>
        /// <param name="augmenter"><see langword="true"/> ajouter le délai, <see langword="false"/> retancher le délai</param>
        /// <returns><see cref="System.DateTime"/></returns>
        private static DateTime AppliquerDelaiApurement(DateTime date, bool augmenter)
        {
            int facteur = augmenter ? 1 : -1;
            // Months are applied before days. For example, 10 January plus the delay gives 10
            // March, then 25 March, and subtracting from 25 March gives back 10 January. At month
            // ends AddMonths clamps: 31 December plus 2 months is the last day of February. The
            // two directions are therefore not always exact inverses.
            return date.AddMonths(facteur * 2).AddDays(facteur * 15);
        }

        /// <summary>
        /// Assembler le libellé du type de titre de mouvement et son numéro comme il se doit sur CERFA
        /// </summary>
        /// <param name="referencePiece">Reference de la pièce</param>
        /// <param name="libelleTypeTitre">Libelle du type de titre</param>
        /// <param name="nrTitre">Numéro de titre de mouvement</param>
        /// <returns><see cref="System.String"/></returns>
        public static string ConcatenerTitreMvt(string referencePiece, string libelleTypeTitre, string nrTitre)
        {
            string intituleTitreMvt = string.Empty;

            // Le libellé doit contenir quelque chose
            if (!string.IsNullOrEmpty(libelleTypeTitre))
            {
                // Si le titre de mouvement est renseigné (AA-XXXXXXX)
                // et si la référence de pièce est vide, ou ne contient pas déjà le numéro de titre de mouvement
                if (!string.IsNullOrEmpty(nrTitre)
                    && (string.IsNullOrEmpty(referencePiece) || !referencePiece.Contains(nrTitre)))
                {
                    // Assemblage avec la référence en plus
                    intituleTitreMvt = libelleTypeTitre + " " + nrTitre + (string.IsNullOrEmpty(referencePiece) ? null : (" - " + referencePiece));
                }
                else
                {
                    // Sinon assemblage qui affichera : Type de titre (+ - RefPiece)
                    intituleTitreMvt = libelleTypeTitre + (string.IsNullOrEmpty(referencePiece) ? "" : ((" - " + referencePiece)));
                }
            }
            else if (!string.IsNullOrEmpty(referencePiece))
            {
                // Sinon la référence pièce suffira et pourra être affichée
                intituleTitreMvt = referencePiece;
            }

            // The result is cut to 55 characters, which can split the reference or the number.
            if (intituleTitreMvt.Length > 55)
            {
                intituleTitreMvt = intituleTitreMvt.Substring(0, 55);
            }

            return intituleTitreMvt;
        }

        /// <summary>
        /// Renvoie vrai si la nature de mouvement vente RCA
        /// </summary>
        /// <param name="natureMvtCode"></param>
        /// <returns>Vrai si la nature de mouvement est vente RCA</returns>
        public static bool EstVenteRCA(string natureMvtCode)
        {
            return string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsulée), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsuléeB), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsuleeLoge), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsuleeLogeB), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsuleeVrac), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteCapsuleeVracB), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteEnVrac), StringComparison.Ordinal)
                || string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VenteEnVracB), StringComparison.Ordinal);
        }

        /// <summary>
        /// Détermine si le mouvement est sortant pour les documents de comptabilité matière
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <param name="sensEcritureDRM">Sens de l'écriture</param>
        /// <returns><see langword="true"/> si le mouvement est sortant</returns>
        public static bool EstDocSortie(string natureMvt, string sensEcritureDRM)
        {
            // && binds tighter than ||, so the Sortie direction constrains only VidangesAutres.
            // PertesDiverses and the RCA sale natures count as going out whatever the direction.
            return string.Equals(natureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.PerteDivers), StringComparison.Ordinal)
                || string.Equals(natureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VidangesAutres), StringComparison.Ordinal) && string.Equals(sensEcritureDRM, EnumHelper.GetDataValue(DeclarationCst.SensEcritureDRM.Sortie), StringComparison.Ordinal)
                || EstVenteRCA(natureMvt);
        }

        /// <summary>
        /// Détermine si le mouvement ne concerne pas une DAA
        /// </summary>
        /// <param name="modeCirculationCode">Mode de circulation</param>
        /// <param name="etatFiscalLogeCode">Etat fiscal logé</param>
        /// <param name="typeCapsuleCode">Type de capsule</param>
        /// <returns><see langword="true"/> si le mouvement n'est pas une DAA</returns>
        private static bool EstDocSansCRDHorsDAAetDSAex(string modeCirculationCode, string etatFiscalLogeCode, string typeCapsuleCode)
        {
            // This holds when the line has no DAA/DSAEx circulation, is not under CRD, and carries
            // none of the three capsule types. A null capsule code passes.
            return !string.Equals(modeCirculationCode, EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DAA), StringComparison.Ordinal)
                   && !string.Equals(modeCirculationCode, EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DSAEx), StringComparison.Ordinal)
                   && !string.Equals(etatFiscalLogeCode, EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                   && !string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(TypeCapsuleEnum.Banalisee), StringComparison.OrdinalIgnoreCase)
                   && !string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(TypeCapsuleEnum.VolontairePerso), StringComparison.OrdinalIgnoreCase)
                   && !string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(TypeCapsuleEnum.BanaliseeAcquitte), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Détermine si le mouvement est un paiement de mise BT taxable
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <param name="sensEcritureDRM">Sens de l'écriture</param>
        /// <param name="vinAlcPaiementMiseBt">Est-ce un paiement mise à BT</param>
        /// <returns><see langword="true"/> si le mouvement est un paiement de mise BT taxable</returns>
        private static bool EstPaiementMiseBtTaxable(string natureMvt, string sensEcritureDRM, bool vinAlcPaiementMiseBt)
        {
            return vinAlcPaiementMiseBt
                   && string.Equals(natureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CreationAchatLogé), StringComparison.Ordinal)
                   && string.Equals(sensEcritureDRM, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.Ordinal);
        }

        /// <summary>
        /// Détermine si le mouvement est une vendange taxable
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <param name="sensEcritureDRM">Sens de l'écriture</param>
        /// <param name="paieTaxeAchVenteVendange">Paiement taxe achat/vente/vendang</param>
        /// <returns><see langword="true"/> si le mouvement est une vendange taxable</returns>
        private static bool EstVendageTaxable(string natureMvt, string sensEcritureDRM, ParametreCst.PaieTaxeAchVenteVendangeEnum paieTaxeAchVenteVendange)
        {
            // The direction that makes a vendange taxable depends on the region setting: entry
            // when paid at the vendange, exit when paid at declaration.
            return string.Equals(natureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Recolte), StringComparison.Ordinal)
                   && ((paieTaxeAchVenteVendange == ParametreCst.PaieTaxeAchVenteVendangeEnum.ACH && string.Equals(sensEcritureDRM, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.Ordinal))
                   || (paieTaxeAchVenteVendange == ParametreCst.PaieTaxeAchVenteVendangeEnum.VEN && string.Equals(sensEcritureDRM, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.Ordinal)));
        }

        /// <summary>
        /// Détermine si le mouvement est une prestation tierce taxable
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <param name="etatFiscalLoge">Etat fiscal logé</param>
        /// <param name="typeCapsule">Type de capsule</param>
        /// <param name="entrFisc">Entreprise fiscale</param>
        /// <returns><see langword="true"/> si le mouvement est une prestation tierce taxable</returns>
        private static bool EstPrestationTiersTaxable(string natureMvt, string etatFiscalLoge, string typeCapsule, EntrFisc entrFisc)
        {
            if (string.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.SortieCapsulesitePreneur), StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(typeCapsule)
                && string.Equals(etatFiscalLoge, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                // cas des capsules
                ParametreCst.ModePaieCapsEnum? modePaiementCapsule = EntrFiscRules.PaiementCapsule(EnumHelper.GetValueOfEnum<ParametreCst.TypeCapsuleEnum>(typeCapsule), entrFisc);
                // Only capsule exits at the taker's site, under CRD, whose EntrFisc pays that
                // capsule type by carrier removal, are taxable. A null payment mode means not
                // taxable.
                return modePaiementCapsule != null && modePaiementCapsule.Value == ParametreCst.ModePaieCapsEnum.EnlevementSvcTransporteur;
            }
            return false;
        }

        /// <summary>
        /// Détermine si une écriture est taxable
        /// </summary>
        /// <param name="entrFisc">Entreprise fiscale</param>
        /// <param name="paramRegion">Param région</param>
        /// <param name="forcerTaxable">Forcer la taxabilité édition/installation Douane Export Corse pas de forcage</param>
        /// <param name="natureMvtCode">Nature du mouvement</param>
        /// <param name="sensEcritureDRMCode">Sens de l'écriture</param>
        /// <param name="modeCirculationCode">Mode de circulation</param>
        /// <param name="etatFiscalLogeCode">Etat fiscal logé</param>
        /// <param name="typeCapsuleCode">Type de capsule</param>
        /// <param name="detentionDroitId">Détention de droit</param>
        /// <param name="vinAlcPaiementMiseBt">Paiement mise à BT</param>
        /// <param name="infoDRMCorse">Information sur la DRM en Corse</param>
        /// <returns><see langword="true"/> si l'écriture est taxable</returns>
        public static bool EstEcritureVinTaxable(EntrFisc entrFisc, ParamRegion paramRegion, bool forcerTaxable, string natureMvtCode,
                                                 string sensEcritureDRMCode, string modeCirculationCode, string etatFiscalLogeCode,
                                                 string typeCapsuleCode, string detentionDroitId, bool vinAlcPaiementMiseBt, InfoDrmCorse infoDRMCorse)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(paramRegion, "paramRegion");

            bool taxable = false;

            // Forced taxability is tested first, so it wins over the acquitted rule below.
            if (forcerTaxable)
            {
                return true;
            }

            #region Arrivage d'un produit non taxable...

            // An acquitted line is never taxable unless forced.
            if (string.Equals(detentionDroitId, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                return false;
            }

            #endregion

            bool estEtablissementAvecIdentifiantCorse = EntrFiscRules.EntrFiscCorse(entrFisc);
            bool estDocumentSortie = EstDocSortie(natureMvtCode, sensEcritureDRMCode);

            // A Corsican establishment with a still or sparkling wine going out by direct sale, or
            // to a Corsican recipient, is not taxable. infoDRMCorse is required only in that case.
            if (estEtablissementAvecIdentifiantCorse && estDocumentSortie)
            {
                Requires.NotNull(infoDRMCorse, "infoDRMCorse");

                if (infoDRMCorse.VinTranqOuMousseux)
                {
                    if (infoDRMCorse.EstVenteDirecte || infoDRMCorse.EstDestinataireCorse)
                    {
                        //Corse --> Métropole
                        return false;
                    }
                }
            }

            // The rules below are tried in turn, and the first one that holds makes the line
            // taxable. Vendange taxability reads paramRegion.ParamRegionDetails, which must
            // therefore be set when the earlier rules fail.
            taxable = estDocumentSortie
           && string.Equals(etatFiscalLogeCode, EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
           && string.Equals(detentionDroitId, DetentionDroitCode.Suspendu, StringComparison.Ordinal)
           && !string.Equals(modeCirculationCode, EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DAA), StringComparison.Ordinal)
           && !string.Equals(modeCirculationCode, EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DSAEx), StringComparison.Ordinal)
           && (entrFisc.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.EnlevementSvcTransporteur && string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(ParametreCst.TypeCapsuleEnum.Banalisee), StringComparison.Ordinal)
                || entrFisc.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.EnlevementSvcTransporteur && string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(ParametreCst.TypeCapsuleEnum.VolontairePerso), StringComparison.Ordinal));

            if (!taxable)
            {
                taxable = string.Equals(natureMvtCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TransfertSVCEnlevementRCAsurSite), StringComparison.Ordinal)
                          && string.Equals(sensEcritureDRMCode, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.Ordinal)
                          && (entrFisc.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.EnlevementSVCSite && string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(ParametreCst.TypeCapsuleEnum.Banalisee), StringComparison.Ordinal)
                              || entrFisc.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.EnlevementSVCSite && string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(ParametreCst.TypeCapsuleEnum.VolontairePerso), StringComparison.Ordinal));
            }

            if (!taxable)
            {
                taxable = EstPaiementMiseBtTaxable(natureMvtCode, sensEcritureDRMCode, vinAlcPaiementMiseBt);
            }

            if (!taxable)
            {
                taxable = estDocumentSortie && EstDocSansCRDHorsDAAetDSAex(modeCirculationCode, etatFiscalLogeCode, typeCapsuleCode);
            }

            if (!taxable)
            {
                taxable = estDocumentSortie && string.Equals(modeCirculationCode, EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DSA), StringComparison.Ordinal)
                          && !string.Equals(typeCapsuleCode, EnumHelper.GetDataValue(ParametreCst.TypeCapsuleEnum.BanaliseeAcquitte), StringComparison.Ordinal);
            }

            if (!taxable)
            {
                taxable = EstVendageTaxable(natureMvtCode, sensEcritureDRMCode, paramRegion.ParamRegionDetails.PaieTaxeAchVenteVendange);
            }

            if (!taxable)
            {
                taxable = EstPrestationTiersTaxable(natureMvtCode, etatFiscalLogeCode, typeCapsuleCode, entrFisc);
            }

            return taxable;
        }

        /// <summary>
        /// Renvoyer le code de la catégorie produit imposable à partir d'une couleur de capsule
        /// </summary>
        /// <param name="couleurCapsuleId">Identifiant de la couleur de la capsule</param>
        /// <returns>Renvoie le code de la catégorie produit imposable à partir de la couleur de la capsule</returns>
        public static string RenvoyerCategPdtImposableCapsule(string couleurCapsuleId)
        {

            // The match is exact and case-sensitive. Any other code, including null, gives an
            // empty string.
            switch (couleurCapsuleId)
            {
                case "1VER":
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "1VERM":
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "1VERV":
                    return ParametreCst.CategPdtImposableCode.VDN;
                case "2BLE":
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "2BLEM":
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "2LIV":
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "2LIVM":
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "3ORA":
                    return ParametreCst.CategPdtImposableCode.Intermediaire;
                case "4JAU":
                    return ParametreCst.CategPdtImposableCode.AlcSup25;
                case "5GRI":
                    return ParametreCst.CategPdtImposableCode.Intermediaire;
                case "6ROU":
                    return ParametreCst.CategPdtImposableCode.Rhum;
                case "7BLA":
                    return ParametreCst.CategPdtImposableCode.AUTRE;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Vérifie qu'on est autorisé à avoir un mouvement négatif sur la ligne
        /// </summary>
        /// <param name="ligne">Ligne à vérifier</param>
        /// <returns><see langword="true"/> si c'est autorisé</returns>
        internal static bool EstMouvementNegatifInterdit(MvtComptaMatDetail ligne)
        {
            // Negative quantity or volume is allowed only for the four loss and emptying natures.
            // A non-negative line is never refused.
            if (ligne.Quantite < 0 || ligne.Volume < 0)
            {
                var natureMouvement = EnumHelper.GetValueOfEnum<MvtComptaMatNature>(ligne.MvtComptaMatNatureId);

                return natureMouvement != MvtComptaMatNature.PerteDivers &&
                       natureMouvement != MvtComptaMatNature.VidangesAutres &&
                       natureMouvement != MvtComptaMatNature.VidangesAutres2 &&
                       natureMouvement != MvtComptaMatNature.PertesNonReconduites;
            }

            return false;
        }

        /// <summary>
        /// Indique si le mouvement est de Type Mvt 'ProduitVinAlc'
        /// </summary>
        /// <param name="typeMvt">Code NmComptaMatSens</param>
        /// <returns>booleen</returns>
        public static bool EstMouvementTypeVinAlcool(string typeMvt)
        {
            return string.Equals(typeMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Indique si le mouvement est en sursis de droits
        /// </summary>
        /// <param name="detentionDroitId">Code NmComptaMatSens</param>
        /// <returns>booleen</returns>
        public static bool EstMouvementEnSuspensionDeDroits(string detentionDroitId)
        {
            // Case is ignored. A null code does not match.
            return string.Compare(detentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Détermine le type de commercialisation en fonction du type de commercialisation du lot et de sa date de tirage.
        /// <br />
        /// Utilisé lors des validations des écritures RCAs en données saisies, dans la création des mouvements comptamat
        /// </summary>
        /// <param name="typeCommercialisationLot">Le type de commercialisation du lot</param>
        /// <param name="estLotInscritEnComptaMatiere">Si vrai, alors le lot est inscrit en comptabilité matière</param>
        /// <param name="nrLot">Le numéro du lot a utiliser dans le message d'erreur (optionnel)</param>
        /// <param name="dtTirage">La date de tirage du lot</param>
        /// <param name="dt">La date du mouvement comptamat que l'on vérifie</param>
        /// <returns>Retourne le type de commercialisation pour le mouvement comptabilité matière, et ajoute l'erreur correspondante si le lot n'est pas commercialisable</returns>
        public static Lanlavik.Data.BusinessResult<TypeCommercialisationEnum> DonnerTypeCommercialisationComptaMatRCA(TypeCommercialisationEnum typeCommercialisationLot,
                                                                                                                    bool estLotInscritEnComptaMatiere,
                                                                                                                    string nrLot,
                                                                                                                    DateTime? dtTirage,
                                                                                                                    DateTime dt)
        {
            var businessResult = new Lanlavik.Data.BusinessResult<TypeCommercialisationEnum>();

            switch (typeCommercialisationLot)
            {
                case TypeCommercialisationEnum.Commercialisable:
                {
                    businessResult.Value = TypeCommercialisationEnum.Commercialisable;

                    break;
                }
                case TypeCommercialisationEnum.NonCommercialisable:
                {
                    // Vérifie avant tout que l'on en est pas à la date d'inventaire client (où le lot devient commercialisable)
                    if (DateTime.Compare(VinAlcRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(dtTirage.Value), dt) > 0)
                    {
                        // Before the reference date, an already-registered lot is refused. After
                        // it, a not-yet-registered lot is refused.
                        if (estLotInscritEnComptaMatiere)
                        {
                            // Il faut que le lot ne soit pas déjà inscrit en comptabilité matière
                            businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMatDetail.LotNonCommercialisableDejaInscritComptaMat, BusinessErrorResComptaMat.MvtComptaMatDetail.LotNonCommercialisableDejaInscritComptaMatFmt,
                                                    nrLot, ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
                        }
                        else
                        {
                            businessResult.Value = TypeCommercialisationEnum.NonCommercialisable;
                        }
                    }
                    // On n'est pas une date d'inventaire client
                    else
                    {
                        // Si le lot est inscrit en comptamat, alors il est consommable
                        if (estLotInscritEnComptaMatiere)
                        {
                            businessResult.Value = TypeCommercialisationEnum.ConsommableDefinitivementComptaMat;
                        }
                        else
                        {
                            businessResult.AddError(BusinessErrorKindsComptaMat.MvtComptaMatDetail.LotNonCommercialisablePasEncoreInscritComptaMat, BusinessErrorResComptaMat.MvtComptaMatDetail.LotNonCommercialisablePasEncoreInscritComptaMatFmt,
                                                    nrLot, ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
                        }
                    }

                    break;
                }
                case TypeCommercialisationEnum.ConsommableDefinitivementComptaMat:
                {
                    businessResult.Value = TypeCommercialisationEnum.ConsommableDefinitivementComptaMat;

                    break;
                }

                default:
                {
                    // A type outside the three handled values throws rather than returning a
                    // result.
                    throw new ArgumentException("Type de commercialisation inconnue TypeCommercialisationEnum");
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Détermine le type de commercialisation en fonction du type de commercialisation du lot et de sa date de tirage.
        /// <br />
        /// Sert uniquement dans le cadre de l'inventaire administratif, en revanche aucune erreur n'est renvoyée pour ne pas bloquer les inventaires
        /// </summary>
        /// <param name="typeCommercialisationLot">Le type de commercialisation du lot</param>
        /// <param name="dtTirage">La date de tirage du lot</param>
        /// <param name="dtInventaire">La date de l'inventaire administratif</param>
        /// <returns>Retourne le type de commercialisation pour le mouvement comptabilité matière</returns>
        public static Lanlavik.Data.BusinessResult<TypeCommercialisationEnum> DonnerTypeCommercialisationComptaMatRCAPourInventaire(TypeCommercialisationEnum typeCommercialisationLot, DateTime? dtTirage, DateTime dtInventaire)
        {
            var businessResult = new Lanlavik.Data.BusinessResult<TypeCommercialisationEnum>();

            switch (typeCommercialisationLot)
            {
                case TypeCommercialisationEnum.Commercialisable:
                {
                    businessResult.Value = TypeCommercialisationEnum.Commercialisable;

                    break;
                }
                case TypeCommercialisationEnum.NonCommercialisable:
                {
                    // Vérifie avant tout que l'on en est pas à la date d'inventaire client (où le lot devient commercialisable)
                    if (DateTime.Compare(VinAlcRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(dtTirage.Value), dtInventaire) > 0)
                    {
                        businessResult.Value = TypeCommercialisationEnum.NonCommercialisable;
                    }
                    else
                    {
                        businessResult.Value = TypeCommercialisationEnum.ConsommableDefinitivementComptaMat;
                    }

                    break;
                }
                case TypeCommercialisationEnum.ConsommableDefinitivementComptaMat:
                {
                    businessResult.Value = TypeCommercialisationEnum.ConsommableDefinitivementComptaMat;

                    break;
                }

                default:
                {
                    throw new ArgumentException("Type de commercialisation inconnue TypeCommercialisationEnum");
                }
            }

            return businessResult;
        }

        /// <summary>
        /// En comptabilité matière, on sait si le contenant est un loge, ou si le vin est en vrac, il faut donc réucpérer le type côté logiciel.
        /// </summary>
        /// <param name="estLoge">est-ce un loge ?</param>
        /// <returns>le type contenant trouvé dans les listes de logiciel</returns>
        public static ParametreCst.TypeContenant DonnerTypeContenant(bool estLoge)
        {
            if (!estLoge)
                return ParametreCst.TypeContenant.Vrac;
            return ParametreCst.TypeContenant.Loge;
        }


        /// <summary>
        /// Donner une chaîne de caractère regroupant les code son type des contenants
        /// </summary>
        /// <param name="listeContenantId">Liste des identifiants d'un contenant</param>
        /// <param name="dicoCodeContenant">Dictionnaire contenant les informations utiles sur les contenants</param>
        /// <returns>Retourner une chaine regroupant les informations</returns>
        public static string DonnerInfoContenants(IEnumerable<Guid> listeContenantId, Dictionary<Guid, string> dicoCodeContenant)
        {
            Requires.NotNull(listeContenantId, nameof(listeContenantId));
            Requires.NotNull(dicoCodeContenant, nameof(dicoCodeContenant));
            var builder = new System.Text.StringBuilder();

            foreach (var item in listeContenantId)
            {
                string value = string.Empty;
                // Ids without a code are skipped silently. The separator is added only between
                // codes that were found, so there is no leading or trailing ';'.
                if (dicoCodeContenant.TryGetValue(item, out value))
                {
                    if (builder.Length > 0)
                        builder.Append(";");
                    builder.Append(value);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Donner les mouvements utilisés pour les RCAs de ventes autorisées
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<MvtComptaMatNature> DonnerMvtsComptaMatNatureAutorisesRCAVente()
        {
            yield return MvtComptaMatNature.VenteCapsulée;
            yield return MvtComptaMatNature.VenteCapsuléeB;
            yield return MvtComptaMatNature.VenteCapsuleeLoge;
            yield return MvtComptaMatNature.VenteCapsuleeLogeB;
            yield return MvtComptaMatNature.VenteCapsuleeVrac;
            yield return MvtComptaMatNature.VenteCapsuleeVracB;
            yield return MvtComptaMatNature.VenteEnVrac;
            yield return MvtComptaMatNature.VenteEnVracB;
        }

        /// <summary>
        /// Détermine si le code mouvementComptaMatNature fait partie des CRD
        /// </summary>
        /// <param name="mvtComptaMatNature"></param>
        /// <returns></returns>
        public static bool EstMvtComptaMatNatureCRD(MvtComptaMatNature mvtComptaMatNature)
        {
            switch (mvtComptaMatNature)
            {
                case MvtComptaMatNature.VenteCapsulée:
                case MvtComptaMatNature.VenteCapsuleeVrac:
                case MvtComptaMatNature.VenteCapsuleeLogeB:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Détermine si une écriture nécessite un compteur douane 
        /// </summary>
        /// <param name="mvtComptaMatDetail">Mvt comptamat detail</param>
        /// <returns><see langword="true"/> si le mouvement nécessite un compteur douane</returns>
        public static bool EstMouvementNecessitantCompteurDouane(MvtComptaMatDetail mvtComptaMatDetail)
        {
            Requires.NotNull(mvtComptaMatDetail, nameof(mvtComptaMatDetail));
            // A counter is needed only when none is set yet, the line has a movement title detail,
            // and the line is not on the bottle register.
            return !mvtComptaMatDetail.CompteurDouane.HasValue && !GuidHelper.IsNullOrEmpty(mvtComptaMatDetail.TitreMvtDetailId) && !string.Equals(mvtComptaMatDetail.RegistreId, EnumHelper.GetDataValue(ParametreCst.Registre.RegistreBouteilles), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Indique si l'utilisation des capsules est activée en RCA
        /// </summary>
        /// <param name="entrFisc">Entreprise fiscale</param>
        /// <returns><see langword="true"/> si la capsulisation est possible</returns>
        public static bool EstCapsulesUtiliseesComptaMat(EntrFisc entrFisc)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));


            return entrFisc.CapsPersoUtilisee || entrFisc.CapsBanalUtilisee || entrFisc.CapsBanacUtilisee;
        }

        /// <summary>
        /// Renvoie les natures de mouvements considerés comme après un retour de travail à facon
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<MvtComptaMatNature> DonnerNaturesRetourTravailAFacon()
        {
            yield return MvtComptaMatNature.CompensationDRM;
            yield return MvtComptaMatNature.EntréeTransfertInterneccessionetAchat;
            yield return MvtComptaMatNature.EntréeSursisdetaxationtransfertObt;
            yield return MvtComptaMatNature.TransfertSVCEnlevementsurSite;
            yield return MvtComptaMatNature.SortieCapsulesitePreneur;
        }

        /// <summary>
        /// Renovie si mouvement correspond à un retour de travail à façon
        /// </summary>
        /// <param name="nature"></param>
        /// <returns></returns>
        public static bool EstRetourTravailAFacon(ParametreCst.MvtComptaMatNature nature)
        {
            // A linear search over five natures.
            return DonnerNaturesRetourTravailAFacon().Contains(nature);
        }

        public static bool EstRetourTravailAFacon(string natureId)
        {
            // The string id is converted to the enum before the lookup.
            return EstRetourTravailAFacon(EnumHelper.GetValueOfEnum<MvtComptaMatNature>(natureId));
        }
        #endregion

        #endregion FUNCTIONS

        #endregion PUBLIC
    }
}
