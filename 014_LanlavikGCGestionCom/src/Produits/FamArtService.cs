#region Using Directives

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Produits.DAL;


#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de service pour la gestion des familles d'articles
    /// </summary>
    public class FamArtService : Lanlavik.ServiceModel.ServiceBase, IFamArtService
    {
        /// <summary>
        /// Supprimer une FamArt de la base de donnée
        /// </summary>
        /// <param name="famArtId">Identifiant de la FamArt</param>
        /// <param name="businessResult">Object de connection BRNET</param>
        public void Supprimer(Guid famArtId, out BusinessResult businessResult)
        {
            // Each call gets a fresh BusinessResult, so errors from earlier calls never carry
            // over; the caller reads the outcome only through this out parameter.
            businessResult = new BusinessResult();
            FamArtDAL.Supprimer(famArtId, businessResult);
        }

        /// <summary>
        /// Sauver la FamArt passé en paramètre
        /// </summary>
        /// <param name="famArt">FamArt à sauver</param>
        /// <param name="idFamille">identifiant de la famille</param>
        /// <param name="businessResult">Object de connection BRNET</param>
        public void Sauver(FamArt famArt, out Guid idFamille, out BusinessResult businessResult)
        {
            // The result is created before the save so that the data layer can write its errors
            // into it rather than throw.
            businessResult = new BusinessResult();
            FamArtDAL.Sauver(famArt, businessResult);
            // The id is read back from the entity after the save, so a new family gets the id the
            // save gave it; this happens even if the save failed, so callers check businessResult
            // first.
            idFamille = famArt.Id;
        }

        /// <summary>
        /// Charger la FamArt dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="famArtId">Identifiant de la FamArt</param>
        /// <param name="businessResult">Object de connection BRNET</param>
        /// <returns>FamArt</returns>
        public FamArt ChargerParId(Guid famArtId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return FamArtDAL.ChargerParId(famArtId, businessResult);
        }

        /// <summary>
        /// Charger la FamArt dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="famArtId">Identifiant de la FamArt</param>
        /// <returns>BusinessResult avec la famille</returns>
        public static BusinessResult<FamArt> ChargerParId(Guid famArtId)
        {
            // Static variant for server-side callers: the result and the value travel together
            // instead of through an out parameter.
            BusinessResult<FamArt> result = new BusinessResult<FamArt>();
            FamArt fam = FamArtDAL.ChargerParId(famArtId, result);
            // Value is set only on success, so a failed load never hands back a partly filled
            // family.
            if (result.IsSuccess) result.Value = fam;

            return result;
        }

        /// <summary>
        /// Charger la FamArt dont le code est passé en paramètre
        /// </summary>
        /// <param name="code">code de la FamArt</param>
        /// <returns>BusinessResult avec la famille</returns>
        public static BusinessResult<FamArt> ChargerParCode(string code)
        {
            // The data layer builds and returns its own result here, so no BusinessResult is
            // created in this method.
            return FamArtDAL.ChargerParCode(code);
        }

        /// <summary>
        /// Charger la liste des FamArt
        /// </summary>
        /// <param name="businessResult">Object de connection BRNET</param>
        /// <returns>Liste des FamArt</returns>
        public List<FamArt> ChargerListe(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return FamArtDAL.ChargerListeFamArt(businessResult);
        }

        /// <summary>
        /// Charger la liste des familles d'articles avec les familles parentes
        /// </summary>
        /// <param name="famArtIds">Liste d'identifiant des FamArts</param>
        /// <param name="businessResult">Object de connection BRNET</param>
        /// <returns>Liste des FamArt</returns>
        public List<FamArt> ChargerListeParIds(List<Guid> famArtIds, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The data layer decides what an empty or null id list yields; this method passes it
            // on unchanged.
            return FamArtDAL.ChargerListeFamArtParId(famArtIds, businessResult);
        }

        /// <summary>
        /// Mettre à jour le libelle d'une substance de la famille d'article
        /// </summary>
        /// <param name="famArtId">Identifiant de la FamArt</param>
        /// <param name="libelle">Nouveau libellé de la substance</param>
        /// <param name="br">BusinessResult à sauver avec les messages d'erreur/info</param>
        public void MajLibSubst(Guid famArtId, string libelle, out BusinessResult br)
        {
            br = new BusinessResult();
            FamArtDAL.MajLibSubst(famArtId, libelle, br);
        }

        /// <summary>
        /// Charger la famille Champagne
        /// </summary>
        /// <returns>BusinessResult contenant la famille Champagne</returns>
        public BusinessResult<List<FamArt>> ChargerFamilleChampagne()
        {
            // Returns a list, not a single family, because the Champagne setting may map to
            // several families.
            return FamArtDAL.ChargerFamilleChampagne();
        }

        /// <summary>
        /// Déterminer si la FamArt Champagne existe dans le paramétrage
        /// </summary>
        /// <param name="listeFamilleChampagne">La liste des famille champagne</param>
        /// <returns>Business Result avec la liste des FamArtListe à créer, le BR est en erreur s'il existe déjà une FamArtListe champagne</returns>
        public BusinessResult<List<FamArt>> DeterminerFamillesChampagneACreer(List<FamArt> listeFamilleChampagne)
        {
            // An error in the returned result means a Champagne family already exists; the caller
            // treats that as a stop, not a failure to load.
            return FamArtDAL.DeterminerFamillesChampagneACreer(listeFamilleChampagne);
        }
    }
}
