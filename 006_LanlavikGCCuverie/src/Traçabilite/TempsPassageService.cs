using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Classe exposant les méthodes de service permettant de gérer les temps de passages
    /// </summary>
    public class TempsPassageService : ServiceBase, ITempsPassageService
    {
        #region Méthodes publiques

        /// <summary>
        /// Méthode service qui permet d'ajouter un temps de passage dans un contenu en base de données
        /// </summary>
        /// <param name="contenuId">l'id du contenu sur lequel ajouter le remplissage</param>
        /// <param name="dt">la date du remplissage</param>
        /// <param name="typeContenant">le type de contenant à ajouter</param>
        /// <param name="tempsPassage">le temps de passage à ajouter</param>
        public BusinessResult AjouterTempsPassage(Guid contenuId, DateTime dt, TypeContenantEnum typeContenant, int tempsPassage)
        {           
            return TempsPassageDAL.AjouterTempsPassage(contenuId, dt, EnumHelper.GetDataValue<TypeContenantEnum>(typeContenant), tempsPassage);
        }

        /// <summary>
        /// Méthode service qui permet d'ajouter une liste de temps de passage pour un contenu en base de données
        /// </summary>
        /// <param name="contenuId">l'id du contenu associé</param>
        /// <param name="dt">la date du remplissage</param>
        /// <param name="listeTempsPassage">la liste des temps à ajouter pour le contenu</param>
        public BusinessResult AjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage> listeTempsPassage)
        {
            BusinessResult br = new BusinessResult();

            foreach (TempsPassage tempsPassage in listeTempsPassage)
            {
                // The type is turned into its stored data value inside AjouterTempsPassage.
                br.Merge(AjouterTempsPassage(contenuId, dt, tempsPassage.TypeContenant, tempsPassage.NbreJours));
                // Stops at the first failure; the items before it stay added unless an enclosing
                // session rolls them back.
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode service permettant de charger une liste de temps de passages en base de données à partir de l'id du contenu associé
        /// </summary>
        /// <param name="contenuId">l'id du contenu dont récupérer les temps de passages</param>
        /// <param name="dt">date à laquelle récupérer les données</param>
        /// <returns>la liste contenant les types et la durée des temps de passages associés au contenu</returns>
        public BusinessResult<List<TempsPassage>> ChargerListeTempsPassageParContenuId(Guid contenuId, DateTime dt)
        {            
            return TempsPassageDAL.ChargerTempsPassageParContenuId(contenuId, dt);
        }        

        /// <summary>
        /// Méthode service permettant de charger une liste de temps de passages en base de données à partir d'une liste de contenu
        /// </summary>
        /// <param name="listeContenu">la liste des contenus dont on veut récupérer les temps de passages</param>
        public BusinessResult ChargerListeTempsPassagePourListeContenu(List<Contenu> listeContenu)
        {
            BusinessResult br = new BusinessResult();

            foreach (Contenu contenuItem in listeContenu)
            {
                // Same date rule as ChargerContenu: modification date when set, otherwise creation
                // date.
                BusinessResult<List<TempsPassage>> brTempsPassages = ChargerListeTempsPassageParContenuId(contenuItem.Id, contenuItem.DateModification.HasValue ? contenuItem.DateModification.Value : contenuItem.DtCreation);
                br.Merge(brTempsPassages);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // The results are added to the contents passed in, which this method changes in
                // place.
                contenuItem.TempsPassages.AddRange(brTempsPassages.Value);
            }

            return br;
        }

        /// <summary>
        /// Méthode service permettant de modifier une liste de temps de passages ou d'ajouter les éléments n'existant pas encore pour un contenu en base de données
        /// </summary>
        /// <param name="contenuId">l'id du contenu associé</param>
        /// <param name="dt">la date du remplissage</param>
        /// <param name="listeTempsPassage">la liste des temps de passages à modifier ou à ajouter au contenu</param>
        public BusinessResult ModifierAjouterListeTempsPassageParContenu(Guid contenuId, DateTime dt, List<TempsPassage> listeTempsPassage)
        {
            BusinessResult br = new BusinessResult();

            foreach (TempsPassage tempsPassage in listeTempsPassage)
            {
                // Each item is an upsert, so items already stored are updated rather than
                // duplicated.
                br.Merge(ModifierAjouterTempsPassage(contenuId, dt, EnumHelper.GetDataValue<TypeContenantEnum>(tempsPassage.TypeContenant), tempsPassage.NbreJours));
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode service permettant de modifier un temps de passages ou de l'ajouter s'il n'existe pas encore pour un contenu en base de données
        /// </summary>
        /// <param name="contenuId">l'id du contenu associé</param>
        /// <param name="dt">la date du remplissage</param>
        /// <param name="typeContenant">le type de contenant à modifier</param>
        /// <param name="tempsPassage">le temps de passage à modifier ou à ajouter au contenu</param>
        public BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime dt, string typeContenant, int tempsPassage)
        {
            return TempsPassageDAL.ModifierAjouterTempsPassage(contenuId, dt, typeContenant, tempsPassage);
        }

        /// <summary>
        /// Méthode service permettant de supprimer tous les temps de passages d'un contenu
        /// </summary>
        /// <param name="contenuId">l'id du contenu associé</param>
        public BusinessResult SupprimerTempsPassage(Guid contenuId)
        {
            // Removes all passage times of the content whatever their date.
            return TempsPassageDAL.SupprimerTempsPassageParContenuId(contenuId);
        }
        #endregion
    }
}
