/*
 * Saves and loads the sugar-melt quantity in kilograms for each domain, held in
 * Cuverie.ParamFonteSucre. Each method builds its SQL with a StringBuilder and binds the domain id
 * from CVInfos.RenvoyerDomaineId(). It then runs one command inside a GCDataAccessSession and
 * completes the session only if its BusinessResult is still successful. The two methods share no
 * state, and the domain filter is what links a save to a later load.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data.Scalables;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using IWDataAccessSession = Lanlavik.GC.Cuverie.DataAccessSession;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.GC.Cuverie.SiegesRemplissage.DAL;
using Lanlavik.GC.Common.ComptaMat.Parametre.DAL;
using Lanlavik.Guard;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Adjuncts;
using Lanlavik.GC.Cuverie.Adjuncts.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Classe permettant de charger ou de sauver un paramétrage fonte sucre.
    /// </summary>
    public static class ParamFonteSucreDAL
    {
        /// <summary>
        /// méthode permettant de sauvegarder le paramétrage fonte sucre
        /// </summary>
        /// <param name="paramFonteSucre">Paramétrage fonte sucre</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult SauvegarderParamFonteSucre(ParamFonteSucre paramFonteSucre)
        {
            BusinessResult brTPmax = new BusinessResult();
            StringBuilder requSqb = new StringBuilder();
            // Only an UPDATE is issued: if the domain has no row yet, zero rows change and nothing
            // is written, yet the result still reports success because the affected-row count is
            // not checked.
            requSqb.Append("UPDATE Cuverie.ParamFonteSucre ");
            requSqb.Append("SET QuantiteFonteKgSucre = @QUANTITEFONTEKGSUCRE ");
            requSqb.Append("WHERE DomaineID = @DOMAINEID ");
            #region Transaction
            using (GCDataAccessSession session = new GCDataAccessSession(brTPmax, typeof(ParamFonteSucreDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requSqb.ToString()))
                {
                    // paramFonteSucre is dereferenced without a null check, so callers must pass
                    // an instance.
                    cmd.SetParam("QUANTITEFONTEKGSUCRE", paramFonteSucre.QuantiteFonteKgSucre);
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.ExecuteNonQuery();
                }
                if (brTPmax.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion
            return brTPmax;
        }
        /// <summary>
        /// méthode permettant de charger le paramétrage fonte sucre
        /// </summary>
        /// <returns>Résultat métier : Renvoie la fonte sucre renseignée</returns>
        public static BusinessResult<ParamFonteSucre> ChargerParamFonteSucre()
        {
            BusinessResult<ParamFonteSucre> brTPmax = new BusinessResult<ParamFonteSucre>();
            // The value is created before the query, so a domain with no row still gets a
            // ParamFonteSucre back, whose quantity keeps its constructed value, rather than a null
            // Value.
            brTPmax.Value = new ParamFonteSucre();
            StringBuilder requSqb = new StringBuilder();
            requSqb.Append("SELECT QuantiteFonteKgSucre ");
            requSqb.Append("FROM Cuverie.ParamFonteSucre ");
            requSqb.Append("WHERE DomaineId= @DOMAINEID");
            #region Transaction
            using (GCDataAccessSession session = new GCDataAccessSession(brTPmax, typeof(ParamFonteSucreDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requSqb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The column is read as a decimal, and only the first row returned for
                            // the domain is used.
                            brTPmax.Value.QuantiteFonteKgSucre = DataReaderHelper.GetValue<decimal>(reader, "QuantiteFonteKgSucre");
                        }
                    }
                }
                // If reading recorded an error in brTPmax, Complete is skipped and the session is
                // disposed without being completed.
                if (brTPmax.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion
            return brTPmax;
        }
        
    }
}
