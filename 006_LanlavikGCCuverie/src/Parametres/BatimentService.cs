using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service de gestion des bâtiments.
    /// </summary>
    public class BatimentService : ServiceBase, IBatimentService
    {
        /// <summary>
        /// Charger la liste des bâtiments.
        /// </summary>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>la liste des bâtiments</returns>
        public List<Batiment> ChargerBatiments(out BusinessResult br)
        {
            br = new BusinessResult();
            return BatimentDAL.ChargerBatiments(br);
        }

        /// <summary>
        /// Charger les bâtiments par lieu.
        /// </summary>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>la liste des bâtiments</returns>
        public List<Batiment> ChargerBatimentsParLieuId(Guid lieuId, out BusinessResult br)
        {
            br = new BusinessResult();
            return BatimentDAL.ChargerBatimentsParLieuId(lieuId, br);
        }

        /// <summary>
        /// Sauver les bâtiments (ajout, modification, suppression).
        /// </summary>
        /// <param name="batimentsAAjouter">liste des bâtiments à ajouter</param>
        /// <param name="batimentsAModifier">liste des bâtiments à modifier</param>
        /// <param name="batimentsIdASupprimer">liste des a bâtiments supprimer</param>
        /// <param name="br">résultat de l'opération</param>
        public void SauverBatiments(IEnumerable<Batiment> batimentsAAjouter, IEnumerable<Batiment> batimentsAModifier, IEnumerable<Guid> batimentsIdASupprimer, out BusinessResult br)
        {
            br = new BusinessResult();
            using(var transactionScope = new GCDataAccessSession(br, typeof(BatimentService)))
            {
                //Suppression des batiments
                BatimentDAL.SupprimerBatiments(batimentsIdASupprimer, br);
                if(!br.IsSuccess)
                {
                    return;
                }
                BusinessResult brEnBase;
                // Loaded after deletions inside the session, so deleted buildings no longer count
                // as duplicates.
                var batimentsEnBase = ChargerBatiments(out brEnBase);
                br.Merge(brEnBase);
                // Both lists are checked before any write, so every violation is reported together
                // and nothing is written if one fails.
                ControlerListeBatiments(batimentsAAjouter, batimentsEnBase, br);
                ControlerListeBatiments(batimentsAModifier, batimentsEnBase, br);
                if(!br.IsSuccess)
                {
                    return;
                }
                //modification des batiments
                BatimentDAL.ModifierBatiments(batimentsAModifier, br);
                if(!br.IsSuccess)
                {
                    return;
                }
                //Ajout des batiments
                BatimentDAL.AjouterBatiments(batimentsAAjouter, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                // Early returns leave the session without Complete, rolling back deletions already
                // made.
                transactionScope.Complete();
            }
        }
        #region méthodes privées

        /// <summary>
        /// Controler une liste de bâtiments.
        /// </summary>
        /// <param name="listeBatimentsAControler">la liste des bâtiments à controler</param>
        /// <param name="listeBatimentsEnregistres">la liste des bâtiments actuellement en base</param>
        /// <param name="br">résultat du controle</param>
        private void ControlerListeBatiments(IEnumerable<Batiment> listeBatimentsAControler, IEnumerable<Batiment> listeBatimentsEnregistres, BusinessResult br)
        {
            // Each building is only compared to the stored list, not to the other buildings passed
            // in the same call.
            foreach(Batiment batimentAControler in listeBatimentsAControler)
            {
                Controler(batimentAControler, listeBatimentsEnregistres, br);
            }
        }
        /// <summary>
        /// Controler un bâtiment à ajouter.
        /// </summary>
        /// <param name="batimentAControler">le bâtiment à controler</param>
        /// <param name="br">résultat du controle</param>
        /// <remarks>
        /// doublon de code d'autres bâtiments
        /// doublon de nom d'autres bâtiments
        /// </remarks>
        private void Controler(Batiment batimentAControler, BusinessResult br)
        {
            if(BatimentDAL.ExisterCodeBatiment(batimentAControler, br))
            {
                br.EntitiesRef[batimentAControler].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, batimentAControler.Code);
            }
            if(BatimentDAL.ExisterNomBatiment(batimentAControler, br))
            {
                br.EntitiesRef[batimentAControler].PropertiesRef["Nom"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.NomExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.NomExisteDeja, batimentAControler.Nom);
            }
        }
        /// <summary>
        /// Controler un bâtiment à enregistrer.
        /// </summary>
        /// <param name="batimentAControler">le bâtiment à controler</param>
        /// <param name="br">résultat du controle</param>
        /// <remarks>
        /// doublon de code d'autres bâtiments
        /// doublon de nom d'autres bâtiments
        /// </remarks>
        private void Controler(Batiment batimentAControler, IEnumerable<Batiment> listeBatimentsEnregistres, BusinessResult br)
        {
            Controler(batimentAControler, br);
            if (!br.IsSuccess)
            {
                return;
            }
            foreach(var b in listeBatimentsEnregistres)
            {
                // Matching the id excludes the building itself, so keeping its own code on
                // modification is not a duplicate. Comparison is ordinal and case-sensitive, and
                // b.Code must not be null.
                if(b.Code.Equals(batimentAControler.Code) && !GuidHelper.IsEqual(b.Id, batimentAControler.Id))
                {
                    br.EntitiesRef[batimentAControler].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, batimentAControler.Code);
                }
            }
            foreach (var b in listeBatimentsEnregistres)
            {
                // Same rule for the name; b.Nom must not be null.
                if (b.Nom.Equals(batimentAControler.Nom) && !GuidHelper.IsEqual(b.Id, batimentAControler.Id))
                {
                    br.EntitiesRef[batimentAControler].PropertiesRef["Nom"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.NomExisteDeja, batimentAControler.Nom);
                }
            }
        }
        #endregion
    }
}
