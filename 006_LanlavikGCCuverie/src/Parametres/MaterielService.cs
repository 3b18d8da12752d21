using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// WCF service for equipment records. Every public operation creates its own BusinessResult and
    /// returns it through the out parameter, so callers always read a fresh result.
    /// </summary>
    public class MaterielService : Lanlavik.ServiceModel.ServiceBase, IMaterielService
    {
        /// <summary>
        /// Charger le matériel à partir de son Id
        /// </summary>
        /// <param name="materielId">Id du materiel à charger</param>
        /// <param name="br">Data access session</param>
        /// <returns>Materiel si trouvé dans la BD, null sinon</returns>
        public Materiel ChargerMaterielParId(Guid materielId, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger l'entité
            br = new BusinessResult();

            // Appel de la méthode charger materiel par Id
            return MaterielDAL.ChargerMaterielParId(materielId, br);
        }

        /// <summary>
        /// Récupère la liste de tous les matériels de cuverie.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des matériels de cuverie</returns>
        public List<Materiel> ChargerMateriels(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();

            // An empty table is returned as the DAL gives it. Errors are reported through br
            // rather than thrown.
            return MaterielDAL.ChargerMateriels(br);
        }

        /// <summary>
        /// Récupère la liste des matériel de cuverie correspondant au filtre.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche de matériel.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des matériels de cuverie filtrés</returns>
        public List<Materiel> ChargerMaterielsAvecFiltre(MaterielLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();

            return MaterielDAL.ChargerMaterielsAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Enregistre les informations d'un matériel dans la base de données. Si le matériel n'existe pas encore, un nouveau enregistrement est inséré.
        /// </summary>
        /// <param name="materiel">Materiel à enregistrer</param>
        /// <param name="br">Data access session</param>
        public void SauverMateriel(Materiel materiel, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour sauver l'entité
            br = new BusinessResult();

            // The session is completed only at the end. Any early return leaves it uncompleted, so
            // the update and insert are not committed together when a step fails.
            using (var session = new Lanlavik.GC.Common.GCDataAccessSession(br, typeof(MaterielService)))
            {
                // Contrôle du materiel
                this.Controler(materiel, br);
                // Rule violations found by Controler reach br through the merge, so a duplicate
                // code or a bad retirement date stops the save before any write.
                if (!br.IsSuccess)
                {
                    return;
                }

                // Modification du Materiel
                var bDejaExistant = MaterielDAL.ModifierMateriel(materiel, br);
                // The modify call reports whether a row already existed. Checking br first keeps a
                // failed update from being followed by an insert of the same record.
                if (!br.IsSuccess)
                {
                    return;
                }

                // Si pas déjà existant, ajouter le materiel
                if (!bDejaExistant)
                {
                    // Ajout du materiel
                    MaterielDAL.AjouterMateriel(materiel, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                // Reached only when control, modify and, if needed, add all succeeded.
                session.Complete();
            }
        }

        /// <summary>
        /// Supprime un materiel dans la base de données.
        /// </summary>
        /// <param name="materielId">Id du materiel à supprimer</param>
        /// <param name="br">Data access session</param>
        public void SupprimerMaterielParId(Guid materielId, out BusinessResult br)
        {
            br = new BusinessResult();
            // No business control runs before deletion. Any refusal comes from the DAL through br.
            MaterielDAL.SupprimerMaterielParId(materielId, br);
        }

        #region Méthodes privés

        /// <summary>
        /// Contrôle règles métiers du materiel
        /// </summary>
        /// <param name="materiel">Materiel à contrôler</param>
        /// <param name="br">BusinessResult dont les entity refs contrôle</param>
        private void Controler(Materiel materiel, BusinessResult br)
        {
            // Result pour enregister les erreurs remontées par le contrôle et éviter des faux positifs après le merge avec br
            BusinessResult brControlerMateriel = new BusinessResult();

            // Controle Code(s) de materiel(s) pas deja utilise(s)
            var estDejaPresent = MaterielDAL.ExisterCodeMateriel(materiel, br);
            // A data access failure ends the control at once. The violations gathered so far in
            // brControlerMateriel are not merged and are dropped.
            if (!br.IsSuccess)
            {
                return;
            }

            // Violations are collected in a separate result and merged at the end, so br.IsSuccess
            // keeps reflecting only data access failures while the checks run.
            if (estDejaPresent)
            {
                brControlerMateriel.EntitiesRef[materiel].PropertiesRef["Code"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, materiel.Code);
            }

            //Controle Libelle(s) de materiel(s) pas deja utilise(s)
            var bLibelleExiste = MaterielDAL.ExisterLibelleMateriel(materiel, br);
            if (!br.IsSuccess)
            {
                return;
            }

            if (bLibelleExiste)
            {
                brControlerMateriel.EntitiesRef[materiel].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, materiel.Libelle);
            }

            //Contrôle sur la date de réforme de l'outil : si plus ancienne du dernier entretien du matériel, plus ancienne de la dernière utilisation de matériel (pour opération, vendange ou entretien)
            var materielPresenceEnCuve = this.ChargerMaterielParId(materiel.Id, out BusinessResult brMateriel);
            // The record as stored decides the equipment type used below. When the equipment is
            // new, the load gives null and the date and type checks are skipped.
            br.Merge(brMateriel);
            if (!br.IsSuccess)
            {
                return;
            }

            // Only an existing record can have usage history, so the retirement and type rules
            // apply only on update.
            if (materielPresenceEnCuve != null)
            {
                var strErreurDateReforme = string.Empty;

                //On recherche la date d'utilisation maximale du matériels en base pour entretien - si celle-ci est supérieure on remonte une erreur
                DateTime? dtMaxUtilisationEntretien = null;
                // The latest date is kept across several sources. Each later source replaces both
                // the date and the message, so the error names the source of the most recent use.
                // Example: maintenance use on 10/03 and a cellar operation on 15/04 gives the
                // reference date 15/04 with the operation message.
                var dateMaxUtilisationEntretien = MaterielDAL.DonnerDerniereDateUtilisationPourEntretien(materiel.Id, br);
                if (!br.IsSuccess)
                {
                    return;
                }

                if (dateMaxUtilisationEntretien.HasValue)
                {
                    dtMaxUtilisationEntretien = dateMaxUtilisationEntretien.Value;
                    strErreurDateReforme = BusinessErrorResCuverie.Materiels.DateReformeInferieureDateDerniereUtilisationPourEntretien;
                }

                //On recherche la date d'entretien maximale du matériels en base pour entretien - si celle-ci est supérieure on remonte une erreur
                var dateMaxUtilisationEntretienMateriel = MaterielDAL.DonnerDerniereDateEntretienDuMateriel(materiel.Id, br);
                if (!br.IsSuccess)
                {
                    return;
                }

                // The strict comparison means an equal date from a later source keeps the earlier
                // source's message.
                if (dateMaxUtilisationEntretienMateriel.HasValue && (!dtMaxUtilisationEntretien.HasValue || dtMaxUtilisationEntretien < dateMaxUtilisationEntretienMateriel))
                {
                    dtMaxUtilisationEntretien = dateMaxUtilisationEntretienMateriel.Value;
                    strErreurDateReforme = BusinessErrorResCuverie.Materiels.DateReformeInferieureDateDernierEntretien;
                }

                //On cherche les autres dates en fonction du type de matériel
                if (string.Equals(materielPresenceEnCuve.TypeMaterielId, Lanlavik.GC.Cuverie.CuverieCst.TypeMateriel.CAVE, StringComparison.OrdinalIgnoreCase))
                {
                    //Il s'agit d'une cave

                    //On recherche la date d'utilisation maximale de la cave pour les opérations - si celle-ci est supérieure on remonte une erreur
                    var dateMaxUtilisationOperation = MaterielDAL.DonnerDerniereDateUtilisationPourOperation(materiel.Id, br);
                    // Operation dates are checked only when the stored type is a cellar, using the
                    // stored type and not the submitted one.
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    if (dateMaxUtilisationOperation.HasValue && (!dtMaxUtilisationEntretien.HasValue || dtMaxUtilisationEntretien < dateMaxUtilisationOperation))
                    {
                        dtMaxUtilisationEntretien = dateMaxUtilisationOperation.Value;
                        strErreurDateReforme = BusinessErrorResCuverie.Materiels.DateReformeInferieureDateDerniereUtilisationPourOperation;
                    }
                }
                else if (string.Equals(materielPresenceEnCuve.TypeMaterielId, Lanlavik.GC.Cuverie.CuverieCst.TypeMateriel.VENDANGE, StringComparison.OrdinalIgnoreCase))
                {
                    //Il s'agit d'une benne
                    var dateMaxUtilisationVendange = MaterielDAL.DonnerDerniereDateUtilisationPourLotVendange(materiel.Id, br);
                    // Harvest lot dates are checked only for the harvest type. The other types use
                    // maintenance dates alone.
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    if (dateMaxUtilisationVendange.HasValue && (!dtMaxUtilisationEntretien.HasValue || dtMaxUtilisationEntretien < dateMaxUtilisationVendange))
                    {
                        dtMaxUtilisationEntretien = dateMaxUtilisationVendange.Value;
                        strErreurDateReforme = BusinessErrorResCuverie.Materiels.DateReformeInferieureDateDerniereUtilisationPourLotVendange;
                    }
                }

                //Si il y a une date de référence et une date de réforme - et que la date de réforme est inférieure à la date de référence => erreur
                if (materiel.DtReforme.HasValue && dtMaxUtilisationEntretien.HasValue && materiel.DtReforme < dtMaxUtilisationEntretien)
                {
                    // Strict comparison: a retirement date equal to the last use date is accepted.
                    // With no retirement date, or no usage, there is no error.
                    brControlerMateriel.EntitiesRef[materiel].PropertiesRef["DtReforme"].Violations.Add(BusinessErrorKindsCuverie.Materiels.DateReformeInferieureDateDerniereUtilisation, BusinessViolationLevel.None, strErreurDateReforme, dtMaxUtilisationEntretien.Value.ToShortDateString());
                }

                //Si le matériel a déjà été utilisé => type non modifiable
                if (dtMaxUtilisationEntretien.HasValue)
                {
                    // Once any usage date exists, the type can no longer change, since the dates
                    // above were computed for the stored type.
                    if (materielPresenceEnCuve.TypeMaterielId != materiel.TypeMaterielId && materielPresenceEnCuve.TypeMaterielId != materiel.TypeMaterielId)
                    {
                        brControlerMateriel.EntitiesRef[materiel].PropertiesRef["TypeMaterielId"].Violations.Add(BusinessErrorKindsCuverie.Materiels.TypeMaterielNonModifiable, BusinessViolationLevel.None, BusinessErrorResCuverie.Materiels.TypeMaterielNonModifiable);
                    }
                }

                #region CAV-3007

                // Si renseigné, on charge les modeles d'intervention rattachés au materiel en question
                if (materiel.DtReforme != null)
                {
                    // This runs whenever a retirement date is set, even one unchanged from what is
                    // stored.
                    string codesModeles = MaterielDAL.DonnerCodeModeleInterventionUtilisant(materiel.Id, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    // Si au moins un modele est rattaché, on alerte l'utilisateur
                    if (!String.IsNullOrEmpty(codesModeles))
                    {
                        // This is raised at BusinessWarning level, unlike the other violations,
                        // which use None. It lists the codes of the intervention models that use
                        // this equipment.
                        brControlerMateriel.EntitiesRef[materiel].PropertiesRef["DtReforme"].Violations.Add(BusinessErrorKindsCuverie.Materiels.UtiliseDansModeleIntervention, BusinessViolationLevel.BusinessWarning, BusinessErrorResCuverie.Materiels.UtiliseDansModeleIntervention, codesModeles);
                    }
                }

                #endregion
            }

            // Ajout des éventuelles erreurs métiers remontées par le contrôle au Business Result d'entrée
            br.Merge(brControlerMateriel);
        }

        #endregion
    }
}
