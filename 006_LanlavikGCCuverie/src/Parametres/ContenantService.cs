using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using System.Globalization;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service de gestion des contenants (cuves, barriques).
    /// </summary>
    public class ContenantService : ServiceBase, IContenantService
    {
        #region Autres méthodes

        /// <summary>
        /// Charger la liste des codes des contenants
        /// </summary>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>la liste des codes des contenants</returns>
        public List<string> ChargerCodesContenants(out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenantDAL.ChargerCodesContenants(br);
        }

        /// <summary>
        /// Donner le code du contenant dont l'identifiant est passé en paramètre.
        /// </summary>
        /// <param name="contenantId">identifiant du contenant</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>le code du contenant</returns>
        public string DonnerCodeContenant(Guid contenantId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ContenantDAL.DonnerCodeContenant(contenantId, br);
        }

        /// <summary>
        /// Charger les codes des contenants depuis la liste des identifiants passés en paramètre.
        /// </summary>
        /// <param name="listeContenantId">la liste des identifiants des contenants pour lesquels on recherche le code</param>
        /// <returns>les codes des contenants</returns>
        public BusinessResult<Dictionary<Guid, string>> ChargerCodesContenantsDepuisListeId(List<Guid> listeContenantId)
        {
            return ContenantDAL.ChargerCodesContenantsDepuisListeId(listeContenantId);
        }

        /// <summary>
        /// Controler un contenant.
        /// </summary>
        /// <param name="contenantAControler">le contenant à controler</param>
        /// <param name="brErreursControles">résultat du controle (messages d'erreur, avertissement...)</param>
        /// <returns>le résultat des erreurs bloquantes</returns>
        public BusinessResult Controler(IContenant contenantAControler, out BusinessResult brErreursControles)
        {
            BusinessResult business = new BusinessResult();
            brErreursControles = new BusinessResult();
            BusinessResult brControlerUniciteCode;
            business.Merge(ControlerUniciteCode(contenantAControler, out brControlerUniciteCode));
            if(!business.IsSuccess)
            {
                return business;
            }
            // A check's violations are merged only when that check ran without failure.
            brErreursControles.Merge(brControlerUniciteCode);
            BusinessResult brControlerCapacite;
            business.Merge(ControlerCapacite(contenantAControler, out brControlerCapacite));
            if(!business.IsSuccess)
            {
                return business;
            }
            brErreursControles.Merge(brControlerCapacite);
            BusinessResult brControlerDtPremUti;
            business.Merge(ControlerDtPremUti(contenantAControler, out brControlerDtPremUti));
            if(!business.IsSuccess)
            {
                return business;
            }
            brErreursControles.Merge(brControlerDtPremUti);
            BusinessResult brControlerDtReforme;
            business.Merge(ControlerDtReforme(contenantAControler, out brControlerDtReforme));
            if(!business.IsSuccess)
            {
                return business;
            }
            brErreursControles.Merge(brControlerDtReforme);
            return business;
        }

        /// <summary>
        /// Controller l'unicité du code pour le contenant passé en paramètre
        /// </summary>
        /// <param name="contenantAControler">Variable du contenant à controler</param>
        /// <param name="brErreursControles">Variable qui va contenir les erreurs du controle</param>
        /// <returns>Résultat de l'opération</returns>
        private BusinessResult ControlerUniciteCode(IContenant contenantAControler, out BusinessResult brErreursControles)
        {
            // Only a failing lookup goes into the returned result; a duplicate code is a violation
            // in brErreursControles and does not stop the following checks.
            BusinessResult brUniciteCode = new BusinessResult();
            brErreursControles = new BusinessResult();
            if(ContenantDAL.ExisterCodeContenant(contenantAControler, brUniciteCode))
            {
                brErreursControles.AddError(() => contenantAControler.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.Contenants.CodeExisteDeja, contenantAControler.Code);
            }
            return brUniciteCode;
        }

        /// <summary>
        /// Vérifier si l'identifiant du contenant est identifiable avec un code existant déjà en BDD, retourner le compteur.
        /// </summary>
        /// <param name="codeATester">le code à tester</param>
        /// <param name="compteur">le compteur</param>
        /// <returns>true si le contenant est identifiable avec le code à tester</returns>
        public BusinessResult<bool> ExisterCodeContenantEtRetourCompteur(string codeATester, out int compteur)
        {
            return ContenantDAL.ExisterCodeContenantEtRetourCompteur(codeATester, out compteur);
        }
        /// <summary>
        /// Controller la capacité du contenant (Capacité > Contenance) passé en paramètre
        /// </summary>
        /// <param name="contenantAControler">Variable du contenant à controler</param>
        /// <param name="brErreursControles">Variable qui va contenir les erreurs du controle</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult ControlerCapacite(IContenant contenantAControler, out BusinessResult brErreursControles)
        {
            BusinessResult br = new BusinessResult();
            brErreursControles = new BusinessResult();
            ContenuService contenuService = new ContenuService();
            BusinessResult br1;
            // Capacity must be at least the largest quantity the container has ever held; equal is
            // accepted.
            decimal quantiteContenueMaximum = contenuService.DonnerQuantiteContenuMaximumPourUnContenant(contenantAControler.Id, out br1);

            br.Merge(br1);
            if(!br.IsSuccess)
            {
                return br;
            }
            if(contenantAControler.Capacite < quantiteContenueMaximum)
            {
                // Unit parameters are loaded only when a violation is found, so the message shows
                // the quantity in the configured unit and format.
                ParamUniteContenuService paramUniteContenuService = new ParamUniteContenuService();
                BusinessResult br2;
                ParamUniteContenu paramUniteContenu = paramUniteContenuService.ChargerParamUniteContenu(out br2);
                br.Merge(br2);
                if(!br.IsSuccess)
                {
                    return br;
                }
                brErreursControles.AddError(() => contenantAControler.Capacite,
                    BusinessErrorKindsCuverie.Contenants.CapaciteInferieureALaQuantiteContenueMaximum,
                    BusinessErrorResCuverie.Contenants.CapaciteInferieureALaQuantiteContenueMaximumCuve,
                    ConversionQuantiteUnite.ConvertirQuantite(quantiteContenueMaximum, paramUniteContenu).ToString(paramUniteContenu.FormatQuantiteContenu, CultureInfo.InvariantCulture), paramUniteContenu.LibelleUniteContenu);
            }
            return br;
        }
        /// <summary>
        /// Controller la date de première utilisation du contenant (Date première utilisation > Date premier remplissage)
        /// </summary>
        /// <param name="contenantAControler">Variable du contenant à controler</param>
        /// <param name="brErreursControles">Variable qui va contenir les erreurs du controle</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult ControlerDtPremUti(IContenant contenantAControler, out BusinessResult brErreursControles)
        {
            BusinessResult br = new BusinessResult();
            brErreursControles = new BusinessResult();
            ContenuService contenuService = new ContenuService();
            BusinessResult br1;
            DateTime dtPremierRemplissage = contenuService.DonnerDatePremierRemplissagePourUnContenant(contenantAControler.Id, out br1);
            br.Merge(br1);
            if(!br.IsSuccess)
            {
                return br;
            }

            // DateTime.MinValue means the container was never filled, and then neither date check
            // applies.
            if(dtPremierRemplissage > DateTime.MinValue)
            {
                // First use must not be after the first fill; the same day is allowed.
                if(contenantAControler.DtPremUti > dtPremierRemplissage)
                {
                    brErreursControles.AddError(() => contenantAControler.DtPremUti, BusinessErrorKindsCuverie.Contenants.DatePremUtiInferieureADatePremierRemplissage, BusinessErrorResCuverie.Contenants.DatePremUtiInferieureADatePremierRemplissageCuve, dtPremierRemplissage.ToShortDateString());
                }
            }

            if(dtPremierRemplissage > DateTime.MinValue)
            {
                // A null retirement date makes the comparison false, so a container not retired
                // never fails here.
                if(contenantAControler.DtReforme < dtPremierRemplissage)
                {
                    brErreursControles.AddError(() => contenantAControler.DtReforme, BusinessErrorKindsCuverie.Contenants.DateReformeInferieureADatePremierRemplissage, BusinessErrorResCuverie.Contenants.DateReformeInferieureADatePremierRemplissageCuve, dtPremierRemplissage.ToShortDateString());
                }
            }

            return br;
        }
        /// <summary>
        /// Controller la date de réforme du contenant
        /// </summary>
        /// <param name="contenantAControler">Variable du contenant à controler</param>
        /// <param name="brErreursControles">Variable qui va contenir les erreurs du controle</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult ControlerDtReforme(IContenant contenantAControler, out BusinessResult brErreursControles)
        {
            BusinessResult br = new BusinessResult();
            brErreursControles = new BusinessResult();
            ContenuService contenuService = new ContenuService();
            //date de réforme nulle > on fait rien
            if(contenantAControler.DtReforme != null)
            {
                BusinessResult brChargerContenu;
                Contenu contenuAjoutPrelevementInitial = contenuService.ChargerContenuParContenantIdEnDate(contenantAControler.Id,
                    contenantAControler.DtReforme.Value, out brChargerContenu);
                br.Merge(brChargerContenu);
                if(!br.IsSuccess)
                {
                    return br;
                }
                //si on a pas de contenu à cette date on fait rien : pour une barrique, en étant en entrepôt,
                // on ne peut pas encore connaitre le contenu, il faudra valider cette date plus tard
                if(contenuAjoutPrelevementInitial != null)
                {
                    BusinessResult<bool> resultExisterTraca = Traçabilite.DAL.TraçabiliteDAL.IndiquerSiUnContenantAUnContenu(contenantAControler.Id, contenantAControler.DtReforme.Value);
                    br.Merge((BusinessResult)resultExisterTraca);
                    if(!br.IsSuccess)
                    {
                        return br;
                    }
                    // le volume du contenu création + ajout + prelevement doit être de 0
                    if(contenuAjoutPrelevementInitial.CalculerQuantiteCourante() > 0 || resultExisterTraca.Value)
                    {
                        brErreursControles.AddError(() => contenantAControler.DtReforme, BusinessErrorKindsCuverie.Contenants.ContenantNonVideEnDateDeReforme, BusinessErrorResCuverie.Contenants.ContenantNonVideEnDateDeReformeCuve);
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Controler certaines modifications qui peuvent ne pas être autorisées.
        /// </summary>
        /// <param name="contenantAControler">le contenant à controler</param>
        /// <param name="contenantEnBase">le contenant actuel en base</param>
        /// <param name="brErreursControles">résultat des erreurs de controle</param>
        /// <returns>résultat des aléas de l'opération</returns>
        public BusinessResult ControlerModifications(IContenantBase contenantAControler, IContenantBase contenantEnBase, out BusinessResult brErreursControles)
        {
            BusinessResult br = new BusinessResult();
            brErreursControles = new BusinessResult();
            ContenuService contenuService = new ContenuService();
            GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
            // Company and site can change freely until the container has held more than its
            // initial content or has joined a group.
            bool entrepriseHasBeChanged = !GuidHelper.IsEqual(contenantAControler.EntrepriseId, contenantEnBase.EntrepriseId);
            bool lieuHasBeChanged = !GuidHelper.IsEqual(contenantAControler.LieuId, contenantEnBase.LieuId);
            if(entrepriseHasBeChanged || lieuHasBeChanged)
            {
                BusinessResult brTraca;
                // The initial content alone does not count as use, so a newly created container
                // can still be moved.
                bool contenantAEuAutreContenu = contenuService.IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(contenantAControler.Id, out brTraca);
                br.Merge(brTraca);
                if(br.IsSuccess && contenantAEuAutreContenu)
                {
                    if(entrepriseHasBeChanged)
                    {
                        brErreursControles.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Contenants.EntrepriseNonModifiableCarContenantUtilise);
                    }
                    if(lieuHasBeChanged)
                    {
                        brErreursControles.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Contenants.LieuNonModifiableCarContenantUtilise);
                    }
                }
                // The group check runs even when the use check failed, but violations are only
                // added while br is still a success.
                BusinessResult brGroupe;
                bool contenantAppartient = groupeContenantsService.ContenantAppartientAUnGroupe(contenantAControler.Id, out brGroupe);
                br.Merge(brGroupe);
                if(br.IsSuccess && contenantAppartient)
                {
                    if(entrepriseHasBeChanged)
                    {
                        brErreursControles.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Contenants.EntrepriseNonModifiableCarContenantAppartientAUnGroupe);
                    }
                    if(lieuHasBeChanged)
                    {
                        brErreursControles.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Contenants.LieuNonModifiableCarContenantAppartientAUnGroupe);
                    }
                }
            }
            return br;
        }
        #endregion
    }
}
