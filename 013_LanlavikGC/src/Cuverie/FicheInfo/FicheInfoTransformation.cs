/*
 * Turns a change to a cuverie content into a compta-matière movement, but only when the first
 * linked fiscal entity's postal country matches the Pays_Espagne code. VersMvtComptaMat compares
 * the new product of the content being saved with the product of each prior content. For each
 * pair, RenvoyerTypeMvtComptaMat picks a register movement type and a declassement flag.
 * AlimenterMvtComptaMatDetail then adds exit and entry details, each filled by
 * RenseignerCommunMvtComptaMatetail, to one MvtComptaMat shared by all these calls. If any detail
 * was produced, the movement is stamped and checked by MvtComptaMatRules.Controler with campaign
 * and fiscal-entity data from the supplier; otherwise Value is left unset and no control runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Entities.Entities.Produits;

using Lanlavik.GC.Cuverie.FicheInfo;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Traçabilite;

using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Entities.Entities.Parametre;
using Lanlavik.GC.ComptaMat.Entities.Entities.Declarations;


namespace Lanlavik.GC.Cuverie.FicheInfo
{
    /// <summary>
    /// Holds no state of its own: every list, dictionary and lookup it needs comes from the
    /// FournisseurCuverieMvtComptaMat passed to each call.
    /// </summary>
    public static class FicheInfoTransformation
    {
        #region Instance publique (Méthode)

        /// <summary>
        /// Transformation des opérations de cuverie en opérations de compta-matière.
        /// </summary>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(ContenuListe contenuASauver, DateTime dt, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            var result = new BusinessResult<MvtComptaMat>();
            var mvtComptaMat = new MvtComptaMat();
            // A fresh Guid per call, so two calls on the same content yield two distinct
            // movements.
            mvtComptaMat.Id = System.Guid.NewGuid();
            Produit produitCourant = null;
            // When the saved content has no product, produitCourant stays null, and
            // RenvoyerTypeMvtComptaMat treats that side as absent rather than failing.
            if (contenuASauver.ProduitId.HasValue)
                produitCourant = fournisseurDonnees.ListeProduit.Find(p => p.Id.IsEqual(contenuASauver.ProduitId));
            // Each entry of ListeContenu is a before-save state compared against the single
            // contenuASauver; details from every entry accumulate in the same movement.
            foreach (var contenuAvantSauvegarde in fournisseurDonnees.ListeContenu)
            {
                // The test reads only ListeInfosLieesEntrFisc[0], so it gives the same answer on
                // every pass; when it is false no detail is ever added.
                if (EstEntrFiscEspagne(fournisseurDonnees))
                {
                    // Index 0 exists here because EstEntrFiscEspagne returns false on a null or
                    // empty list; only this first info is used for every detail's fiscal entity
                    // and campaign.
                    var infosLiees = fournisseurDonnees.ListeInfosLieesEntrFisc[0];
                    Produit produitAvantSauvegarde = null;
                    if (contenuAvantSauvegarde.ProduitId.HasValue)
                        produitAvantSauvegarde = fournisseurDonnees.ListeProduit.Find(p => p.Id.IsEqual(contenuAvantSauvegarde.ProduitId));
                    bool declassement;
                    // declassement comes back as a separate flag, since a quality change between
                    // two wines can add details even when no movement type is returned.
                    var typeMvtRegistreCourant = RenvoyerTypeMvtComptaMat(produitAvantSauvegarde, produitCourant, fournisseurDonnees, out declassement);
                    AlimenterMvtComptaMatDetail(mvtComptaMat, contenuAvantSauvegarde, contenuASauver, produitAvantSauvegarde, produitCourant, dt, infosLiees, typeMvtRegistreCourant, declassement, fournisseurDonnees);
                }
            }

            // With no details, the method skips stamping and control, so nothing is validated for
            // an empty movement.
            if (!mvtComptaMat.Details.IsNullOrEmpty())
            {
                mvtComptaMat.DtReference = dt;
                mvtComptaMat.EstModifMvtAnterieur = false;
                // Value is assigned before the control runs; Merge then adds the control's outcome
                // to the same result.
                result.Value = mvtComptaMat;

                // These collections deduplicate the linked infos. Campaigns are keyed by Id,
                // fiscal entities and their StatutDeclarant by EntrFisc Id, and the first
                // occurrence wins. For example, two infos sharing one EntrFisc give a single entry
                // in each dictionary.
                var campagnes = new List<Lanlavik.GC.ComptaMat.Parametre.Campagne>();
                var statutDeclarant = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>();
                var entrefiscs = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.EntrFisc>();
                var parametreEntrFisc = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParamEntrFisc>();
                foreach (var info in fournisseurDonnees.ListeInfosLieesEntrFisc)
                {
                    if (!campagnes.Exists(camp => camp.Id.IsEqual(info.CampagneCourante.Id)))
                        campagnes.Add(info.CampagneCourante);
                    if (!entrefiscs.ContainsKey(info.EntrFisc.Id))
                        entrefiscs.Add(info.EntrFisc.Id, info.EntrFisc);
                    if (!statutDeclarant.ContainsKey(info.EntrFisc.Id))
                        statutDeclarant.Add(info.EntrFisc.Id, info.EntrFisc.StatutDeclarant);
                    // ParamEntrFic may be null, and such infos simply add no parameter entry.
                    if (info.ParamEntrFic != null && !parametreEntrFisc.ContainsKey(info.ParamEntrFic.Id))
                        parametreEntrFisc.Add(info.ParamEntrFic.Id, info.ParamEntrFic);
                }

                ParamPourControleEntrFisc paramPourControleEntrFisc = new ParamPourControleEntrFisc(entrefiscs, parametreEntrFisc);

                result.Merge(MvtComptaMatRules.Controler(mvtComptaMat, campagnes, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, statutDeclarant, paramPourControleEntrFisc));
            }

            return result;
        }


        /// <summary>
        /// Alimente les détails d'un mouvement de compta-mat.
        /// </summary>
        private static void AlimenterMvtComptaMatDetail(
                                                            MvtComptaMat mvtComptaMat,
                                                            ContenuListe contenuAvantSauvegarde,
                                                            ContenuListe contenuASauver,
                                                            Produit ancienProduit,
                                                            Produit nouveauProduit,
                                                            DateTime dt,
                                                            InfosLieesEntrFiscInterv infosLiees,
                                                            DeclarationCst.TypeMvtRegistreEnum? typeMvtRegistreCourant,
                                                            bool declassement,
                                                            FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            // Adds details according to the movement type: each branch pairs an exit of one
            // product with an entry of another on a given register. The declassement block at the
            // end runs independently of the branch taken. Each detail is filled, added to the
            // list, then given its sens, registre and type. A null type adds nothing here except
            // through that declassement block.
            if (typeMvtRegistreCourant.HasValue && typeMvtRegistreCourant == DeclarationCst.TypeMvtRegistreEnum.CV_PertePartielle)
            {
                //On crée le mvt de sortie
                MvtComptaMatDetail mvtComptaMatDetailSortieNouveauProduit = new MvtComptaMatDetail();
                // Quantities and container come from the prior content, while the millesime is the
                // saved content's, because the new product replaces the old in the same container.
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailSortieNouveauProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailSortieNouveauProduit);
                mvtComptaMatDetailSortieNouveauProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                mvtComptaMatDetailSortieNouveauProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai11_12_13);
                mvtComptaMatDetailSortieNouveauProduit.TypeMvtRegistreId = typeMvtRegistreCourant;

                //Si le produit est un vin, on crée en plus un mvt de sortie du TAV
                if (CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId))
                {
                    MvtComptaMatDetail mvtComptaMatDetailSortieTAVNouveauProduit = new MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailSortieTAVNouveauProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                    mvtComptaMat.Details.Add(mvtComptaMatDetailSortieTAVNouveauProduit);
                    mvtComptaMatDetailSortieTAVNouveauProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    mvtComptaMatDetailSortieTAVNouveauProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai13);
                    mvtComptaMatDetailSortieTAVNouveauProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.TAV_Perte;
                }

                // The old product leaves with its own prior millesime, recorded on MvtCai17 as
                // CV_PerteService17.
                MvtComptaMatDetail mvtComptaMatDetailEntreeAncienProduit = new MvtComptaMatDetail();
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailEntreeAncienProduit, contenuAvantSauvegarde, ancienProduit, contenuAvantSauvegarde.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeAncienProduit);
                mvtComptaMatDetailEntreeAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                mvtComptaMatDetailEntreeAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                mvtComptaMatDetailEntreeAncienProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.CV_PerteService17;

                //On crée un mouvement comptable de perte supplémentaire si le contenu est en cuve
                if (mvtComptaMatDetailEntreeAncienProduit.TypeContenantId == EnumHelper.GetDataValue(ParametreCst.TypeContenant.EnCuve))
                {
                    MvtComptaMatDetail mvtComptaMatDetailEntreeBIBAncienProduit = new MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailEntreeBIBAncienProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                    mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeBIBAncienProduit);
                    mvtComptaMatDetailEntreeBIBAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    mvtComptaMatDetailEntreeBIBAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                    mvtComptaMatDetailEntreeBIBAncienProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.MvtCVPertePrestation;
                }
            }
            else if (typeMvtRegistreCourant.HasValue && typeMvtRegistreCourant == DeclarationCst.TypeMvtRegistreEnum.AU_Classement)
            {
                // Each side is checked for null and for VIN on its own, so this branch adds zero,
                // one or two MvtCai13 details.
                if (ancienProduit != null && CuverieCst.TypeProduit.VIN.Equals(ancienProduit.TypeProduitId))
                {
                    MvtComptaMatDetail mvtComptaMatDetailEntreeAncienProduit = new MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailEntreeAncienProduit, contenuAvantSauvegarde, ancienProduit, contenuAvantSauvegarde.MillesimeId, dt, infosLiees, fournisseurDonnees);
                    mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeAncienProduit);
                    mvtComptaMatDetailEntreeAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    mvtComptaMatDetailEntreeAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai13);
                    mvtComptaMatDetailEntreeAncienProduit.TypeMvtRegistreId = typeMvtRegistreCourant;
                }

                if (nouveauProduit != null && CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId))
                {
                    MvtComptaMatDetail mvtComptaMatDetailSortieNouveauProduit = new MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailSortieNouveauProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                    mvtComptaMat.Details.Add(mvtComptaMatDetailSortieNouveauProduit);
                    mvtComptaMatDetailSortieNouveauProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    mvtComptaMatDetailSortieNouveauProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai13);
                    mvtComptaMatDetailSortieNouveauProduit.TypeMvtRegistreId = typeMvtRegistreCourant;
                }
            }
            else if (typeMvtRegistreCourant.HasValue && typeMvtRegistreCourant == DeclarationCst.TypeMvtRegistreEnum.CV_Sortie)
            {
                // Reached for RAIS becoming MOUT: the old product leaves and the new one enters,
                // both on MvtCai17.
                MvtComptaMatDetail mvtComptaMatDetailEntreeAncienProduit = new MvtComptaMatDetail();
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailEntreeAncienProduit, contenuAvantSauvegarde, ancienProduit, contenuAvantSauvegarde.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeAncienProduit);
                mvtComptaMatDetailEntreeAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                mvtComptaMatDetailEntreeAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                mvtComptaMatDetailEntreeAncienProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.CV_PerteService17;

                MvtComptaMatDetail mvtComptaMatDetailSortieNouveauProduit = new MvtComptaMatDetail();
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailSortieNouveauProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailSortieNouveauProduit);
                mvtComptaMatDetailSortieNouveauProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                mvtComptaMatDetailSortieNouveauProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                mvtComptaMatDetailSortieNouveauProduit.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.CV_Sortie;
            }

            // declassement is true only when both products are VIN and their VinAlc QualiteAlcId
            // values differ, so both products exist here. The pair is added after any branch
            // above, and only for content without a CondiBtId.
            if (declassement && contenuAvantSauvegarde.ContenantListe.CondiBtId.IsNullOrEmpty())
            {
                MvtComptaMatDetail mvtComptaMatDetailEntreeAncienProduit = new MvtComptaMatDetail();
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailEntreeAncienProduit, contenuAvantSauvegarde, nouveauProduit, contenuASauver.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeAncienProduit);
                mvtComptaMatDetailEntreeAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                mvtComptaMatDetailEntreeAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                mvtComptaMatDetailEntreeAncienProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.MvCV_EntreeRP;


                MvtComptaMatDetail mvtComptaMatDetailSortieAncienProduit = new MvtComptaMatDetail();
                RenseignerCommunMvtComptaMatetail(mvtComptaMatDetailSortieAncienProduit, contenuAvantSauvegarde, ancienProduit, contenuAvantSauvegarde.MillesimeId, dt, infosLiees, fournisseurDonnees);
                mvtComptaMat.Details.Add(mvtComptaMatDetailSortieAncienProduit);
                mvtComptaMatDetailSortieAncienProduit.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                mvtComptaMatDetailSortieAncienProduit.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17);
                mvtComptaMatDetailSortieAncienProduit.TypeMvtRegistreId = CuverieCst.TypeMvtRegistre.CV_ArriveeService17;


            }
        }

        #endregion Instance publique (Méthode)

        #region Instance privée (Méthode)

        /// <summary>
        /// Returns true only when the list is non-empty, its first entry has an EntrFisc, and that
        /// entity's postal country equals the Pays_Espagne value stored under Code_Iso2; later
        /// entries are ignored.
        /// </summary>
        private static bool EstEntrFiscEspagne(FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            if (fournisseurDonnees.ListeInfosLieesEntrFisc.IsNullOrEmpty())
                return false;

            var infosLiees = fournisseurDonnees.ListeInfosLieesEntrFisc[0];

            // AdressePostale is read without a null check, so a fiscal entity without a postal
            // address throws here.
            return infosLiees.EntrFisc != null && infosLiees.EntrFisc.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2];
        }

        /// <summary>
        /// Renseigne les informations communes du mouvement comptable
        /// </summary>
        private static void RenseignerCommunMvtComptaMatetail(
                                                            MvtComptaMatDetail mvtComptaMatDetail,
                                                            ContenuListe contenuListe,
                                                            Produit produitUtilise,
                                                            Guid? millesimeId,
                                                            DateTime dt,
                                                            InfosLieesEntrFiscInterv infosLiees,
                                                            FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            // The Id is set first because it is copied into the cuverie sub-record below.
            // produitUtilise and infosLiees.EntrFisc must be non-null, since their members are
            // read unguarded.
            mvtComptaMatDetail.Id = Guid.NewGuid();
            mvtComptaMatDetail.Dt = dt;
            mvtComptaMatDetail.EntrFiscId = infosLiees.EntrFisc.Id;
            mvtComptaMatDetail.CampagneId = infosLiees.CampagneCourante.Id;
            mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // A null millesimeId leaves MillesimeId at whatever the detail already held.
            if (millesimeId.HasValue)
                mvtComptaMatDetail.MillesimeId = millesimeId.Value;
            mvtComptaMatDetail.VinAlcId = produitUtilise.FamPdtId;
            mvtComptaMatDetail.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie();
            mvtComptaMatDetail.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
            mvtComptaMatDetail.MvtComptaMatDetailCuverie.ProduitId = produitUtilise.Id;
            mvtComptaMatDetail.MvtComptaMatDetailCuverie.ContenantId = contenuListe.ContenantId;
            mvtComptaMatDetail.Reference = produitUtilise.Code;
            // Three cases: conditioned and found, conditioned but not found in
            // ListeConditionnement, or in cuve with no CondiBtId.
            if (!contenuListe.ContenantListe.CondiBtId.IsNullOrEmpty())
            {
                var conditionnement = fournisseurDonnees.ListeConditionnement.FirstOrDefault(x => x.Id.IsEqual(contenuListe.ContenantListe.CondiBtId.Value));
                if (conditionnement != null)
                {
                    mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.EnCondi);
                    if (conditionnement.EstBib)
                        mvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Bib;
                    else
                        mvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Condi;
                    // Counts whole units. For example, a current quantity of 100 with a
                    // conditionnement Volume of 0.75 gives 133.33, floored to 133; the remainder
                    // is dropped, while Volume below still holds 100.
                    mvtComptaMatDetail.Quantite = (int)Math.Floor(contenuListe.CalculerQuantiteCourante() / conditionnement.Volume);
                    mvtComptaMatDetail.Centilisation = conditionnement.Volume;
                }
                else
                {
                    // A CondiBtId with no matching conditionnement falls back to the raw quantity
                    // with Centilisation 1, leaving TypeContenantId and TypeConditionnementId
                    // unset.
                    mvtComptaMatDetail.Quantite = Convert.ToDouble(contenuListe.CalculerQuantiteCourante());
                    mvtComptaMatDetail.Centilisation = 1;
                }
            }
            else
            {
                mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.EnCuve);
                // Only wine gets Vrac; other product types in cuve keep their previous
                // TypeConditionnementId.
                if (CuverieCst.TypeProduit.VIN.Equals(produitUtilise.TypeProduitId))
                    mvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                mvtComptaMatDetail.Quantite = Convert.ToDouble(contenuListe.CalculerQuantiteCourante());
                mvtComptaMatDetail.Centilisation = 1;
            }
            // Volume is always the raw current quantity, whatever unit count was stored in
            // Quantite.
            mvtComptaMatDetail.Volume = contenuListe.CalculerQuantiteCourante();
            mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.MvtEspagneCuverie);
            // The movement type and derived product depend only on the product's type, through
            // ProduitRulesCV.
            mvtComptaMatDetail.TypeMvtId = ProduitRulesCV.DonnerTypeMvtComptaMat(produitUtilise.TypeProduitId);
            mvtComptaMatDetail.ProduitDeriveId = ProduitRulesCV.DonnerProduitDerive(produitUtilise.TypeProduitId);
            // Degre takes the latest reading of the degree criterion for this content, ordered by
            // Dt. If the group is missing or empty, no reading matches, or the value is null,
            // Degre is left untouched.
            var regroupementMesureHistorique = fournisseurDonnees.ListeRegroupementMesureHistoriques.Find(x => x.ContenuId.IsEqual(contenuListe.Id));
            if (regroupementMesureHistorique != null && !regroupementMesureHistorique.MesureHistoriques.IsNullOrEmpty())
            {
                var mesureHistorique = regroupementMesureHistorique.MesureHistoriques.Where(x => x.CritereMesureId.IsEqual(fournisseurDonnees.CritereMesureDegre.Id)).OrderBy(x => x.Dt).LastOrDefault();
                if (mesureHistorique != null && mesureHistorique.ValeurNumerique.HasValue)
                    mvtComptaMatDetail.Degre = mesureHistorique.ValeurNumerique.Value;
            }
        }

        /// <summary>
        /// Tests run in order and the first match wins. For example, MOUT becoming VIN yields
        /// CV_PertePartielle because that test comes before the one-side-VIN test, which would
        /// otherwise give CV_PartielP. Two null products give null and no declassement.
        /// </summary>
        private static DeclarationCst.TypeMvtRegistreEnum? RenvoyerTypeMvtComptaMat(Produit ancienProduit, Produit nouveauProduit, FournisseurCuverieMvtComptaMat fournisseurDonnees, out bool declassement)
        {
            DeclarationCst.TypeMvtRegistreEnum? typeMvt = null;
            declassement = false;
            if (ancienProduit != null || nouveauProduit != null)
            {
                // A missing product counts only when the other side is VIN; a null paired with a
                // non-VIN product falls through and returns null. Short-circuiting keeps the null
                // side from being dereferenced.
                if ((ancienProduit == null && CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId)) || (nouveauProduit == null && CuverieCst.TypeProduit.VIN.Equals(ancienProduit.TypeProduitId)))
                {
                    typeMvt = CuverieCst.TypeMvtRegistre.CV_PartielP;
                }
                else if (ancienProduit != null && nouveauProduit != null)
                {
                    // RAIS becoming MOUT maps to CV_Sortie, which AlimenterMvtComptaMatDetail
                    // turns into an MvtCai17 exit and entry pair.
                    if (CuverieCst.TypeProduit.RAIS.Equals(ancienProduit.TypeProduitId) && CuverieCst.TypeProduit.MOUT.Equals(nouveauProduit.TypeProduitId))
                    {
                        typeMvt = DeclarationCst.TypeMvtRegistreEnum.CV_Sortie;
                    }

                    else if (((CuverieCst.TypeProduit.MOUT.Equals(ancienProduit.TypeProduitId) || CuverieCst.TypeProduit.RAIS.Equals(ancienProduit.TypeProduitId))) && (CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId) || CuverieCst.TypeProduit.LIES.Equals(nouveauProduit.TypeProduitId)))
                    {
                        typeMvt = DeclarationCst.TypeMvtRegistreEnum.CV_PertePartielle;
                    }
                    else if ((CuverieCst.TypeProduit.VIN.Equals(ancienProduit.TypeProduitId) && !CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId)) || (!CuverieCst.TypeProduit.VIN.Equals(ancienProduit.TypeProduitId) && CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId)))
                    {
                        // Exactly one side is VIN here, after the MOUT or RAIS cases are excluded.
                        // For example, LIES becoming VIN, or VIN becoming LIES, gives CV_PartielP.
                        typeMvt = CuverieCst.TypeMvtRegistre.CV_PartielP;
                    }
                    else if (CuverieCst.TypeProduit.VIN.Equals(ancienProduit.TypeProduitId) && CuverieCst.TypeProduit.VIN.Equals(nouveauProduit.TypeProduitId))
                    {
                        // Between two wines, the type is set only for a tranquille/effervescent
                        // switch and otherwise stays null. If either FamPdtId or VinAlc is
                        // missing, the result is null with no declassement.
                        VinAlc vinAlcAncien = null;
                        VinAlc vinAlcNouveau = null;
                        if (ancienProduit.FamPdtId.HasValue)
                        {
                            if (nouveauProduit.FamPdtId.HasValue)
                            {
                                vinAlcAncien = fournisseurDonnees.VinAlcUtilise(ancienProduit.FamPdtId);
                                vinAlcNouveau = fournisseurDonnees.VinAlcUtilise(nouveauProduit.FamPdtId);
                                if (vinAlcAncien != null && vinAlcNouveau != null)
                                {
                                    // TypeVinAlcId.Value is read on both VinAlc, so each must have
                                    // a type set.
                                    if ((VinAlcRules.EstVinTranquille(vinAlcAncien.TypeVinAlcId.Value) && VinAlcRules.EstVinEffervescent(vinAlcNouveau.TypeVinAlcId.Value))
                                        || (VinAlcRules.EstVinTranquille(vinAlcNouveau.TypeVinAlcId.Value) && VinAlcRules.EstVinEffervescent(vinAlcAncien.TypeVinAlcId.Value)))
                                    {
                                        typeMvt = CuverieCst.TypeMvtRegistre.CV_PartielP;
                                    }
                                    // Set whenever both VinAlc are found, independently of the
                                    // switch test, so a switch that also changes quality returns
                                    // CV_PartielP with declassement true.
                                    declassement = vinAlcAncien.QualiteAlcId != vinAlcNouveau.QualiteAlcId;
                                }
                            }
                        }
                    }
                }
            }

            return typeMvt;
        }

        #endregion Instance privée (Méthode)
    }
}
