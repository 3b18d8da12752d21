using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service de gestion des barriques.
    /// </summary>
    public class BarriqueService : ServiceBase, IBarriqueService
    {
        /// <summary>
        /// Charger la liste des barriques.
        /// </summary>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>Liste de tous les barriques</returns>
        public List<Barrique> ChargerBarriques(out BusinessResult br)
        {
            br = new BusinessResult();
            return BarriqueDAL.ChargerBarriques(br);
        }

        /// <summary>
        /// Charger la liste des barriques à partir de filtres
        /// </summary>
        /// <param name="filtre">filtres à appliquer</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>Liste filtrée des barriques</returns>
        public List<Barrique> ChargerBarriquesAvecFiltre(BarriqueLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return BarriqueDAL.ChargerBarriquesAvecFiltre(filtre, br);
        }
        #region ChargerBarriqueParId

        /// <summary>
        /// Charger un barrique par son identifiant.
        /// </summary>
        /// <param name="barriqueId">identifiant du barrique à retourner</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>le barrique ayant l'identifiant passé en paramètre s'il existe, <c>null</c> sinon</returns>
        public Barrique ChargerBarriqueParId(Guid barriqueId, out BusinessResult br)
        {
            br = new BusinessResult();
            return DAL.BarriqueDAL.ChargerBarriqueParId(barriqueId, br);
        }
        #endregion

        #region SauverBarrique

        /// <summary>
        /// Sauver le barrique passé en paramètre (ajout ou modification).
        /// </summary>
        /// <param name="barrique">barrique à sauver</param>
        /// <param name="br">résultat de l'opération</param>
        public void SauverBarrique(Barrique barrique, out BusinessResult br)
        {
            // Control runs before any session is opened, so a failed check writes nothing; its
            // warnings stay in br and are returned even on success.
            br = new BusinessResult();
            Controler(barrique, br);
            if(!br.IsSuccess)
            {
                return;
            }
            // Everything below runs in one session; Complete is only reached when br is still a
            // success, so a failing step leaves the barrel and its content uncommitted.
            using(var scope = new GCDataAccessSession(br, typeof(BarriqueService)))
            {
                // A false return with br still a success means no existing row was updated, which
                // sends the barrel down the creation branch.
                if(BarriqueDAL.ModifierBarrique(barrique, br))
                {
                    if(br.IsSuccess)
                    {
                        var contenuService = new ContenuService();
                        BusinessResult brContenu;
                        var contenu = contenuService.ChargerContenuInitial(barrique.Id, out brContenu);
                        br.Merge(brContenu);
                        if(br.IsSuccess)
                        {
                            // Keeps the initial content dated on the first-use date: when that
                            // date moves, both creation and modification dates of the content
                            // follow it.
                            if(contenu != null && (contenu.DtCreation != barrique.DtPremUti))
                            {
                                // DtPremUti.Value assumes a first-use date is always set on a
                                // saved barrel; a null here throws.
                                contenu.DtCreation = barrique.DtPremUti.Value;
                                contenu.DateModification = barrique.DtPremUti.Value;
                                BusinessResult brModificationContenu;
                                contenuService.ModifierContenu(contenu, true, out brModificationContenu);
                                br.Merge(brModificationContenu);
                            }
                        }
                    }
                }
                else if(br.IsSuccess) //Il faut créer un contenu initial
                {
                    // The barrel row must exist before its initial content is added, so a failed
                    // insert stops here before any content is created.
                    BarriqueDAL.AjouterBarrique(barrique, br);
                    if(!br.IsSuccess)
                    {
                        return;
                    }
                    var paramUniteContenuService = new ParamUniteContenuService();
                    BusinessResult brParamUniteContenu;
                    var paramUniteContenu = paramUniteContenuService.ChargerParamUniteContenu(out brParamUniteContenu);
                    br.Merge(brParamUniteContenu);
                    // With no unit parameters loaded the barrel is still created, but without an
                    // initial content.
                    if(br.IsSuccess && paramUniteContenu != null)
                    {
                        //On rajoute un contenu initial pour le contenant
                        var contenuService = new ContenuService();
                        BusinessResult brContenu;
                        contenuService.AjouterContenu(ContenuRules.DonnerContenuInitial(barrique.Id, barrique.DtPremUti.Value, paramUniteContenu.UniteId), out brContenu);
                        br.Merge(brContenu);
                    }
                }
                if(br.IsSuccess)
                {
                    #region Reforme
                    // A retirement date ungroups the barrel as of that date, but only if it
                    // belongs to a group at that date.
                    if(barrique.DtReforme.HasValue)
                    {
                        var groupeContenantsService = new GroupeContenantsService();
                        BusinessResult br2;
                        GroupeContenants groupeContenants;
                        bool contenantAppartientAUnGroupeEnDate = groupeContenantsService.ContenantAppartientAUnGroupeEnDate(barrique.Id, barrique.DtReforme.Value, out groupeContenants, out br2);
                        br.Merge(br2);
                        if(br.IsSuccess && contenantAppartientAUnGroupeEnDate)
                        {
                            BusinessResult br3;
                            groupeContenantsService.DegrouperContenantEnDate(barrique.Id, barrique.DtReforme.Value, out br3);
                            br.Merge(br3);
                        }
                    }
                    #endregion
                }
                if(br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }
        #endregion

        #region SupprimeBarriqueparId

        /// <summary>
        /// Supprimer le barrique identifié par l'identifiant passé en paramètre.
        /// </summary>
        /// <param name="barriqueId">identifiant du barrique à supprimer</param>
        /// <param name="br">résultat de l'opération</param>
        public void SupprimerBarriqueParId(Guid barriqueId, out BusinessResult br)
        {
            br = new BusinessResult();
            var contenuService = new ContenuService();
            BusinessResult brContenu;
            //Charger le 1er contenu
            var contenu = contenuService.ChargerContenuInitial(barriqueId, out brContenu);
            br.Merge(brContenu);
            if(!br.IsSuccess)
            {
                return;
            }
            using(var scope = new GCDataAccessSession(br, typeof(BarriqueService)))
            {
                BusinessResult brContenuSuppr;
                // The initial content is deleted before the barrel row, since it hangs off the
                // barrel's id; a barrel without initial content has none to delete.
                if(contenu != null)
                {
                    contenuService.SupprimerContenuParId(contenu.Id, out brContenuSuppr);
                    br.Merge(brContenuSuppr);
                }
                if(br.IsSuccess)
                {
                    br.Merge(BarriqueDAL.SupprimerBarriqueParId(barriqueId));
                }
                if(br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }
        #endregion

        #region DupliquerBarrique

        /// <summary>
        /// Créér plusieurs barriques à partir de la barrique donnée en paramètre, avec les codes renseignés dans le tableau des codes de contenants à créer.
        /// </summary>
        /// <param name="barrique">La barrique à dupliquer</param>
        /// <param name="codesContenantsACreer">Liste des codes de contenants à créer pour les barriques dupliquées</param>
        /// <param name="br">résulatt de l'opération</param>
        public void DupliquerBarrique(Barrique barrique, List<string> codesContenantsACreer, out BusinessResult br)
        {
            br = new BusinessResult();
            // The outer session wraps each nested SauverBarrique session, so one failing code
            // rolls back every copy already made.
            using(var scope = new GCDataAccessSession(br, typeof(BarriqueService)))
            {
                for(int i = 0; i < codesContenantsACreer.Count; i++)
                {
                    // The same instance is reused for every copy: code, new id and cleared
                    // retirement date are reset each turn, and other fields carry over from the
                    // source barrel.
                    barrique.Code = codesContenantsACreer[i];
                    barrique.Id = Guid.NewGuid();
                    barrique.DtReforme = null;
                    BusinessResult brSauver;
                    SauverBarrique(barrique, out brSauver);
                    br.Merge(brSauver);
                    if(!br.IsSuccess)
                    {
                        // Stops at the first failing code; the remaining codes are not tried.
                        break;
                    }
                }
                if(br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }
        #endregion

        #region méthodes privées

        /// <summary>
        /// Controler le barrique à enregistrer.
        /// </summary>
        /// <param name="barriqueAControler">le barrique à controler</param>
        /// <param name="br">résultat du controle</param>
        private void Controler(Barrique barriqueAControler, BusinessResult br)
        {
            // Warnings go into brInfo and are merged into br only at the end, so a blocking error
            // returns without them.
            var brInfo = new BusinessResult();
            var contenantService = new ContenantService();
            BusinessResult brControler;
            br.Merge(contenantService.Controler(barriqueAControler, out brControler));
            if(!br.IsSuccess)
            {
                return;
            }
            brInfo.Merge(brControler);
            BusinessResult brBarrique;
            // A barrel not yet stored comes back null, in which case only the general container
            // checks apply.
            var barriqueEnBase = ChargerBarriqueParId(barriqueAControler.Id, out brBarrique);
            br.Merge(brBarrique);
            if(!br.IsSuccess)
            {
                return;
            }
            if(barriqueEnBase != null)
            {
                BusinessResult brControlerModif;
                // Changes against the stored version are checked only for an existing barrel.
                br.Merge(contenantService.ControlerModifications(barriqueAControler, barriqueEnBase, out brControlerModif));
                if(!br.IsSuccess)
                {
                    return;
                }
                brInfo.Merge(brControlerModif);
            }
            br.Merge(brInfo);
        }
        #endregion
    }
}
