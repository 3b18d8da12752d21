using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Reglements.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Service pour la gestion des mouvements d'espèces
    /// </summary>
    public class MvtEspeceService : ServiceBase, IMvtEspeceService
    {
        /// <summary>
        /// Permet de charger le montant totale du mouvement pour une société donnée, sur la session actuelle
        /// </summary>
        /// <param name="societeId">L'identifiant de la société</param>
        /// <param name="siteId">Identifiant du site courant</param>
        /// <param name="estOuverte">indique si l'on prend en compte le montant du mouvement d'ouverture</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        public decimal ChargerMontantSociete(Guid societeId, Guid siteId, bool estOuverte, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            return MvtEspeceDAL.ChargerMontantSociete(societeId, siteId, estOuverte, gestionErreurs);
        }
        
        /// <summary>
        /// Vérifie si un mouvement d'espèce existe
        /// </summary>
        /// <param name="id">Identifiant du mouvement d'espèce</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        /// <returns>True ou false selon si un mouvement d'espèce est trouvé</returns>
        public bool Exister(Guid id, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            return MvtEspeceDAL.Exister(id, gestionErreurs);
        }

        /// <summary>
        /// Sauve le mouvement d'espèce
        /// </summary>
        /// <param name="mvtEspece">Le mouvement d'espèce à sauver</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        public void Sauver(TPVMvtEspece mvtEspece, Guid siteId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceService)))
            {
                // Vérification sur l'existence du mouvement espèce
                BusinessResult gestionErreursExister;
                // Existence decides between update and insert; an error while checking stops both
                // and leaves the session uncommitted.
                bool exister = Exister(mvtEspece.Id, out gestionErreursExister);
                gestionErreurs.Merge(gestionErreursExister);
                if (gestionErreurs.IsSuccess)
                {
                    if (exister)
                    {
                        // Modification du mouvement espèce
                        Modifier(mvtEspece, gestionErreurs);
                    }
                    else
                    {
                        // Ajout du mouvement espèce
                        if (GuidHelper.IsNullOrEmpty(mvtEspece.Id))
                        {
                            // An empty or missing id is replaced before insertion so the row and
                            // its integrity record share the same generated key.
                            mvtEspece.Id = Guid.NewGuid();
                        }
                        Ajouter(mvtEspece,siteId, gestionErreurs);
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Sauve une liste de mouvements d'espèce
        /// </summary>
        /// <param name="listeMvtEspece">La liste des mouvements espèce à sauver</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        public void SauverListe(List<TPVMvtEspece> listeMvtEspece, Guid siteId, out BusinessResult gestionErreurs)
        {
            Requires.NotNull(listeMvtEspece, "listeMvtEspece");

            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceService)))
            {
                foreach (TPVMvtEspece mvtEspece in listeMvtEspece)
                {
                    // Vérification sur l'existence du mouvement espèce
                    BusinessResult gestionErreursExister;
                    // Each movement is checked separately; the loop stops at the first failed
                    // existence check, and later failures in Modifier or Ajouter stop further work
                    // because both return early once gestionErreurs is in error.
                    bool exister = Exister(mvtEspece.Id, out gestionErreursExister);
                    gestionErreurs.Merge(gestionErreursExister);
                    if (!gestionErreurs.IsSuccess)
                    {
                        break;
                    }

                    if (exister)
                    {
                        // Modification du mouvement espèce
                        Modifier(mvtEspece, gestionErreurs);
                    }
                    else
                    {
                        // Ajout du mouvement espèce
                        if (GuidHelper.IsNullOrEmpty(mvtEspece.Id))
                        {
                            mvtEspece.Id = Guid.NewGuid();
                        }
                        Ajouter(mvtEspece,siteId, gestionErreurs);
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    // One session covers the whole list, so a failure on any movement discards all
                    // of them.
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Ajoute le mouvement d'espèce
        /// </summary>
        /// <param name="mvtEspece">Le mouvement d'espèce à ajouter</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        private static void Ajouter(TPVMvtEspece mvtEspece,Guid siteId, BusinessResult gestionErreurs)
        {
            // Nothing is written if an earlier step already failed; the caller's error state is
            // the precondition.
            if (gestionErreurs.IsSuccess)
            {
                // Integrity errors are gathered separately so the inner session can be completed
                // on integrity success alone, then merged back into the caller's result.
                BusinessResult gestionErreursIntegrite = new BusinessResult();
                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtEspeceService)))
                {
                    // Amount and VAT rate are rounded before insertion so the integrity record is
                    // computed from the stored values; a null rate stays null.
                    mvtEspece.Montant = MathHelper.ArrondirDecimal(mvtEspece.Montant);
                    if (mvtEspece.TauxTva != null)
                    {
                        mvtEspece.TauxTva = MathHelper.ArrondirDecimal(mvtEspece.TauxTva.Value);
                    }
                    // Blank or whitespace-only labels are stored as null, and trailing spaces are
                    // trimmed, so "Fond   " is saved as "Fond".
                    if (string.IsNullOrWhiteSpace(mvtEspece.Libelle))
                    {
                        mvtEspece.Libelle = null;
                    }
                    else
                    {
                        mvtEspece.Libelle = mvtEspece.Libelle.TrimEnd();
                    }
                    MvtEspeceDAL.Ajouter(mvtEspece, gestionErreurs);

                    if (gestionErreurs.IsSuccess)
                    {
                        // Gestion du contrôle d'intégrité
                        ControleIntegriteService controleIntegriteService = new ControleIntegriteService();
                        // The integrity record is only created after a successful insert, and only
                        // for new movements; Modifier writes none.
                        ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece = ControleIntegriteRules.TPVMvtEspeceVersControleIntegriteTPVMvtEspece(mvtEspece, siteId);
                        gestionErreursIntegrite.Merge(controleIntegriteService.SauverControleIntegriteTPVMvtEspece(controleIntegriteTPVMvtEspece));
                    }

                    if (gestionErreursIntegrite.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                gestionErreurs.Merge(gestionErreursIntegrite);
            }
        }

        /// <summary>
        /// Modifie le mouvement d'espèce
        /// </summary>
        /// <param name="mvtEspece">Le mouvement d'espèce à modifier</param>
        /// <param name="gestionErreurs">Le résultat du business result</param>
        private static void Modifier(TPVMvtEspece mvtEspece, BusinessResult gestionErreurs)
        {
            // Same precondition as Ajouter: an update is skipped once an error has been recorded.
            if (gestionErreurs.IsSuccess)
            {
                MvtEspeceDAL.Modifier(mvtEspece, gestionErreurs);
            }
        }

        /// <summary>
        /// Permet de savoir si une categorie d'espece est utilisée ou non
        /// </summary>
        /// <param name="tpvCategorieMvtEspeceId">Categorie d'espece à controler</param>
        /// <returns>Une indication si la categorie d'espece est utilisée ou non</returns>
        public BusinessResult<bool> EstCategorieTPVMouvementEspeceUtilisee(Guid tpvCategorieMvtEspeceId)
        {
            return MvtEspeceDAL.EstCategorieTPVMouvementEspeceUtilisee(tpvCategorieMvtEspeceId);
        }

        /// <summary>
        /// Permet de savoir si il existe au moins un enregistrement non validé pour une année donnée
        /// </summary>
        /// <param name="dtDebut">Date de début de l'exercice</param>
        /// <param name="dtFin">date fin de l'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante à qui est destiné le remboursement</param>
        /// <returns>présence d'au moins un remboursement dans la table TPVRemboursement ou d'un mouvement espèce dans TPVMvtEspece non validé </returns>
        public BusinessResult<bool> ExisteMvtCaisseNonComptabilise(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId)
        {
            BusinessResult<bool> retour = MvtEspeceDAL.ExisteMvtEspeceNonComptabilise(dtDebut, dtFin, entrepriseFacturanteId);
            //Si il n'existe pas de mouvement de caisse, on vérifie les remboursements de caisse
            if (retour.IsSuccess && !retour.Value)
            {
                // Only reached when no cash movement was found, so the second query is skipped
                // once the answer is already true.
                BusinessResult<bool> resultatMvtNonComptabilise = MvtEspeceDAL.ExisteMvtRemboursementNonComptabilise(dtDebut, dtFin, entrepriseFacturanteId);
                retour.Merge(resultatMvtNonComptabilise);
                // The value comes from the refund query even when its merge carried an error, so
                // callers must check IsSuccess before trusting Value.
                retour.Value = resultatMvtNonComptabilise.Value;
            }
            return retour;       
        }

            /// <summary>
        /// Permet de savoir si il existe au moins un enregistrement non validé pour une année donnée
        /// </summary>
        /// <param name="dtDebutExercice">Date de début de l'exercice</param>
        /// <param name="dtFinExercice">date fin de l'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante à qui est destiné le remboursement</param>
        /// <returns>présence d'au moins un mouvement espèce dans la table TPVMvtEspece non validé </returns>
        public BusinessResult<bool> ExisteMvtEspeceNonComptabilise(DateTime dtDebutExercice, DateTime dtFinExercice, Guid entrepriseFacturanteId)
        {
            return MvtEspeceDAL.ExisteMvtEspeceNonComptabilise(dtDebutExercice, dtFinExercice, entrepriseFacturanteId);
        }
    }
}
