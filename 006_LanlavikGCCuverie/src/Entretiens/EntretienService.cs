using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Entretiens.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    /// <summary>
    /// Classe de gestion des fonctionnalitées techniques sur les entretiens
    /// </summary>
    public class EntretienService : ServiceBase, IEntretienService, IVisiteurEntretienDataProvider
    {
        /// <summary>
        /// Charge un entretien sur  par son ID
        /// </summary>
        /// <param name="entretienId">ID entretien </param>
        /// <returns>Retourne un resultat metier contenant l'objet charge</returns>
        public BusinessResult<EntretienSaisie> Charger(Guid entretienId)
        {
            BusinessResult<EntretienSaisie> bRes = new BusinessResult<EntretienSaisie>();
            bRes.Value = new EntretienSaisie();

            BusinessResult<Entretien> bResBase = EntretienDAL.ChargerEntretienParId(entretienId);
            bRes.Merge(bResBase);
            // A missing entretien returns success with an empty EntretienSaisie. A target outside
            // the three handled cases loads nothing more than the entretien.
            if (bRes.IsSuccess && bResBase.Value != null)
            {
                bRes.Value.Entretien = bResBase.Value;
                CibleEntretienEnum modeEntretien = EntretienRules.DeterminerCibleEntretienDepuisEntretien(bResBase.Value);

                switch (modeEntretien)
                {
                    case CibleEntretienEnum.Batiment:
                        bRes.Merge(ChargerEntretienBatiment(bRes.Value));
                        break;
                    case CibleEntretienEnum.Contenu:
                        bRes.Merge(ChargerEntretienContenant(bRes.Value));
                        break;
                    case CibleEntretienEnum.Materiel:
                        bRes.Merge(ChargerEntretienMateriel(bRes.Value));
                        break;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Charge tous les éléments entretenus d'une liste d'ID dans un entretien 
        /// </summary>
        /// <param name="contenuIds">Liste d'ID des contenus à charger</param>
        /// <param name="groupeContenantsIds">Liste d'ID des contenants à charger</param>
        /// <param name="materielIds">Liste d'ID des matériels à charger</param>
        /// <param name="batimentIds">Liste d'ID des bâtiments à charger</param>
        /// <param name="dtEntretien">Date évaluée (obligatoire)</param>
        /// <param name="entretienId">ID de l'entretien</param>
        /// <returns>Liste des élements entretenu</returns>
        public BusinessResult<EntretienElementsEntretenu> ChargerHistoriqueEntretiensParElementsId(List<Guid> contenuIds, List<Guid> groupeContenantsIds,
                                                                                                   List<Guid> materielIds, List<Guid> batimentIds,
                                                                                                   DateTime dtEntretien, Guid entretienId)
        {
            BusinessResult<EntretienElementsEntretenu> bRes = new BusinessResult<EntretienElementsEntretenu>();
            bRes.Value = new EntretienElementsEntretenu();

            // Null or empty id lists are skipped. Loading stops at the first failing category, and
            // the categories already filled are kept in Value.
            if (!contenuIds.IsNullOrEmpty())
            {
                BusinessResult<List<ContenuEntretenu>> bResListeContenu = ChargerListeContenuEntretenuParContenuIds(contenuIds, dtEntretien, entretienId);
                bRes.Merge(bResListeContenu);
                if (!bRes.IsSuccess)
                    return bRes;

                bRes.Value.Contenus.AddRange(bResListeContenu.Value);
            }

            if (!groupeContenantsIds.IsNullOrEmpty())
            {
                BusinessResult<List<GroupeContenantEntretenu>> bResListeContenant = ChargerListeGroupeContenantEntretenuParGroupeDeContenantsIds(groupeContenantsIds, dtEntretien, entretienId);
                bRes.Merge(bResListeContenant);
                if (!bRes.IsSuccess)
                    return bRes;

                bRes.Value.GroupeContenants.AddRange(bResListeContenant.Value);
            }

            if (!materielIds.IsNullOrEmpty())
            {
                BusinessResult<List<MaterielEntretenu>> bResListeMateriel = ChargerListeMaterielEntretenuParMaterielsId(materielIds, dtEntretien, entretienId);
                bRes.Merge(bResListeMateriel);
                if (!bRes.IsSuccess)
                    return bRes;

                bRes.Value.Materiels.AddRange(bResListeMateriel.Value);
            }

            if (!batimentIds.IsNullOrEmpty())
            {
                BusinessResult<List<BatimentEntretenu>> bResListeBatiment = ChargerListeBatimentEntretenuPaBatimentsId(batimentIds, dtEntretien, entretienId);
                bRes.Merge(bResListeBatiment);
                if (!bRes.IsSuccess)
                    return bRes;

                bRes.Value.Batiments.AddRange(bResListeBatiment.Value);
            }


            return bRes;
        }

        /// <summary>
        /// Charge une collection d'entretiens avec filtre 
        /// </summary>
        /// <param name="filtre">Filtre sur les entretiens</param>
        /// <returns>Retourne un resultat metier contenant une collection de listElements adéquats</returns>
        public BusinessResult<List<EntretienListe>> ChargerListeFiltree(EntretienFiltre filtre)
        {
            BusinessResult<List<EntretienListe>> bResListe = null;
            // The filter has to be split before the DAL query, because the query reads group ids
            // and container ids from separate lists.
            BusinessResult bRes = ScinderContenantIds(filtre);
            if (bRes.IsSuccess)
                bResListe = EntretienDAL.ChargerListeEntretienListe(filtre);
            else
                bResListe = new BusinessResult<List<EntretienListe>>();

            bResListe.Merge(bRes);
            return bResListe;
        }

        /// <summary>
        /// Charge une collection d'entretiens selon les filtres passés
        /// </summary>
        /// <param name="filtre">Filtre sur les entretiens</param>
        /// <returns>retourne un msg si erreur</returns>
        public BusinessResult<List<Entretien>> ChargerListeEntretien(EntretienFiltre filtre)
        {
            BusinessResult<List<Entretien>> bResListe = null;
            // The same split as in ChargerListeFiltree comes first, and the DAL query runs only if
            // it succeeds.
            BusinessResult bRes = ScinderContenantIds(filtre);
            if (bRes.IsSuccess)
                bResListe = EntretienDAL.ChargerListeEntretien(filtre);
            else
                bResListe = new BusinessResult<List<Entretien>>();

            bResListe.Merge(bRes);
            return bResListe;
        }

        /// <summary>
        /// On scinde les ids pour charger les vrais contenants (groupes de contenants) dans le filtre
        /// </summary>
        /// <param name="filtre">filtre à scinder</param>
        /// <returns>résultat métier</returns>
        private static BusinessResult ScinderContenantIds(EntretienFiltre filtre)
        {
            // This mutates the filter passed in, so a caller that reuses the same filter sees the
            // split lists. A null or empty ContenantsId leaves the filter untouched and returns
            // success without loading any group.
            BusinessResult bRes = new BusinessResult();
            if (!filtre.ContenantsId.IsNullOrEmpty())
            {
                GroupeContenantsService groupeContenantService = new GroupeContenantsService();
                BusinessResult bResultGroupeContenant;
                List<GroupeContenants> listGroupeContenant = groupeContenantService.ChargerGroupesContenants(out bResultGroupeContenant);
                bRes.Merge(bResultGroupeContenant);
                if (!bRes.IsSuccess)
                    return bRes;

                Dictionary<Guid, GroupeContenants> dicoGroupe = GroupeContenantsRules.TransformerGroupesEnDicoGroupes(listGroupeContenant);
                // Ids are read from a copy made by ToList because matching ids are removed from
                // filtre.ContenantsId inside the loop. An id that names a group moves to
                // GroupesContenantsId, and any other id stays a single container id. With
                // ContenantsId = {G1, C7}, where G1 is a group, the filter ends as ContenantsId =
                // {C7} and GroupesContenantsId gains G1.
                foreach (Guid id in filtre.ContenantsId.ToList())
                {
                    if (dicoGroupe.ContainsKey(id))
                    {
                        //Soit c'est un groupe -> OK
                        filtre.GroupesContenantsId.Add(id);
                        filtre.ContenantsId.Remove(id);
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Chargement de la liste des entretiens d'un produit pour un lot donné
        /// </summary>
        /// <param name="pdtEntretienId">Produit concerné</param>
        /// <param name="lotId">Lot concerné</param>
        /// <param name="listeContenus">Contenus concernés par les entretiens</param>
        /// <param name="listeContenusFilsNonVidesParContenuEntretienId">Les contenus non vides</param>
        /// <returns>la liste des entretiens concernés</returns>
        public BusinessResult<List<Entretien>> ChargerEntretiensParPdtEntretienIdEtLotId(Guid pdtEntretienId, Guid? lotId, out List<ContenuListe> listeContenus, out Dictionary<Guid, Guid> listeContenusFilsNonVidesParContenuEntretienId)
        {
            // Both out parameters are assigned before the success check, so callers always get
            // non-null collections.
            BusinessResult<List<Entretien>> bResListe = EntretienDAL.ChargerEntretiensParPdtEntretienIdEtLotId(pdtEntretienId, lotId);

            listeContenusFilsNonVidesParContenuEntretienId = new Dictionary<Guid, Guid>();
            listeContenus = new List<ContenuListe>();
            // The set is shared across all entretiens of the loop, so contents found for one
            // entretien are still in it when the next one is processed.
            HashSet<ContenuListe> listeFinaleContenusHashSet = new HashSet<ContenuListe>();

            if (!bResListe.IsSuccess)
                return bResListe;

            foreach (Entretien entretien in bResListe.Value)
            {
                List<EntretienContenuGroupeContenant> lstEntretienContenuGrpContenant;
                BusinessResult<List<ContenuListe>> bResContenus = ChargerContenusRelatifsAUnEntretien(entretien, out lstEntretienContenuGrpContenant);
                bResListe.Merge(bResContenus);
                if (!bResListe.IsSuccess)
                    return bResListe;

                List<ContenuListe> nouveauxContenus = new List<ContenuListe>();
                foreach (ContenuListe cl in bResContenus.Value)
                {
                    if (listeFinaleContenusHashSet.Add(cl))
                        nouveauxContenus.Add(cl);
                }

                listeContenus.AddRange(nouveauxContenus);

                foreach (ContenuListe contenuListe in nouveauxContenus)
                {
                    // For each content, the next non-empty content is looked up. A failure here is
                    // merged into the result but does not stop the loop.
                    BusinessResult<ContenuListe> bResLastContenuNotEmpty = EntretienDAL.ChargerContenuNonVideSuivantContenuEntretenu(contenuListe);
                    bResListe.Merge(bResLastContenuNotEmpty);
                    if (bResLastContenuNotEmpty.IsSuccess && bResLastContenuNotEmpty.Value != null)
                    {
                        // Only the first follow-up found for a content id is kept in the
                        // dictionary, while every follow-up found is still appended to
                        // listeContenus.
                        if (!listeContenusFilsNonVidesParContenuEntretienId.ContainsKey(contenuListe.Id))
                            listeContenusFilsNonVidesParContenuEntretienId[contenuListe.Id] = bResLastContenuNotEmpty.Value.Id;

                        listeContenus.Add(bResLastContenuNotEmpty.Value);
                    }
                }
            }
            return bResListe;
        }

        #region Méthodes privées

        #region metoodes privés d'entretien de type Batiment

        /// <summary>
        /// Chargement des informations supplémentaires d'un entretien lorsqu'il s'agit d'un entretien de bâtiment
        /// </summary>
        /// <param name="entretienSaisie">Entretien composé  à améliorer</param>
        /// <returns>Résultat métier de l'opération</returns>
        private BusinessResult ChargerEntretienBatiment(EntretienSaisie entretienSaisie)
        {
            BusinessResult bRes = new BusinessResult();

            // Buildings are evaluated at the entretien's date, and its id is passed so the
            // entretien being edited is taken into account.
            BusinessResult<List<BatimentEntretenu>> bResListeBatiment = ChargerListeBatimentEntretenuPaBatimentsId(entretienSaisie.Entretien.Batiments.Select(bat => bat.BatimentId).ToList(),
                                                                                                                   entretienSaisie.Entretien.DateEntretien, entretienSaisie.Entretien.Id);
            bRes.Merge(bResListeBatiment);
            if (!bRes.IsSuccess)
                return bRes;

            entretienSaisie.Batiments.AddRange(bResListeBatiment.Value);
            return bRes;
        }

        #endregion

        #region methoodes privés d'entretien de type Materiel
        /// <summary>
        /// Chargement des informations supplémentaires d'un entretien lorsqu'il s'agit d'un entretien de matériel
        /// </summary>
        /// <param name="entretienSaisie">Entretien composé à améliorer</param>
        /// <returns>Résultat métier de l'opération</returns>
        private BusinessResult ChargerEntretienMateriel(EntretienSaisie entretienSaisie)
        {
            BusinessResult bRes = new BusinessResult();

            // Equipment is evaluated at the entretien's date, and its id is passed so the
            // entretien being edited is taken into account.
            BusinessResult<List<MaterielEntretenu>> bResListeMateriel = ChargerListeMaterielEntretenuParMaterielsId(entretienSaisie.Entretien.Materiels.Select(mat => mat.MaterielId).ToList(), 
                                                                                                                     entretienSaisie.Entretien.DateEntretien, entretienSaisie.Entretien.Id);
            bRes.Merge(bResListeMateriel);
            if (!bRes.IsSuccess)
                return bRes;

            entretienSaisie.Materiels.AddRange(bResListeMateriel.Value);
            return bRes;

        }
        #endregion

        #region methodes privés d'entretien de type Contenant
        /// <summary>
        /// Chargement des informations supplémentaires d'un entretien lorsqu'il s'agit d'un entretien de contenu
        /// </summary>
        /// <param name="entretienSaisie">Entretien composé à améliorer</param>
        /// <returns>Résultat métier de l'opération</returns>
        private BusinessResult ChargerEntretienContenant(EntretienSaisie entretienSaisie)
        {
            BusinessResult bRes = new BusinessResult();

            List<EntretienContenuGroupeContenant> lstEntretienContenuGrpContenant;
            BusinessResult<List<ContenuListe>> bResContenus = ChargerContenusRelatifsAUnEntretien(entretienSaisie.Entretien, out lstEntretienContenuGrpContenant);
            bRes.Merge(bResContenus);
            if (!bRes.IsSuccess)
                return bRes;

            entretienSaisie.ContenusListe.AddRange(bResContenus.Value);

            // Both id lists are built from the original, unmerged rows. They must be computed
            // before those rows are replaced further down.
            List<Guid> contenuIds = entretienSaisie.Entretien.ContenuGroupeContenant.Where(ent => (ent.GroupeContenantsId.IsNullOrEmpty() &&
                                                                                                   !ent.ContenuId.IsNullOrEmpty()))
                                                                                      .Select(ent => ent.ContenuId.Value).ToList();

            BusinessResult<List<ContenuEntretenu>> bResListeContenu = ChargerListeContenuEntretenuParContenuIds(contenuIds, entretienSaisie.Entretien.DateEntretien, entretienSaisie.Entretien.Id);
            bRes.Merge(bResListeContenu);
            if (!bRes.IsSuccess)
                return bRes;

            entretienSaisie.Contenus.AddRange(bResListeContenu.Value);

            // GroupBy keeps each group id once, even when several rows of the entretien point to
            // the same group.
            List<Guid> groupeContenantIds = entretienSaisie.Entretien.ContenuGroupeContenant.Where(ent => !ent.GroupeContenantsId.IsNullOrEmpty())
                                                                                             .GroupBy(ent => ent.GroupeContenantsId.Value)
                                                                                             .Select(newEnt => newEnt.Key).ToList();

            BusinessResult<List<GroupeContenantEntretenu>> bResListeContenant = ChargerListeGroupeContenantEntretenuParGroupeDeContenantsIds(groupeContenantIds,
                                                                                                                                              entretienSaisie.Entretien.DateEntretien,
                                                                                                                                              entretienSaisie.Entretien.Id);
            bRes.Merge(bResListeContenant);
            if (!bRes.IsSuccess)
                return bRes;

            entretienSaisie.GroupeContenants.AddRange(bResListeContenant.Value);

            // The entretien's rows are replaced by the merged list only after every load has
            // succeeded. On failure the original rows are left in place.
            entretienSaisie.Entretien.ContenuGroupeContenant.Clear();
            entretienSaisie.Entretien.ContenuGroupeContenant.AddRange(lstEntretienContenuGrpContenant);
            return bRes;
        }
        #endregion

        #region methodes privées partagées

        /// <summary>
        /// Permet de charger les contenus en fonction d'un entretien
        /// </summary>
        /// <param name="entretien">entretien</param>
        /// <param name="lstEntretienContenuGrpContenant">Liste des entretiens contenus groupes contenants,
        /// out pour fusionner les entretiens contenus, peut avoir l'air inutile mais sera tres utile en dessous</param>
        /// <returns>Résultat métier de l'opération avec la collection de contenus relatifs aux entretiens dans la value</returns>
        private static BusinessResult<List<ContenuListe>> ChargerContenusRelatifsAUnEntretien(Entretien entretien, out List<EntretienContenuGroupeContenant> lstEntretienContenuGrpContenant)
        {
            // The out list is assigned before any other step, so callers get an empty list even
            // when loading fails.
            lstEntretienContenuGrpContenant = new List<EntretienContenuGroupeContenant>();
            BusinessResult<List<ContenuListe>> bResListeContenus = new BusinessResult<List<ContenuListe>>();
            bResListeContenus.Value = new List<ContenuListe>();

            // Rows for the same group are merged into one entry that holds all their contenu ids
            // in ContenusDuGroupe. Rows with no group are copied as plain contenu entries. Rows
            // with a group but no contenu still create or keep the group entry, with nothing added
            // to ContenusDuGroupe.
            foreach (EntretienContenuGroupeContenant entretienContenu in entretien.ContenuGroupeContenant)
            {
                //si pas de groupe de contenants 
                if (entretienContenu.GroupeContenantsId.IsNullOrEmpty())
                {
                    lstEntretienContenuGrpContenant.Add(new EntretienContenuGroupeContenant { ContenuId = entretienContenu.ContenuId });
                    continue;
                }
                else
                {
                    //si la liste des ContenusDuGroupe contient déja le groupe de contenants
                    EntretienContenuGroupeContenant entretienContenuGrpContenant = lstEntretienContenuGrpContenant.FirstOrDefault(ent => ent.GroupeContenantsId == entretienContenu.GroupeContenantsId);
                    if (entretienContenuGrpContenant != null)
                    {
                        if (entretienContenu.ContenuId != null)
                        {
                            entretienContenuGrpContenant.ContenusDuGroupe.Add(entretienContenu.ContenuId.Value);
                        }
                    }
                    else
                    {
                        EntretienContenuGroupeContenant nouvelEntretienContenuGrpContenant = new EntretienContenuGroupeContenant();
                        nouvelEntretienContenuGrpContenant.GroupeContenantsId = entretienContenu.GroupeContenantsId;
                        if (entretienContenu.ContenuId.HasValue)
                        {
                            nouvelEntretienContenuGrpContenant.ContenusDuGroupe.Add(entretienContenu.ContenuId.Value);
                        }
                        lstEntretienContenuGrpContenant.Add(nouvelEntretienContenuGrpContenant);
                    }
                }
            }

            BusinessResult bRes;
            InventaireService inventaireService = new InventaireService();
            //Si on a un groupe de contenants avec des contenus, ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(...) en l'état ne ramèneras que les données pour le premier
            //pour contourner cela on fusionne les entrées de Entretien.ContenusIds dans un nouveau tableau ContenusIds si même ContenuGroupeContenantId
            //c'est le nouveau tableau qu'il faudra passer comme paramètre dans ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe
            List<ContenuListe> listeContenusFinale = inventaireService.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(lstEntretienContenuGrpContenant.Cast<IEntiteAvecContenuEtGroupe>(), entretien.DateEntretien, out bRes);
            bResListeContenus.Merge(bRes);
            if (!bResListeContenus.IsSuccess)
                return bResListeContenus;

            bResListeContenus.Value.AddRange(listeContenusFinale);
            return bResListeContenus;
        }

        /// <summary>
        /// Charge une collection de contenus restreintes par la collection d'IDs passée en parametre 
        /// </summary>
        /// <param name="contenuIds">collection d'IDs utilisés pour le chargement des contenus</param>
        /// <param name="dtEntretien">Date évaluée (obligatoire)</param>
        /// <param name="entretienId">ID de l'entretien (si edition)</param>
        /// <returns>Résultat métier de l'opération avec la collection de contenus dans la value</returns>
        private BusinessResult<List<ContenuEntretenu>> ChargerListeContenuEntretenuParContenuIds(List<Guid> contenuIds, DateTime dtEntretien, Guid entretienId)
        {
            return EntretienDAL.ChargerListeContenuEntretenuParContenuIds(contenuIds, dtEntretien, entretienId);
        }

        /// <summary>
        /// Charge une collection de contenants restreintes par la collection d'IDs passée en parametre 
        /// </summary>
        /// <param name="groupeContenantIds">collection d'IDs utilisés pour le chargement des contenants</param>
        /// <param name="dtEntretien">Date évaluée (obligatoire)</param>
        /// <param name="entretienId">ID de l'entretien (si edition)</param>
        /// <returns>Résultat métier de l'opération avec la collection de contenants dans la value</returns>
        private BusinessResult<List<GroupeContenantEntretenu>> ChargerListeGroupeContenantEntretenuParGroupeDeContenantsIds(List<Guid> groupeContenantIds, DateTime dtEntretien, Guid entretienId)
        {
            return EntretienDAL.ChargerListeGroupeContenantEntretenuParGroupeDeContenantsIds(groupeContenantIds, dtEntretien, entretienId);
        }

        /// <summary>
        /// Charge une collection d'élements entretnues restreints par la collection d'IDs passée en parametre pour un bâtiment
        /// </summary>
        /// <param name="batimentIds">collection d'IDs utilisés pour le chargement des bâtiments</param>
        /// <param name="dtEntretien">Date évaluée (obligatoire)</param>
        /// <param name="entretienId">ID de l'entretien (si edition)</param>
        /// <returns>Résultat métier de l'opération avec la collection de bâtiments dans la value</returns>
        private BusinessResult<List<BatimentEntretenu>> ChargerListeBatimentEntretenuPaBatimentsId(List<Guid> batimentIds, DateTime dtEntretien, Guid entretienId)
        {
            return EntretienDAL.ChargerListeBatimentEntretenuParBatimentsId(batimentIds, dtEntretien, entretienId);
        }

        /// <summary>
        /// Charge une collection d'élements entretnues restreints par la collection d'IDs passée en parametre pour un matériel
        /// </summary>
        /// <param name="materielIds">collection d'IDs utilisés pour le chargement des matériels</param>
        /// <param name="dtEntretien">Date évaluée (obligatoire)</param>
        /// <param name="entretienId">ID de l'entretien (si edition)</param>
        /// <returns>Résultat métier de l'opération avec la collection de matériels dans la value</returns>
        private BusinessResult<List<MaterielEntretenu>> ChargerListeMaterielEntretenuParMaterielsId(List<Guid> materielIds, DateTime dtEntretien, Guid entretienId)
        {
            return EntretienDAL.ChargerListeMaterielEntretenuParMaterielsId(materielIds, dtEntretien, entretienId);
        }
        #endregion

        #endregion

        /// <summary>
        /// Supprime les entretiens liés au contenu passé en paramètre
        /// </summary>
        /// <param name="contenuId">contenu dont les entretiens sont à supprimer</param>
        /// <returns>résultat</returns>
        public BusinessResult SupprimerEntretienSurContenuId(Guid contenuId)
        {
            BusinessResult br = new BusinessResult();
            // All deletions run in one session. The session is completed only if every entretien
            // and its movement were removed.
            using (GCDataAccessSession s = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // The DAL returns the ids of the entretiens linked to the content. Each one goes
                // through Supprimer so that its stock movement is deleted too.
                BusinessResult<List<Guid>> brListeGuid = EntretienDAL.SupprimerEntretienSurContenuId(contenuId);
                br.Merge(brListeGuid);
                if (br.IsSuccess)
                {
                    foreach (Guid id in brListeGuid.Value)
                    {
                        br.Merge(Supprimer(id));
                        if (!br.IsSuccess)
                            return br;
                    }
                }

                if (br.IsSuccess)
                    s.Complete();
            }

            return br;
        }

        /// <summary>
        /// Sauvegarder un entretien
        /// </summary>
        /// <param name="entretienASauver">Entretien à sauver</param>
        /// <param name="entrepriseId">Entreprise courante</param>
        /// <param name="mvtDiversId">Id du mvt divers généré</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult<int> Sauver(Entretien entretienASauver, Guid entrepriseId, out Guid? mvtDiversId)
        {
            BusinessResult<int> bRes = new BusinessResult<int>();
            bRes.Value = 0;
            // The out value is set up front so that every early return still hands back the
            // movement id the entretien had on entry.
            mvtDiversId = entretienASauver.MvtDiversId;

            using (GCDataAccessSession s = new GCDataAccessSession(bRes, typeof(EntretienDAL)))
            {
                // Nr equal to 0 marks an entretien that has no number yet. The counter is
                // incremented inside the session, so it is part of the same unit of work as the
                // save.
                if (entretienASauver.Nr == 0)
                {
                    var brNbEntretienMax = EntretienDAL.IncrementerCompteurEntretien();
                    bRes.Merge(brNbEntretienMax);
                    if (!bRes.IsSuccess) { return bRes; }

                    entretienASauver.Nr = brNbEntretienMax.Value;
                }
                bRes.Value = entretienASauver.Nr;

                // The stock movement is handled before the entretien is saved, because the save
                // must persist the new MvtDiversId set by this call.
                GestionMouvementDiversSurEntretien(entretienASauver, entrepriseId, bRes);

                if (!bRes.IsSuccess) { return bRes; }

                bRes.Merge(EntretienDAL.SauverEntretien(entretienASauver));

                // The session is completed only when every step has succeeded. The early returns
                // above leave it uncompleted.
                if (bRes.IsSuccess)
                    s.Complete();

                // On success this is the id of the newly created movement, or null when no
                // stock-managed product was used.
                mvtDiversId = entretienASauver.MvtDiversId;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the miscellaneous stock movement of an entretien. Any existing movement is
        /// deleted, and a new one is created only if a used product manages stock. Errors are
        /// reported through br, and the caller must check it after the call.
        /// </summary>
        private void GestionMouvementDiversSurEntretien(Entretien entretienASauver, Guid entrepriseId, BusinessResult<int> br)
        {
            BusinessResult<HashSet<ProduitEntretien>> bResListePdtEntretien;
            //on supprime s'il existe l'ancien mvtDivers.
            if (entretienASauver.MvtDiversId != null)
            {
                // The link from the entretien is removed before the movement it points to is
                // deleted.
                br.Merge(EntretienDAL.SupprimerLienEntretienMvtDivers(entretienASauver.Id));
                if (!br.IsSuccess) { return; }

                IMvtDiversService mvtDiversService = SharedServiceProviderHelper<IMvtDiversService>.Instance;
                BusinessResult bResSuppression;
                mvtDiversService.SupprimerParId(entretienASauver.MvtDiversId.Value, System.Guid.Empty, null, null, out bResSuppression);
                br.Merge(bResSuppression);
                if (!br.IsSuccess) { return; }
            }
            // This is cleared on every path, so an entretien with no stock-managed product ends
            // with no movement.
            entretienASauver.MvtDiversId = null;

            //on regarde la liste de tous les produits d'entretiens qui gerent le stock via une hashSet pour ne prendre que les IDs uniques
            bResListePdtEntretien = this.DonnerProduitIdsPourMouvementDivers(entretienASauver);
            br.Merge(bResListePdtEntretien);
            if (!br.IsSuccess) { return; }

            if (bResListePdtEntretien.Value.Any())
            {
                //on créé un nouveau mvtDivers
                GestionCom.Stock.Divers mvtDivers;
                EntretienTransformation.EntretienVersEnteteMvtDivers(out mvtDivers, entretienASauver, entrepriseId, entretienASauver.Nr);
                //on charge la liste des types d'entretiens
                BusinessResult bResTypeEntretien;
                List<TypeEntretien> listTypeEntretien = new TypeEntretienService().ChargerCodesLibelles(out bResTypeEntretien);
                br.Merge(bResTypeEntretien);
                if (!br.IsSuccess) { return; }

                //on découpe les details de l'entretien en detail de mouvement
                bool isFirstDetailFound = false;
                // Only details that name a product are considered. A detail whose product does not
                // manage stock is absent from the set and yields no movement line.
                foreach (EntretienDetail det in entretienASauver.Detail.Where(det => det.ProduitEntretienId.HasValue))
                {
                    ProduitEntretien pdt = bResListePdtEntretien.Value.FirstOrDefault(pdtEntretien => pdtEntretien.Id.IsEqual(det.ProduitEntretienId.Value));
                    if (pdt != null)
                    {
                        string observation = det.Observations;
                        // When the detail has a known maintenance type, the type label replaces
                        // the detail's own observation as the line text.
                        if (det.TypeEntretienId != null)
                        {
                            TypeEntretien typeEntretien = listTypeEntretien.FirstOrDefault(type => type.Id.IsEqual(det.TypeEntretienId.Value));
                            if (typeEntretien != null)
                            {
                                observation = typeEntretien.Libelle;
                            }
                        }
                        //on créé un detail par produit
                        EntretienTransformation.EntretienVersDetailsMvtDivers(mvtDivers, observation, pdt.UniteStockId, det);
                        // on renseigne le dépot dû à une contrainte de cohérence demandée sur le dépot des détails
                        if (!isFirstDetailFound)
                        {
                            isFirstDetailFound = true;
                            mvtDivers.DepotId = mvtDivers.DiversDetail.First().DepotId;
                        }
                    }
                }
                // If no line was produced, no movement is saved and the entretien stays unlinked.
                if (mvtDivers.DiversDetail.Any())
                {
                    //Enregistrement du mvIDvers
                    BusinessResult bResEntretien;
                    Guid? mvtDiversId;
                    SharedServiceProviderHelper<IMvtDiversService>.Instance.Sauver(mvtDivers, (ExoComptaMat)null, out mvtDiversId,
                                                                                   out bResEntretien, false);
                    br.Merge(bResEntretien);
                    if (!br.IsSuccess) { return; }

                    entretienASauver.MvtDiversId = mvtDiversId.Value;
                }
                else
                {
                    entretienASauver.MvtDiversId = null;
                }
            }
        }

        /// <summary>
        /// permet de renvoyer des produits d'entretiens distincts non null pour rendre ensuite des données nécéssaires à un mouvement divers
        /// </summary>
        /// <param name="entretienASauver">entretien</param>
        /// <returns>collection distincte de ProduitEntretien</returns>
        private BusinessResult<HashSet<ProduitEntretien>> DonnerProduitIdsPourMouvementDivers(Entretien entretienASauver)
        {
            // The set keeps each product id once, so a product used on several details is loaded
            // only once.
            HashSet<Guid> listeProduitEntretienId = new HashSet<Guid>();
            BusinessResult<HashSet<ProduitEntretien>> bResListePdtEntretien = new BusinessResult<HashSet<ProduitEntretien>>();
            bResListePdtEntretien.Value = new HashSet<ProduitEntretien>();

            foreach (EntretienDetail entretienDetail in entretienASauver.Detail)
            {
                //on récupère un échantillon d'IDs uniques stock dans une hashset
                if (entretienDetail.ProduitEntretienId.HasValue)
                    listeProduitEntretienId.Add(entretienDetail.ProduitEntretienId.Value);
            }

            //on fait une extraction de pdts d'entretiens sur cet échantillon
            if (listeProduitEntretienId.Any())
            {
                ProduitEntretienService peService = new ProduitEntretienService();
                foreach (Guid pdtEntretien in listeProduitEntretienId)
                {
                    BusinessResult<ProduitEntretien> bResPdtEntretien = peService.ChargerProduitEntretienParId(pdtEntretien);
                    bResListePdtEntretien.Merge(bResPdtEntretien);
                    // Loading stops at the first failure, and the result then holds only the
                    // products loaded before it.
                    if (!bResListePdtEntretien.IsSuccess) { break; }
                    // Only products flagged GestionStock are returned, because only those generate
                    // stock movement lines.
                    if (bResPdtEntretien.Value.GestionStock)
                    {
                        //on ajoute le pdt d'entretien à la collection de retour
                        bResListePdtEntretien.Value.Add(bResPdtEntretien.Value);
                    }
                }
            }

            return bResListePdtEntretien;
        }

        /// <summary>
        /// Supprimer un entretien par son ID
        /// </summary>
        /// <param name="entretienId">Entretien à supprimer</param>
        /// <returns>Résultat métier </returns>
        public BusinessResult Supprimer(Guid entretienId)
        {
            BusinessResult res = new BusinessResult();

            //on récupère le MvtDiversId dès le départ car sa suppression ne s'opèrera qu'après l'entretien.
            BusinessResult<Guid?> mvtDiversIdBusinessResult = EntretienDAL.ChargerMvtDiversIdParEntretien(entretienId);
            res.Merge(mvtDiversIdBusinessResult);
            if (!res.IsSuccess) { return res; }

            res.Merge(EntretienDAL.Supprimer(entretienId));

            if (!res.IsSuccess) { return res; }
            //s'il y a un mouvement divers, on le supprime avec toutes les dépendances.
            if (!mvtDiversIdBusinessResult.Value.IsNullOrEmpty())
            {
                IMvtDiversService mvtDiversService = SharedServiceProviderHelper<IMvtDiversService>.Instance;
                BusinessResult bResMvtDivers;
                mvtDiversService.SupprimerParId(mvtDiversIdBusinessResult.Value.Value, System.Guid.Empty, null, null, out bResMvtDivers);
                res.Merge(bResMvtDivers);
                if (!res.IsSuccess) { return res; }
            }

            return res;
        }

        /// <summary>
        /// Permet de donner le contenu père vide testé
        /// </summary>
        /// <param name="contenu">contenu testé</param>
        /// <returns>contenu père vide testé</returns>
        public BusinessResult<Contenu> DonnerContenuPereVideAvecEntretien(Contenu contenu)
        {
            return EntretienDAL.DonnerContenuPereVideAvecEntretien(contenu);
        }
    }
}
