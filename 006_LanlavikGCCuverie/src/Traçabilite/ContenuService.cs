using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Classe exposant les méthodes de services proposées pour les contenus
    /// </summary>
    public class ContenuService : ServiceBase, IContenuService
    {
        #region Méthodes publiques

        /// <summary>
        /// Méthode service permettant de charger un contenu en base de données par son id
        /// </summary>
        /// <param name="contenuId">l'id du contenu à charger</param>
        /// <param name="dt">la date de chargement</param>
        /// <param name="br">le résultat d'une opération</param>
        /// <returns>le contenu chargé</returns>
        public Contenu ChargerContenu(Guid contenuId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            // The DAL writes its errors into br; result may be null even when br succeeds.
            Contenu result = ContenuDAL.ChargerContenu(contenuId, dt, br);

            if (br.IsSuccess && result != null)
            {
                TempsPassageService tempsPassageService = new TempsPassageService();
                // The passage times are read as of the last modification, or the creation date if
                // never modified.
                DateTime dateLimite = result.DateModification.HasValue ? result.DateModification.Value : result.DtCreation;

                BusinessResult<List<TempsPassage>> tempsPassageResult = tempsPassageService.ChargerListeTempsPassageParContenuId(contenuId, dateLimite);

                // A failure here makes the whole load fail, yet the content object is still
                // returned.
                br.Merge(tempsPassageResult);

                if (br.IsSuccess)
                {
                    // Appended to whatever the DAL already put in the list, so a second call would
                    // duplicate entries.
                    result.TempsPassages.AddRange(tempsPassageResult.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode service permettant de charger la date de création d'un contenu
        /// </summary>
        /// <param name="contenuId">l'id du contenu</param>
        /// <param name="br">le résultat d'une opération</param>
        /// <returns>la date de création du contenu</returns>
        public DateTime ChargerDateCreationContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.ChargerDtCreationContenu(contenuId, br);
        }

        /// <summary>
        /// Méthode service permettant de charger un liste de contenu en base de données à partir d'une liste d'ids
        /// </summary>
        /// <param name="contenusId">la liste d'ids de contenu</param>
        /// <returns>la liste résultat sous forme de contenu typé</returns>
        public BusinessResult<List<Contenu>> ChargerListeContenus(List<Guid> contenusId)
        {
            BusinessResult<List<Contenu>> listeContenuRetour = new BusinessResult<List<Contenu>>();
            listeContenuRetour.Value = new List<Contenu>();

            BusinessResult brContenu;
            Contenu contenuRetour;
            foreach (Guid contenuId in contenusId)
            {
                // DateTime.MaxValue asks for the latest state of each content.
                contenuRetour = ChargerContenu(contenuId, DateTime.MaxValue, out brContenu);

                //rajout du business result
                listeContenuRetour.Merge(brContenu);
                // Stops at the first failure and returns the items gathered so far along with the
                // error.
                if (!listeContenuRetour.IsSuccess)
                {
                    return listeContenuRetour;
                }

                //rajout de l'élément dans la liste
                if (contenuRetour != null)
                {
                    listeContenuRetour.Value.Add(contenuRetour);
                }
            }

            return listeContenuRetour;
        }

        /// <summary>
        /// méthode de charge de service permettant de récupérer le contenu à une date de modification pour un contenantId donné
        /// </summary>
        /// <param name="contenantId">le contenant dont on veut récupérer le contenu</param>
        /// <param name="dt">la date de modification</param>
        /// <param name="br">le paramètre de résultat d'opération</param>
        /// <returns>le contenu format métier repésentant la composition d'un contenu à une date donnée</returns>
        public Contenu ChargerContenuParContenantIdEnDate(Guid contenantId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.ChargerContenuParContenantIdEnDate(contenantId, dt, br);
        }

        /// <summary>
        /// Méthode charge de service pour récupérer le premier contenu d'un contenant
        /// </summary>
        /// <param name="contenantId">le contenant dont on veut récupérer le contenu</param>
        /// <param name="br">le paramètre de résultat d'opération</param>
        /// <returns>le contenu format métier repésentant la composition d'un contenu à une date donnée</returns>
        public Contenu ChargerContenuInitial(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.ChargerContenuInitial(contenantId, br);
        }

        /// <summary>
        /// méthode du service permettant d'ajouter les listes de composants d'un contenu en base de données à partir d'une liste d'ids et de quantités
        /// </summary>
        /// <param name="contenu">le contenu à utiliser pour l'ajout</param>
        /// <param name="br">le résultat d'une opération</param>
        public void AjouterContenu(Contenu contenu, out BusinessResult br)
        {
            br = new BusinessResult();

            //Début de la session d'accès
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuService)))
            {
                ContenuDAL.AjouterContenu(contenu, br);

                if (br.IsSuccess)
                {
                    TempsPassageService tempsPassageService = new TempsPassageService();

                    // Passage times are stamped with the creation date of the new content.
                    br.Merge(tempsPassageService.AjouterListeTempsPassageParContenu(contenu.Id, contenu.DtCreation, contenu.TempsPassages));
                }

                // Only barrel contents carry a barrel model, so the update runs only when one is
                // given.
                if (br.IsSuccess && contenu.ModeleBarriqueId.HasValue)
                {
                    br.Merge(MettreAJourModeleBarriquePourContenu(contenu.Id, contenu.ModeleBarriqueId.Value));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode de service permettant de modifier un contenu en base de données à l'ensemble de ses données
        /// </summary>
        /// <param name="contenu">le contenu à sauvegarder en base</param>
        /// <param name="br">le résultat d'une opération</param>
        public void ModifierContenu(Contenu contenu, bool dateCreationDuContenuAMettreAjour, out BusinessResult br)
        {
            br = new BusinessResult();

            //Début de la session d'accès
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuService)))
            {
                // The flag decides whether the stored creation date is overwritten too.
                ContenuDAL.ModifierContenu(contenu, dateCreationDuContenuAMettreAjour, br);

                if (!br.IsSuccess)
                {
                    // Returning before Complete discards the content change.
                    return;
                }

                TempsPassageService tempsPassageService = new TempsPassageService();

                // DateModification must be set by the caller; a null value throws here.
                br.Merge(tempsPassageService.ModifierAjouterListeTempsPassageParContenu(contenu.Id, contenu.DateModification.Value, contenu.TempsPassages));

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode interne au service permettant de mettre à jour le modèle barrique pour un contenant barrique à l'id de contenu passé en paramètre
        /// </summary>
        /// <param name="contenuId">l'id du contenu en cours de remplissage par le pass courant</param>
        /// <param name="modeleBarriqueId">le modèle de barrique de la barrique en cours de remplissage par le pass courant</param>
        internal BusinessResult MettreAJourModeleBarriquePourContenu(Guid contenuId, Guid modeleBarriqueId)
        {
            return ContenuDAL.MettreAJourModeleBarriquePourContenu(contenuId, modeleBarriqueId);
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les caractéristiques de plusieurs contenus alloti
        /// </summary>
        /// <param name="listeContenusId">liste des id des contenus alloti</param>
        /// <param name="contenuReference">référence des caractéristiques pour le groupe de lot</param>
        /// <returns></returns>
        public BusinessResult MettreAJourContenusDuGroupe(List<Guid> listeContenusId, Contenu contenuReference)
        {
            BusinessResult br = new BusinessResult();

            BusinessResult brContenu = new BusinessResult();
            Contenu contenu;

            //Début de la session d'accès
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuService)))
            {
                // One session wraps the whole group, so any failure undoes every content already
                // changed.
                foreach (Guid contenuId in listeContenusId)
                {
                    // Each content is read as of the reference's modification date, or its
                    // creation date when that is absent.
                    contenu = ContenuDAL.ChargerContenu(contenuId, contenuReference.DateModification.HasValue ? contenuReference.DateModification.Value : contenuReference.DtCreation, brContenu);

                    br.Merge(brContenu);
                    // A failed load aborts the whole group; a missing content is only skipped.
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    if (contenu == null)
                    {
                        continue;
                    }

                    //Modification du contenu uniquement s'il n'est pas vide
                    if (IContenuRules.CalculerQuantiteCourante(contenu) != 0)
                    {
                        contenu.MillesimeId = contenuReference.MillesimeId;
                        contenu.Prix = contenuReference.Prix;
                        contenu.ProduitId = contenuReference.ProduitId;
                        contenu.StadeId = contenuReference.StadeId;
                        contenu.ZoneLibre1Id = contenuReference.ZoneLibre1Id;
                        contenu.ZoneLibre2Id = contenuReference.ZoneLibre2Id;
                        contenu.ZoneLibre3Id = contenuReference.ZoneLibre3Id;
                        contenu.ZoneLibre4Id = contenuReference.ZoneLibre4Id;
                        contenu.ZoneLibre5Id = contenuReference.ZoneLibre5Id;

                        //Enregistrement du contenu
                        ContenuDAL.ModifierContenu(contenu, false, brContenu);
                        // The result of ModifierContenu sits in brContenu and is only merged into
                        // br after the passage times are saved.
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        TempsPassageService tempsPassageService = new TempsPassageService();
                        // Here the passage times are keyed on the content's creation date, unlike
                        // ModifierContenu which uses the modification date.
                        br.Merge(tempsPassageService.ModifierAjouterListeTempsPassageParContenu(contenu.Id, contenu.DtCreation, contenu.TempsPassages));
                        br.Merge(brContenu);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode service permettant de supprimer un contenu en base de données à partir de l'id du contenu
        /// </summary>
        /// <param name="contenuId">id du contenu à supprimer</param>
        /// <param name="br">le résultat d'une opération</param>
        public void SupprimerContenuParId(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();

            //Début de la session d'accès
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuService)))
            {
                TempsPassageService tempsPassageService = new TempsPassageService();

                // Passage times are deleted before the content they belong to.
                br.Merge(tempsPassageService.SupprimerTempsPassage(contenuId));

                if (!br.IsSuccess)
                {
                    // Returning without Complete keeps the content and its passage times intact.
                    return;
                }

                ContenuDAL.SupprimerContenuParId(contenuId, br);

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode service permettant de supprimer les descriptions du contenu antérieures à une date donnée
        /// </summary>
        /// <param name="contenuId">id du contenu dont on veut supprimer les descriptions</param>
        /// <param name="dt">la date ultimite</param>
        public BusinessResult SupprimerContenusDescriptionsAnterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            return ContenuDAL.SupprimerContenusDescriptionsAnterieuresADateParContenuId(contenuId, dt);
        }

        /// <summary>
        /// Méthode service permettant de supprimer les descriptions du contenu ultérieures à une date donnée
        /// </summary>
        /// <param name="contenuId">id du contenu dont on veut supprimer les descriptions</param>
        /// <param name="dt">la date ultimite</param>
        public BusinessResult SupprimerContenusDescriptionsUlterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            return ContenuDAL.SupprimerContenusDescriptionsUlterieuresADateParContenuId(contenuId, dt);
        }

        /// <summary>
        /// Méthode service permettant de vérifier l'existence d'un contenu à partir d'un produitId
        /// </summary>
        /// <param name="produitId">id du produit recherché</param>
        public BusinessResult<bool> ExisterContenuPourProduitId(Guid produitId)
        {
            return ContenuDAL.ExisterContenuPourProduitId(produitId);
        }

        #endregion
        #region méthodes internes aux services

        internal DateTime? DonnerDateCreationDescendancePourUnContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.DonnerDateCreationDescendancePourUnContenu(contenuId, br);
        }

        internal decimal DonnerQuantiteContenuMaximumPourUnContenant(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.DonnerQuantiteContenuMaximumPourUnContenant(contenantId, br);
        }

        internal DateTime DonnerDatePremierRemplissagePourUnContenant(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.DonnerDatePremierRemplissagePourUnContenant(contenantId, br);
        }

        internal bool IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenuDAL.IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(contenantId, br);
        }

        /// <summary>
        /// permet de renvoyer du depot de conservation pour un contenu donné, méthode professionel 
        /// </summary>
        /// <param name="contenuId">contenu dont on veut le depot de conservation lié (actuel ou dans le passé)</param>
        /// <returns>l'id du depot de conservation</returns>
        public static BusinessResult<Guid> DonnerDepotIdDUnContenu(Guid contenuId)
        {
            return ContenuDAL.DonnerDepotIdDUnContenu(contenuId);
        }
        #endregion
    }
}
