using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Lanlavik.Trace;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Parametre.DAL;
using Lanlavik.GC.GestionCom.ProduitStock.DAL;
using Lanlavik.GC.GestionCom.ProduitStock.BO;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Cuverie.Parametre.BO;
using Lanlavik.GC.GestionCom.Parametre.BO;
using Lanlavik.GC.Common.BO;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Data.SqlClient;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.Filtres;
using Lanlavik.GC.GestionCom.BO;
using Lanlavik.GC.GestionCom.Filtres;
using Lanlavik.GC.GestionCom.Stock.BO;


namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {
        #region Constantes

        /// <summary>Nombre MAXIMUM d'itérations pour chaque requête</summary>
        private const int NB_MAX_ITERATIONS = 10000;

        /// <summary>Nombre de décimales à conserver pour le VA LAP</summary>
        private const int ARRONDI_VOLUMEAP = 4;

        #endregion Constantes

        /// <summary>
        /// Retourne une chaine SQL de création d'une table temporaire et d'alimentation
        /// avec une liste passée en paramètre. Le tableau temporaire créé ne contient qu'une
        /// seule colonne Id.
        /// </summary>
        /// <param name="listeId">Données à mettre dans la table temporaire</param>
        /// <param name="nomTableTemp">Nom de la table temporaire</param>
        /// <param name="nomParametreSql">Préfixe des SQLParameter à ne pas utilisé ailleurs, 
        /// par ex : "@p"</param>
        /// <param name="command">DataAccessCommand sur laquelle travailler</param>
        /// <returns>Portion de requête SQL de création et alim d'une table temporaire,
        /// placée par préférence en début de requete</returns>
        private
        static string ConstruireReqCreateEtAlimTableTemp(System.Collections.Generic.List<System.Guid> listeId,
                                                          System.String nomTableTemp,
                                                          System.String nomParametreSql,
                                                          DataAccessCommand command)
        {
            string sql = "";

            sql =
                " CREATE TABLE " + nomTableTemp + " (Id uniqueidentifier)";

            // On alimente la table temporaire si IDs spécifiés
            for (int i = 0; i < listeId.Count; i++)
            {
                // One INSERT is written for each identifier, each with its own parameter named
                // prefix + index, for example @p0, @p1. With an empty list, only the CREATE TABLE
                // is written, so the table exists but is empty.
                sql += " INSERT INTO " + nomTableTemp + " (Id) VALUES (" + nomParametreSql
                    + i.ToString(CultureInfo.InvariantCulture) +
                    ")";
                Lanlavik.GC.Common.DAL.SQLParameterHelper.SqlParameterAjouter(nomParametreSql + i.ToString(CultureInfo.InvariantCulture), listeId[i], command);
            }

            // The closing semicolon marks the end of this batch, so the rest of the query can be
            // added after it.
            sql += "; ";

            return sql;
        }

        /// <summary>
        /// Détermine si les unités LAP seront affichées sans passer
        /// par la case Volume LAP qui reste paramétrable séparément
        /// pour garder l'ergonomie existante
        /// </summary>
        private static System.Boolean UniteLAPObligatoire(FiltresImpression filtres, OptionsImpression options)
        {
            // Gestion origin partagée particulière
            if (filtres.ProduitTypeVA)
            {
                // Si Volume LAP activé, alors il pourra s'afficher, pas besoin de le rajouter
                if (!options.PresenceVolumeAlcoolPur)
                {
                    // Dans l'état actuel, il ne sera pas affiché via qu'il n'est pas activé,
                    // le volume LAP n'aurait dans ce cas pas de raison de s'afficher autrement
                    // qu'en VA

                    // Cas particulier contre valeur
                    if (options.AvecContreValeur)
                    {
                        // This branch is reached only for a VA product when the pure-alcohol
                        // volume option is off. The units must still show when the counter-value
                        // is in pure-alcohol volume, whether it is set directly or through the
                        // advanced totals.
                        if (options.ContreValeurAExprimer != Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum.EnVolAlcPur)
                        {
                            // When the advanced totals are null, the units are not required.
                            if (options.ContreValeurTotauxAvances != null)
                            {
                                return (options.ContreValeurTotauxAvances.Value == Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum.EnVolAlcPur);
                            }
                            else
                            {
                                // Contre valeur non spécifié en totaux avancés
                                // donc pas concerné, en effet le modèle par défaut
                                // n'affiche pas les VolumeAP en produits avancés
                                return false;
                            }
                        }
                        else
                        {
                            // Contre valeur VolumeAP
                            return true;
                        }
                    }
                    else
                    {
                        // Sans contre valeur, impossible d'avoir un affichage VolAP
                        return false;
                    }
                }
                else
                {
                    // Volume LAP activé, il pourra s'afficher
                    return true;
                }
            }
            else
            {
                // Pas concerné si pas applicable
                return false;
            }
        }


        /// <summary>
        /// Construit le SUM de la requete pour un mouvement de stock,
        /// retourne le SUM
        /// </summary>
        private static string ConstruireReqSUMMvtStockPeriode(StockPeriodeCumulES_Periode periode,
                                                                    StockPeriodeCumulES_DonneeACumuler donneesACumuler,
                                                                    string mvtStockSensCode,
                                                                    System.Nullable<System.DateTime> dtDebut,
                                                                    System.Nullable<System.DateTime> dtFin,
                                                                    string mvtStockNatureCode,
                                                                    string lieuTaxationCode,
                                                                    string etatFiscalCode,
                                                                    DataAccessCommand command)
        {
            string sql = " SUM( CASE WHEN ";

            //Code du sens entrée ou sortie
            string sensParam = ParametresSQLStock.MvtStockSens.MvtStockSensId + "_" + SuffixeParametreSql(mvtStockSensCode);
            // The whole fragment has the form SUM(CASE WHEN <filters> THEN <value> END). A row
            // that fails any filter yields NULL, and SUM ignores NULL, so only matching movements
            // are added.
            sql += "D.MvtStockSensId = " + sensParam + " ";
            SQLParameterHelper.SqlParameterAjouter(sensParam, mvtStockSensCode, command);

            // Nature mouvement
            if (!String.IsNullOrEmpty(mvtStockNatureCode))
            {
                // The nature filter uses the code itself in the parameter name, so the same
                // command can hold several SUMs with different natures.
                string natureParam = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + SuffixeParametreSql(mvtStockNatureCode);
                sql += " AND (MS.MvtStockNatureId=" + natureParam + ") ";
                SQLParameterHelper.SqlParameterAjouter(natureParam, mvtStockNatureCode, command);

                // Lieu de taxation seulement si l'on a passé la nature
                if (!String.IsNullOrEmpty(lieuTaxationCode))
                {
                    // The place parameter name is built on the nature parameter name. Two calls
                    // share it only when both nature and place are the same, so a duplicate always
                    // carries the same value.
                    natureParam = natureParam + "_Lieu" + SuffixeParametreSql(lieuTaxationCode);
                    sql += " AND (DOC.LieuTaxation = " + natureParam + ") ";
                    SQLParameterHelper.SqlParameterAjouter(natureParam, lieuTaxationCode, command);
                }
            }

            // Etat fiscal inf
            if (!String.IsNullOrEmpty(etatFiscalCode))
            {
                // The tax-state filter does not depend on the nature being given. A blank code
                // leaves this filter out.
                string etatFiscalInfParam = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + SuffixeParametreSql(etatFiscalCode);
                sql += " AND (D.EtatFiscalLogeId = " + etatFiscalInfParam + ") ";
                SQLParameterHelper.SqlParameterAjouter(etatFiscalInfParam, etatFiscalCode, command);
            }

            // Période
            switch (periode)
            {
                case StockPeriodeCumulES_Periode.DansLaPeriore:
                    if (dtDebut != null)
                    {
                        // The start and end parameter names are fixed and carry no suffix. Every
                        // call that adds them to the same command uses the same name, whatever the
                        // sens or nature.
                        string dateDebutParam = ParametresSQLStock.MvtStockDetail.DateDebut.ParameterName;
                        sql += " AND (D.Dt >= " + dateDebutParam + ") ";
                        Lanlavik.GC.Common.DAL.SQLParameterHelper.SqlParameterAjouter(dateDebutParam, dtDebut.Value, command);
                    }
                    if (dtFin != null)
                    {
                        string dateFinParam = ParametresSQLStock.MvtStockDetail.DateFin.ParameterName;
                        sql += " AND (D.Dt <= " + dateFinParam + ") ";
                        Lanlavik.GC.Common.DAL.SQLParameterHelper.SqlParameterAjouter(dateFinParam, dtFin.Value, command);
                    }
                    break;

                case StockPeriodeCumulES_Periode.DeFinPeriodeAAujourdhui:
                    if (dtFin != null)
                    {
                        string dateFinParam = ParametresSQLStock.MvtStockDetail.DateFin.ParameterName;
                        // A strict ">" here is needed because the in-period case uses "<=". A
                        // movement dated exactly on the end date is therefore counted only in the
                        // period and not again here.
                        sql += " AND (D.Dt > " + dateFinParam + ") ";
                        Lanlavik.GC.Common.DAL.SQLParameterHelper.SqlParameterAjouter(dateFinParam, dtFin.Value, command);
                    }
                    else
                    {
                        // With no end date there is nothing after the period to count. The
                        // condition 1=2 is always false, so this SUM adds no row and returns NULL.
                        sql += " AND (1=2) " ;
                    }
                    break;
            }

            // Thème à sommer
            sql += " THEN ";
            // If the value to add is none of the listed ones, nothing is written between THEN and
            // END, and the SQL produced is not valid.
            switch (donneesACumuler)
            {
                case StockPeriodeCumulES_DonneeACumuler.Quantite:
                    sql += "D.Quantite ";
                    break;

                case StockPeriodeCumulES_DonneeACumuler.NbMouvement:
                    // This counts movements by adding 1 for each row with a non-zero quantity, so
                    // lines with quantity 0 are not counted.
                    sql += " CASE WHEN D.Quantite = 0 THEN 0 ELSE 1 END ";
                    break;

                case StockPeriodeCumulES_DonneeACumuler.Volume:
                    sql += "D.Volume ";
                    break;

                case StockPeriodeCumulES_DonneeACumuler.VolumeLAP:
                    // The pure-alcohol volume is the volume times the strength as a percentage.
                    // For example, 150 with a strength of 40 gives 150 * 40 / 100 = 60.
                    sql += "( D.Volume * D.Degre / 100 ) ";
                    break;
            }

            sql += " END ) ";
            return sql;
        }

        /// <summary>
        /// Transforme un code en suffixe utilisable dans un nom de paramètre SQL :
        /// les lettres et chiffres ASCII sont conservés, les autres caractères
        /// sont encodés en hexadécimal
        /// </summary>
        private static string SuffixeParametreSql(string code)
        {
            StringBuilder suffixe = new StringBuilder();
            foreach (char caractere in code ?? string.Empty)
            {
                if (caractere < 128 && char.IsLetterOrDigit(caractere))
                {
                    suffixe.Append(caractere);
                }
                else
                {
                    // A code character that is not an ASCII letter or digit becomes '_' plus four
                    // hex digits, so a space gives "_0020". This keeps parameter names valid, and
                    // two codes that differ only in such characters still get different names.
                    suffixe.Append('_').Append(((int)caractere).ToString("X4", CultureInfo.InvariantCulture));
                }
            }
            return suffixe.ToString();
        }


        /// <summary>
        /// Logique de remplacement de StockPeriode => doit s'expliquer
        /// par un design "normal", alors que produitCode doit pouvoir
        /// s'expliquer en liste à ce niveau là
        /// </summary>
        private static System.Collections.Generic.List<System.Guid> StockPeriodeListeProduit(System.Collections.Generic.List<System.Guid> listeProduit,
                                                                                                 System.Collections.Generic.List<System.Guid> listeProduitsConsultStock)
        {
            // The product list given as a parameter takes priority over the user's list. An empty
            // list counts as not given, and the result may be null if the user's list is null.
            if (listeProduit != null && listeProduit.Count > 0)
            {
                // Filtre spécifié dans les paramètres
                return listeProduit;
            }
            // Filtre spécifique à l'utilisateur s'il y a lieu
            return listeProduitsConsultStock;
        }
    }
}
