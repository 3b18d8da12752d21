/*
 * Reads and writes category rows of GCGestCom.GRCCategorie, always scoped to the domain returned
 * by GCService.RenvoyerDomaine. Each method builds a parameterised SQL text and opens a
 * GCDataAccessSession that is handed the method's BusinessResult. It then runs a single command
 * and calls Complete on the session only when that result still reports success. Loaded rows are
 * mapped into Categorie objects through DataReaderHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System.Linq;

namespace Lanlavik.GC.GestionCom.GRC.DAL
{
    /// <summary>
    /// Classe de DAL pour toutes les catégories 
    /// </summary>
    public static class GRCCategorieDAL
    {
        /// <summary>
        /// Méthode de sauvegarde d'une catégories
        /// </summary>
        /// <param name="categorie">Une catégorie</param>
        /// <returns>Le résultat de la sauvegarde</returns>
        public static BusinessResult SauverCategorie(Categorie categorie)
        {
            //Création de la variable résultat
            BusinessResult ret = new BusinessResult();

            //Création de la requete insert
            StringBuilder querySB = new StringBuilder();
            // Each @ placeholder here has a matching SetParam below whose name is the placeholder
            // without the @.
            querySB.Append("INSERT INTO GCGestCom.GRCCategorie(Id, Code, Libelle, Couleur, DomaineId, VisibleDansLesListes) ");
            querySB.Append("VALUES (@ID, @CODE, @LIBELLE, @COULEUR, @DOMAINEID, @VISIBLEDANSLESLISTES )");

            //ouverture de la session
            using (GCDataAccessSession session = new GCDataAccessSession(ret,typeof(GRCCategorieDAL)))
            {
                using (DataAccessCommand oraCommand = session.CreateSqlCommand(querySB.ToString()))
                {
                    oraCommand.SetParam("ID", categorie.Id);
                    oraCommand.SetParam("CODE", categorie.Code);
                    oraCommand.SetParam("LIBELLE", categorie.Libelle);
                    // Empty or whitespace-only colours are stored as null, so both "" and "  "
                    // give a NULL Couleur column.
                    oraCommand.SetParam("COULEUR", string.IsNullOrWhiteSpace(categorie.Couleur) ? (string)null : categorie.Couleur);
                    oraCommand.SetParam("VISIBLEDANSLESLISTES", categorie.Visibilite);
                    // DomaineId comes from the current domain rather than from the Categorie,
                    // which is the same value both load queries filter on, so a saved row is found
                    // only by loads run in that domain.
                    oraCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    oraCommand.ExecuteNonQuery();
                }
                // The session was given ret when it was built, and Complete is reached only if ret
                // still reports success after the insert.
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Only the outcome is returned; this result carries no value.
            return ret;
        }
        /// <summary>
        /// Méthode de chargement en base d'une catégorie
        /// </summary>
        /// <param name="id">L'id de la catégorie</param>
        /// <returns>La catégorie</returns>
        public static BusinessResult<Categorie> ChargerCategorie(Guid id)
        {
            //initialisation de la valeur de retour
            BusinessResult<Categorie> ret = new BusinessResult<Categorie>();
            // Value is created before the query, so when no row matches, the caller gets a
            // Categorie with default fields and no Id set rather than null.
            ret.Value = new Categorie();

            //Construction de la requete de chargment
            StringBuilder querySB = new StringBuilder();
            querySB.Append("SELECT Code, Libelle, Couleur, VisibleDansLesListes ");
            querySB.Append("FROM GCGestCom.GRCCategorie ");
            // Filtering on DomaineId as well as Id means an id that belongs to another domain
            // reads the same as an id that doesn't exist.
            querySB.Append("WHERE DomaineId = @DOMAINEID ");
            querySB.Append("AND Id = @ID ");

            //Ouverture de la session
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(GRCCategorieDAL)))
            {
                using (DataAccessCommand oraCommand = session.CreateSqlCommand(querySB.ToString()))
                {
                    oraCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    oraCommand.SetParam("ID", id);
                    using (DataAccessReaderResult objRead = oraCommand.ExecuteReader())
                    {
                        // Only the first row is read. Id is copied from the argument because the
                        // query doesn't select it.
                        if (objRead.Read())
                        {
                            ret.Value.Id = id;
                            ret.Value.Code = DataReaderHelper.GetStringValue(objRead, "Code");
                            ret.Value.Libelle = DataReaderHelper.GetStringValue(objRead, "Libelle");
                            ret.Value.Couleur = DataReaderHelper.GetStringValue(objRead, "Couleur");
                            // The VisibleDansLesListes column is mapped onto Visibilite, matching
                            // the column used on insert.
                            ret.Value.Visibilite = DataReaderHelper.GetValue<bool>(objRead, "VisibleDansLesListes");
                        }
                    }
                }
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ret;
        }
        /// <summary>
        /// Méthode de chargement en base d'une liste de catégories
        /// </summary>
        /// <returns>La liste de catégories</returns>
        public static BusinessResult<IEnumerable<Categorie>> ChargerListeCategories()
        {
            //Initialisation de la valeur de retrour
            BusinessResult<IEnumerable<Categorie>> ret = new BusinessResult<IEnumerable<Categorie>>();
            // Rows are gathered here and assigned to ret.Value only after the session has been
            // disposed.
            List<Categorie> listeRet = new List<Categorie>();
            ret.Value = new List<Categorie>();

            //construction de la requete de chargement
            StringBuilder querySB = new StringBuilder();
            querySB.Append("SELECT Id, Code, Libelle, Couleur, VisibleDansLesListes ");
            querySB.Append("FROM GCGestCom.GRCCategorie ");
            querySB.Append("WHERE DomaineId = @DOMAINEID ");

            //Ouverture de la session 
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(GRCCategorieDAL)))
            {
                using (DataAccessCommand oraCommand = session.CreateSqlCommand(querySB.ToString()))
                {
                    oraCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult objRead = oraCommand.ExecuteReader())
                    {
                        // Rows come back in whatever order the database returns them, since the
                        // query has no ORDER BY.
                        while (objRead.Read())
                        {
                            Categorie nouvelleCategorie = new Categorie();

                            nouvelleCategorie.Id = DataReaderHelper.GetGuidValue(objRead, "Id");
                            nouvelleCategorie.Code = DataReaderHelper.GetStringValue(objRead, "Code");
                            nouvelleCategorie.Libelle = DataReaderHelper.GetStringValue(objRead, "Libelle");
                            nouvelleCategorie.Couleur = DataReaderHelper.GetStringValue(objRead, "Couleur");
                            nouvelleCategorie.Visibilite = DataReaderHelper.GetValue<bool>(objRead, "VisibleDansLesListes");

                            listeRet.Add(nouvelleCategorie);
                            // The category is added before this check, so a row read while ret
                            // turns to failure is still in the list, and reading stops there.
                            if(!ret.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                }
                if (ret.IsSuccess)
                {
                    // Complete is called only when every row was read while ret still reported
                    // success.
                    session.Complete();
                }
            }
            // When ret reports failure, Value still holds the rows read so far, or an empty list
            // if none were read.
            ret.Value = listeRet;
            return ret;
        }
    }
}
