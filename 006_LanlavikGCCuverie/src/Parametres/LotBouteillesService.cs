using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les lots de bouteilles (hrite de ServiceBase)
    /// </summary>
    public class LotBouteillesService : ServiceBase, ILotBouteillesService
    {
        /// <summary>
        /// Mthode permettant de charger un lot de bouteilles par son ID
        /// </summary>
        /// <param name="lotBouteilleId">Identifiant du lot de bouteilles</param>
        /// <param name="br">Rsulta de l'opration avec messages de rsultat</param>
        /// <returns>Lot de bouteilles associ  l'ID</returns>
        public LotBouteilles ChargerLotBouteilleParId(Guid lotBouteilleId, out BusinessResult br)
        {
            // The result is created here so the caller always receives one, even when the data
            // layer only adds messages to it.
            br = new BusinessResult();
            return LotBouteillesDAL.ChargerLotBouteilleParId(lotBouteilleId, br);
        }

        /// <summary>
        /// Mthode permettant de sauver une liste de lots de bouteilles
        /// </summary>
        /// <param name="listeLotBouteilles">Liste des lots de bouteilles  sauver</param>
        /// <param name="dt">Date  laquelle on veut les donnes</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<Dictionary<Guid, LotBouteilles>> SauverLotBouteilles(List<LotBouteilles> listeLotBouteilles, DateTime dt)
        {

            // A null list throws at once, before any session is opened.
            Requires.NotNull(listeLotBouteilles, "listeLotBouteilles");

            BusinessResult<Dictionary<Guid, LotBouteilles>> brListeLotBouteilles = new BusinessResult<Dictionary<Guid, LotBouteilles>>();

            // Every lot in the list shares this one session; it is only completed at the end when
            // all lots succeed, so one failure leaves nothing written.
            using (GCDataAccessSession das = new GCDataAccessSession(brListeLotBouteilles, typeof(LotBouteillesService)))
            {
                ParamUniteContenuService puSvc = new ParamUniteContenuService();
                BusinessResult br;
                // The content unit is read once for the whole list; when it is null, new lots are
                // still added but get no initial content.
                ParamUniteContenu paramUniteContenu = puSvc.ChargerParamUniteContenu(out br);
                brListeLotBouteilles.Merge(br);
                ContenuService cSvc = new ContenuService();

                // The map is keyed by content Id, not lot Id, so only lots that end with a content
                // appear in it; an empty input list returns an empty map.
                brListeLotBouteilles.Value = new Dictionary<Guid, LotBouteilles>();
                foreach (LotBouteilles lotBouteille in listeLotBouteilles)
                {

                    // The check is keyed on LotId and CondiBtId; only the first entry of the
                    // returned dictionary is read, and its Key says whether a lot already holds
                    // that pair.
                    BusinessResult<Dictionary<bool, Guid?>> dic = ControlerLotBouteillesCondiBtEtCode(lotBouteille);
                    brListeLotBouteilles.Merge(dic);
                    // Stops at the first failing lot; lots already handled in this loop are
                    // dropped with the uncompleted session.
                    if (!brListeLotBouteilles.IsSuccess) { return brListeLotBouteilles; }

                    // A null dictionary means nothing is decided for this lot, so it is skipped
                    // without any error.
                    if (dic.Value != null)
                    {
                        //Si le couple condiBtId -> Code n'existe pas, on vrifie que le code n'existe pas
                        if (dic.Value.FirstOrDefault().Key == false)
                        {
                            // A new pair still needs a code unused by any container before the
                            // insert.
                            brListeLotBouteilles.Merge(ControlerUniciteCode(lotBouteille));
                            if (!brListeLotBouteilles.IsSuccess) { return brListeLotBouteilles; }

                            //Si le code est unique on peut ajouter le lot de bouteille
                            brListeLotBouteilles.Merge(LotBouteillesDAL.AjouterLotBouteilles(lotBouteille));
                            if (!brListeLotBouteilles.IsSuccess) { return brListeLotBouteilles; }

                            //Si le lot de bouteilles est bien ajout et que le lot de bouteilles a une date de premire utilisation, on ajoute le contenu initial
                            if (brListeLotBouteilles.IsSuccess && paramUniteContenu != null)
                            {
                                // A lot with no first-use date is inserted but gets no initial
                                // content and is left out of the returned map.
                                if (lotBouteille.DtPremUti != null)
                                {
                                    BusinessResult brAjout;
                                    Contenu contenu = ContenuRules.DonnerContenuInitial(lotBouteille.Id, lotBouteille.DtPremUti.Value,
                                        paramUniteContenu.UniteId);
                                    cSvc.AjouterContenu(contenu, out brAjout);
                                    brListeLotBouteilles.Merge(brAjout);
                                    // Add throws if two lots yield the same content Id.
                                    brListeLotBouteilles.Value.Add(contenu.Id, lotBouteille);
                                }
                            }
                        }
                        else //Si le couple condiBtId -> Code existe, on vrifie si le lot de bouteilles existant pour ces donnes est associ  un contenu
                        {
                            //Code Guid du lot de bouteilles trouv : valeur de la 1re cl : value de la 1re entre du dictionnaire
                            if (dic.Value.FirstOrDefault().Value != null)
                            {
                                //On charge un lot de bouteilles ayant le mme CondiBtId que le lot charg pour comparer son code avec le code saisi par l'utilisateur
                                BusinessResult brCharg = new BusinessResult();
                                // Loaded so its stored code can be compared with the entered one.
                                LotBouteilles lotBouteilleExistant = LotBouteillesDAL.ChargerLotBouteilleParId(dic.Value.FirstOrDefault().Value.Value, brCharg);
                                brListeLotBouteilles.Merge(brCharg);
                                if (!brListeLotBouteilles.IsSuccess) { return brListeLotBouteilles; }

                                //Si le code saisit par l'utilisateur correspond au code du lot de bouteilles existant avec le mme CondiBtId
                                if (string.Equals(lotBouteilleExistant.Code, lotBouteille.Code, StringComparison.OrdinalIgnoreCase))
                                {
                                    //On met  jour le lot de bouteilles existant avec les donnes saisies par l'utilisateur dans le formulaire
                                    //Guid du lot de bouteilles trouv : valeur de la 1re cl : value de la 1re entre du dictionnaire
                                    brListeLotBouteilles.Merge(LotBouteillesDAL.MettreAJourLotBouteilles(lotBouteille, dic.Value.FirstOrDefault().Value.Value));
                                    if (!brListeLotBouteilles.IsSuccess) { return brListeLotBouteilles; }

                                    //Guid du lot de bouteilles trouv : valeur de la 1re cl : value de la 1re entre du dictionnaire
                                    Contenu contenu = cSvc.ChargerContenuParContenantIdEnDate(dic.Value.FirstOrDefault().Value.Value, dt, out br);
                                    brListeLotBouteilles.Merge(br);
                                    if (contenu != null)
                                        brListeLotBouteilles.Value.Add(contenu.Id, lotBouteille);
                                    else
                                    {
                                        // No content at dt is reported as an error on the
                                        // first-use date, which also blocks the final Complete.
                                        brListeLotBouteilles.AddError(() => lotBouteille.DtPremUti,
                                        BusinessErrorKindsCuverie.LotBouteilles.LotBoutelleExistantADAteUlterieure,
                                        BusinessErrorResCuverie.LotBouteilles.LotBoutelleExistantADAteUlterieure, lotBouteille.Code);
                                    }
                                }
                                else //Si le code saisit par l'utilisateur ne correspond pas au code du lot de bouteilles existant avec le mme CondiBtId, on retourne un message d'erreur d'doublon du CondiBtId
                                {
                                    // Same CondiBtId under another code is refused as a duplicate.
                                    brListeLotBouteilles.AddError(() => lotBouteille.CondiBtId,
                                    BusinessErrorKindsCuverie.LotBouteilles.DoublonCondiBtLotBouteilles,
                                    BusinessErrorResCuverie.LotBouteilles.DoublonCondiBtLotBouteilles);
                                }
                            }
                        }
                    }//(dic.Value != null)
                }//foreach
                // Reached only when no early return fired; a failure merged without a return still
                // blocks the commit here.
                if (brListeLotBouteilles.IsSuccess)
                {
                    das.Complete();
                }
            }

            return brListeLotBouteilles;
        }


        /// <summary>
        /// Mthode permettant de vrifier si un code contenant existe dj dans la base dont
        /// </summary>
        /// <param name="contenantAControler">Contenant dont on veut vrifier l'unicit du code</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        static BusinessResult ControlerUniciteCode(IContenant contenantAControler)
        {
            BusinessResult br = new BusinessResult();

            // The data layer adds its own messages to br before the duplicate error is added.
            if (Lanlavik.GC.Cuverie.Parametres.DAL.ContenantDAL.ExisterCodeContenant(contenantAControler, br))
            {
                br.AddError(() => contenantAControler.Code, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                BusinessErrorResCuverie.Contenants.CodeExisteDeja, contenantAControler.Code);
            }
            return br;
        }

        /// <summary>
        /// Mthode permettant de supprimer un lot de bouteille par son ID
        /// </summary>
        /// <param name="lotBouteillesId">ID du lot de bouteilles que l'on veut supprimer</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SupprimerLotBouteillesParId(Guid lotBouteillesId)
        {
            return LotBouteillesDAL.SupprimerLotBouteillesParId(lotBouteillesId);
        }

        /// <summary>
        /// Mthode permettant de supprimer un lot de bouteilles par son code
        /// </summary>
        /// <param name="codeLotBouteilles">Code du lot de bouteilles que l'on veut supprimer</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SupprimerLotBouteillesParCode(string codeLotBouteilles)
        {
            BusinessResult br = new BusinessResult();
            // An unknown code gives a null Value and the method returns success without deleting
            // anything.
            BusinessResult<LotBouteilles> brLotBouteilles = ChargerLotBouteillesParCode(codeLotBouteilles);
            br.Merge(brLotBouteilles);
            if (!br.IsSuccess) { return br; }

            if (brLotBouteilles.Value != null)
            {
                ContenuService cSvc = new ContenuService();
                BusinessResult contenuBr;
                // The initial content must be deleted before the lot itself.
                Contenu contenu = cSvc.ChargerContenuInitial(brLotBouteilles.Value.Id, out contenuBr);
                br.Merge(contenuBr);

                if (br.IsSuccess)
                {
                    // Only the initial content is removed here; a lot without one has none to
                    // remove.
                    if (contenu != null)
                    {
                        BusinessResult suppBr;
                        cSvc.SupprimerContenuParId(contenu.Id, out suppBr);
                        br.Merge(suppBr);
                    }

                    if (br.IsSuccess)
                    {
                        // The lot is removed only once its initial content is gone.
                        br.Merge(SupprimerLotBouteillesParId(brLotBouteilles.Value.Id));
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Mthode permettant de tester le couple "Code - CondiBtId" pour un lot de bouteille
        /// </summary>
        /// <param name="lotBouteille">Lot de bouteille que l'on veut contrler</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<Dictionary<bool, Guid?>> ControlerLotBouteillesCondiBtEtCode(LotBouteilles lotBouteille)
        {
            Requires.NotNull(lotBouteille, "lotBouteille");

            // Despite the name, the pair sent is LotId and CondiBtId, not Code.
            return LotBouteillesDAL.ControlerLotBouteillesCondiBtEtCode(lotBouteille.LotId, lotBouteille.CondiBtId);
        }

        /// <summary>
        /// Mthode permettant de contrler si la modification des donnes du lot de bouteilles est possible (un lot de bouteiilles ne peut pas tre modifi si une
        /// cuve existe pour ce lot de bouteilles avec des donnes diffrentes)
        /// </summary>
        /// <param name="lotBouteille">Lot de bouteilles que l'on veut contrler</param>
        /// <param name="millesimeId">ID du millsime(nullable) renseigne par l'utilisateur</param>
        /// <param name="cuveeId">ID de la cuve(nullable) renseigne par l'utilisateur</param>
        /// <param name="produitId">ID du produit renseign par l'utilisateur</param>
        /// <param name="dt">Date  laquelle on veut les donnes</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult ControlerPossibiliteModificationLotBouteilles(LotBouteilles lotBouteille,
            Guid? millesimeId, Guid? cuveeId, Guid produitId, DateTime dt)
        {
            BusinessResult br = new BusinessResult();

            BusinessResult<Dictionary<bool, Guid?>> dic = ControlerLotBouteillesCondiBtEtCode(lotBouteille);
            br.Merge(dic);
            if (!br.IsSuccess) { return br; }

            if (dic.Value != null)
            {
                //Si un CondiBtId existe avec un code diffrent dans la base : Code Guid du lot de bouteilles trouv : valeur de la 1re cl : value de la 1re entre du dictionnaire
                if (dic.Value.FirstOrDefault().Key == true)
                {
                    //Guid du lot de bouteilles trouv : valeur de la 1re cl : value de la 1re entre du dictionnaire
                    BusinessResult brCharg;
                    // Contents of that container for the day dt, with vintage and cuvee data
                    // loaded for the comparison below.
                    List<Inventaire.ContenuListe> listeContenusListe = new Inventaire.InventaireService().
                        ChargerContenusListesDuJourPourUnContenant(dic.Value.FirstOrDefault().Value.Value,
                        dt,
                        Inventaire.ContenuListeInfosAChargerEnum.Millesime,
                        Inventaire.ContenantListeInfosAChargerEnum.Cuvee, 
                        out brCharg);
                    br.Merge(brCharg);

                    // No content on that day means nothing to compare, so the change is allowed.
                    if (br.IsSuccess && listeContenusListe.Count > 0)
                    {
                        // The most recently created content is the one compared.
                        Lanlavik.GC.Cuverie.Inventaire.ContenuListe contenuListeACheck = 
                            listeContenusListe.OrderByDescending(contenu => contenu.DtCreation).First();
                       
                        Guid? famPdtId = null;
                        // The product is looked up in the cellar module first, then in the shared
                        // commercial module when absent.
                        BusinessResult<Produit> prodBr = new ProduitService().ChargerProduitParProduitId(produitId);
                        br.Merge(prodBr);
                        if (!br.IsSuccess) { return br; }

                        if (prodBr.Value == null)
                        {
                            BusinessResult brProd = new BusinessResult();
                            GestionCom.Produits.Produit prod = SharedServiceProviderHelper<GestionCom.Produits.IProduitService>.Instance.ChargerProduitParId(produitId, out brProd);
                            br.Merge(brProd);

                            if (!br.IsSuccess) { return br; }

                            if (prod != null)
                            {
                                if (prod.FamPdtId != null)
                                {
                                    BusinessResult brFamartLI;
                                    Lanlavik.GC.GestionCom.Produits.FamArt famillePdtGescom = SharedServiceProviderHelper<Lanlavik.GC.GestionCom.Produits.IFamArtService>.Instance.ChargerParId(prod.FamPdtId.Value, out brFamartLI);
                                    br.Merge(brFamartLI);
                                    if (!br.IsSuccess) { return br; }
                                    
                                    // For a commercial product the family used is the VinAlcId of
                                    // its article family, not the family Id itself.
                                    famPdtId = famillePdtGescom.VinAlcId;
                                }
                            }
                        }
                        else if (prodBr.Value != null)
                        {
                            famPdtId = prodBr.Value.FamPdtId;
                        }

                        // Code is compared case-sensitively here, unlike in SauverLotBouteilles;
                        // any difference in code, vintage, product family or cuvee refuses the
                        // change.
                        if (!string.Equals(lotBouteille.Code, contenuListeACheck.ContenantListe.Code, StringComparison.Ordinal) ||
                                !GuidHelper.IsEqual(contenuListeACheck.MillesimeId, millesimeId) ||
                                !GuidHelper.IsEqual(contenuListeACheck.FamPdtId, famPdtId) ||
                                !GuidHelper.IsEqual(cuveeId, contenuListeACheck.CuveeId))
                        {
                            br.AddError(() => lotBouteille.CondiBtId, BusinessErrorKindsCuverie.LotBouteilles.LotBouteillesExistantAvecDonneesDifferentes,
                                BusinessErrorResCuverie.LotBouteilles.LotBouteillesExistantAvecDonneesDifferentes);
                            return br;
                        }
                    }
                }
            }

            return br;
        }


        /// <summary>
        /// Mthode permettant de charger un lot de bouteilles par son code
        /// </summary>
        /// <param name="codeLotBouteilles">Code du lot de bouteilles charger</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<LotBouteilles> ChargerLotBouteillesParCode(string codeLotBouteilles)
        {
            return LotBouteillesDAL.ChargerLotBouteillesParCode(codeLotBouteilles);
        }

        /// <summary>
        /// Mthode permettant de charger la liste des lots de bouteilles
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<List<LotBouteilles>> ChargerLotsBouteilles()
        {
            return LotBouteillesDAL.ChargerLotsBouteilles();
        }
        /// <summary>
        /// Mthode qui retourne le nombre de contenant trouv pour un certain code
        /// </summary>
        /// <param name="codeLotBouteille">Code LotBouteille rechercher</param>
        /// <param name="compteur">Nombre de contenant trouv sur le code</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<bool> ExisterCodeContenant(string codeLotBouteille, out int compteur)
        {
            // compteur is set by the data layer with the number of containers having this code.
            return LotBouteillesDAL.ExisterCodeContenant(codeLotBouteille, out compteur);
        }

        /// <summary>
        /// Mthode permettant de mettre  jour la date de premire utilisation d'un lot de bouteilles
        /// </summary>
        /// <param name="lotBouteilles">Lot de bouteilles dont on veut mettre  jour la date de premire utilisation</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult MettreAJourDatePremiereUtilisationLotBouteilles(LotBouteilles lotBouteilles)
        {
            return LotBouteillesDAL.MettreAJourDatePremiereUtilisationLotBouteilles(lotBouteilles);
        }

    }
}
