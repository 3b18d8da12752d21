/*
 * Builds SQL Server query text for a filter object: a subclass turns the filter into WHERE, JOIN,
 * HAVING, CTE and set-operation fragments, and the Creer* methods assemble them into the text of a
 * shared command. Join paths starting from the initial table are merged into a tree of
 * JointureComposite nodes, and the tree is written out depth-first. AliasManager gives each node a
 * short unique alias. A list of values becomes either a scalar parameter or a table-valued
 * parameter joined on its Value column, and a counter dictionary shared with parent converters
 * keeps parameter names unique. Every query selects DomaineId plus the key fields and filters on
 * @DomaineId, optionally through an intermediate subset table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Globalization;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    public abstract class BDDConvertisseurEntiteFiltre<TEntiteFiltre>
    {
        #region Enums

        /// <summary>
        /// Join kind stored on each Jointure. JointureToString formats the member name (Inner,
        /// Left) rather than reading the description, which SQL accepts because its keywords are
        /// case-insensitive.
        /// </summary>
        protected enum TypeJointure
        {
            [EnumValueDescription("LEFT")]
            Left,
            [EnumValueDescription("INNER")]
            Inner
        }
        #endregion

        #region Champs

            /// <summary>
            /// Maps join-tree nodes and the subset name to their aliases, and hands out unique
            /// aliases for table-parameter joins.
            /// </summary>
            private AliasManager _aliasManager = new AliasManager();
            /// <summary>
            /// Per-name counters used by ObtenirParam. The instance is passed down to child
            /// converters so that every parameter added to the shared command gets a distinct name.
            /// </summary>
            private Dictionary<string, int> _compteurParam;
            /// <summary>
            /// Key columns of the initial table. Every generated SELECT projects them after
            /// DomaineId, and the subset query rejoins on them.
            /// </summary>
            private String[] _listeChampsCle;
            /// <summary>
            /// Root of the join tree, standing for the initial table itself. All join paths given
            /// to AlimenterJointures start here.
            /// </summary>
            private JointureComposite _jointureInitiale;
            /// <summary>
            /// Complete SQL texts appended as INTERSECT (...) after the main select, in list order.
            /// </summary>
            private List<string> _listeIntersection = new List<string>();
            /// <summary>
            /// Complete SQL texts appended as EXCEPT (...) after the intersections, in list order.
            /// </summary>
            private List<string> _listeException = new List<string>();
            /// <summary>
            /// Stays null until CreerSousEnsemble runs. Once set, CreerRequeteInternal writes the
            /// two-stage subset form.
            /// </summary>
            private String _nomSousEnsemble;

        #endregion

        #region Proprietés
            
            /// <summary>
            /// Implemented by subclasses to fill the clause lists, joins and parameters from the
            /// filter entity. The Creer* methods only read those lists, so conversion has to happen
            /// before them.
            /// </summary>
            public abstract void ConvertirEntite(TEntiteFiltre entite);
            /// <summary>
            /// Receives both the parameters and the final CommandText. A child converter shares its
            /// parent's instance.
            /// </summary>
            internal DataAccessCommand Commande { get; private set; }

            protected List<String> ListeIntersection { get { return _listeIntersection; } }
            protected List<String> ListeException { get { return _listeException; } }
            /// <summary>
            /// Each entry is a complete "name AS (...)" CTE definition, joined by commas after a
            /// single WITH.
            /// </summary>
            protected List<String> ListeCTEDeclaration { get; private set; }
            /// <summary>
            /// Conditions appended with AND after the mandatory DomaineId filter.
            /// </summary>
            protected List<String> ListeClauseWhere { get; private set; }
            /// <summary>
            /// Join texts written after the join tree, such as those produced by
            /// AjouterJointureParametreTypeTable.
            /// </summary>
            protected List<String> ListeClauseJoin { get; private set; }
            /// <summary>
            /// A non-empty list adds GROUP BY DomaineId plus the key fields, followed by these
            /// conditions joined with AND.
            /// </summary>
            protected List<String> ListeClauseHaving { get; private set; }
        #endregion

        #region Constructeur | Destructeur
            /// <summary>
        /// Constructeur de classe
        /// </summary>
        protected BDDConvertisseurEntiteFiltre(String tableInitiale, BDDConvertisseurEntiteFiltre<TEntiteFiltre> parent) : this(tableInitiale, parent.Commande, parent._compteurParam, parent._listeChampsCle)
	    {
	    }

            /// <summary>
        /// Constructeur de classe
        /// </summary>
        protected BDDConvertisseurEntiteFiltre(String tableInitiale, DataAccessCommand commande, params String[] champs)
            : this(tableInitiale, commande, new Dictionary<String, int>(), champs)
	    {
	    }

             /// <summary>
        /// Constructeur de classe
        /// </summary>
        private BDDConvertisseurEntiteFiltre(String tableInitiale, DataAccessCommand commande, Dictionary<String, int> compteurParam, params String[] champs)
            : this(tableInitiale, new JointureComposite(tableInitiale, null, tableInitiale, null), commande, compteurParam, champs)
	    {
	    }

                /// <summary>
        /// Constructeur de classe
        /// </summary>
        private BDDConvertisseurEntiteFiltre(String tableInitiale, JointureComposite jointureInitiale, DataAccessCommand commande, Dictionary<String, int> compteurParam, params String[] champs)
        {
            Requires.NotNull(champs, "champs");
            ListeCTEDeclaration = new List<string>();
            ListeClauseWhere = new List<string>();
            ListeClauseJoin = new List<string>();
            ListeClauseHaving = new List<string>();
            Commande = commande;
            _compteurParam = compteurParam;
            _listeChampsCle = champs;
            _jointureInitiale = jointureInitiale;

         
            // Registers the root node's alias so that the _aliasManager[_jointureInitiale] lookups
            // used while building queries and joins always succeed.
            _aliasManager.CreerAlias(tableInitiale, _jointureInitiale);
        }
        #endregion


        #region Jointure
        /// <summary>
        /// Walks a join path from the initial table, reusing tree nodes whose EntityKey already
        /// exists so that shared prefixes are joined only once. It returns the alias of the last
        /// node, or the root alias for an empty path. inclusDomaine reflects only the last join's
        /// DomaineId and is true for an empty path.
        /// </summary>
        protected String AlimenterJointures(IEnumerable<Jointure> listeJointure, out bool inclusDomaine)
        {
            Requires.NotNull(listeJointure, "listeJointure");
            inclusDomaine = true;
            JointureComposite derniereJointure = _jointureInitiale;
            if (listeJointure.Any())
            {
                Jointure derniere = null;
                var enumerator = listeJointure.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    derniere = enumerator.Current;
                    // Existing child found: descend into it instead of adding a duplicate join.
                    if (derniereJointure.ListeJointure.ContainsKey(derniere.EntityKey))
                    {
                        derniereJointure = derniereJointure.ListeJointure[derniere.EntityKey];
                    }
                    else
                    {
                        // The node is a copy, so later changes to the caller's Jointure flags do
                        // not alter the tree. The field arrays are still shared.
                        JointureComposite nouvelleJointure = new JointureComposite(derniere);
                        derniereJointure.ListeJointure.Add(derniere.EntityKey, nouvelleJointure);
                        derniereJointure = nouvelleJointure;
                        //On crée aussi l'alias ici
                        _aliasManager.CreerAlias(derniereJointure.TableCible, derniereJointure);
                    }
                }
                inclusDomaine = derniere?.DomaineId ?? true;
            }
            
            
            return _aliasManager[derniereJointure];
        }

        /// <summary>
        /// Overload for callers that do not need the domain flag.
        /// </summary>
        protected string AlimenterJointures(IEnumerable<Jointure> listeJointure)
        {
            bool b;
            return AlimenterJointures(listeJointure, out b);
        }
        #endregion

        #region Conversion de liste de paramètre
        protected void AlimenterDepuisListeGuid(List<Guid> liste, String champ, String table, Boolean inclureDomaine)
        {
            Requires.NotNull(liste, "liste");

            // Reserves a unique parameter name based on the column name, for example "Id" first
            // and "Id1" next.
            String param = ObtenirParam(champ);

            if (liste.Count == 1)
            {
                ListeClauseWhere.Add(String.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", table, champ, param));
                Commande.SetParam(param, liste[0]);
            }
            else
            {
                DataAccessTableParameterBase retourTable;
                if (inclureDomaine)
                {
                    retourTable = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(liste, param);
                }
                else
                {
                    // The table parameter name carries "@" here, while the scalar branch passes
                    // the bare name to SetParam.
                    DataAccessTableParameterGuid objTable = new DataAccessTableParameterGuid("@" + param);
                    AlimenterTable(objTable, liste);
                    retourTable = objTable;
                }
                AjouterJointureParametreTypeTable(champ, param, table, inclureDomaine);
                Commande.SetParam(retourTable);   
            }            
        }

        /// <summary>
        /// String version of AlimenterDepuisListeGuid, with the same single-value and
        /// table-parameter branches.
        /// </summary>
        protected void AlimenterDepuisListeChaine(List<String> liste, String champ, String table, Boolean inclureDomaine)
        {
            Requires.NotNull(liste, "liste");
            String param = ObtenirParam(champ);
            if (liste.Count == 1)
            {
                ListeClauseWhere.Add(String.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", table, champ, param));
                Commande.SetParam(param, liste[0]);
            }
            else
            {
                DataAccessTableParameterBase retourTable;
                if (inclureDomaine)
                {
                    retourTable = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(liste, param);
                }
                else
                {
                    // With an empty list, this table gets no lines.
                    DataAccessTableParameterString objTable = new DataAccessTableParameterString("@" + param);
                    AlimenterTable(objTable, liste);
                    retourTable = objTable;
                }
                AjouterJointureParametreTypeTable(champ, param, table, inclureDomaine);
                Commande.SetParam(retourTable);
            }            
        }

        /// <summary>
        /// Integer version of AlimenterDepuisListeGuid, with the same single-value and
        /// table-parameter branches.
        /// </summary>
        protected void AlimenterDepuisListeInt(List<int> liste, string champ, String table, Boolean inclureDomaine)
        {
            Requires.NotNull(liste, "liste");

            String param = ObtenirParam(champ);
            if (liste.Count == 1)
            {
                ListeClauseWhere.Add(String.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", table, champ, param));
                Commande.SetParam(param, liste[0]);
            }
            else
            {
                DataAccessTableParameterBase retourTable;
                if (inclureDomaine)
                {
                    retourTable = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainInt(liste, param);
                }
                else
                {
                    DataAccessTableParameterInt objTable = new DataAccessTableParameterInt("@" + param);
                    AlimenterTable(objTable, liste);
                    retourTable = objTable;
                }
                AjouterJointureParametreTypeTable(champ, param, table, inclureDomaine);
                Commande.SetParam(retourTable);   
            }            
        }

        /// <summary>
        /// Copies each value into the table parameter as one line, keeping the enumeration order.
        /// </summary>
        private static void AlimenterTable<T>(DataAccessTableParameter<T> param, IEnumerable<T> valeurs)
        {
            foreach (var val in valeurs)
            {
                param.AddLine(val);
            }
        }

        protected void AjouterJointureParametreTypeTable(String champ, String param, String table, Boolean inclureDomaine)
        {
            String forme = "INNER JOIN @{2} [{3}] ON {0}.{1} = [{3}].Value";
            if (inclureDomaine)
            {
                forme += " AND {0}.DomaineId = [{3}].DomainId";
            }

            string clauseJoin = String.Format(CultureInfo.InvariantCulture, forme, table, champ, param, _aliasManager.CreerAlias(champ));
            ListeClauseJoin.Add(clauseJoin);
        }
        #endregion

        #region Alias
        /// <summary>
        /// Returns a fresh unique alias derived from nom without binding it to any node. Each call
        /// with the same name yields a new suffix.
        /// </summary>
        protected string ObtenirNom(string nom)
        {
            return _aliasManager.CreerAlias(nom);
        }
        #endregion

        #region Paramètre
        /// <summary>
        /// The first request for a name returns it unchanged. Later requests append the counter,
        /// then increment it: "Code", "Code1", "Code2".
        /// </summary>
        protected String ObtenirParam(String nomPropose)
        {
            if (!_compteurParam.ContainsKey(nomPropose))
            {
                _compteurParam[nomPropose] = 1;
                return nomPropose;
            }

            return nomPropose + _compteurParam[nomPropose]++;
        }
        #endregion

        /// <summary>
        /// The SqlDbType member name is written as the type, so SqlCastAs("x", SqlDbType.Int) gives
        /// "CAST (x AS Int)". No length or precision is included.
        /// </summary>
        protected static string SqlCastAs(string fieldToCast, SqlDbType type)
        {
            return String.Format(CultureInfo.InvariantCulture, "CAST ({0} AS {1})", fieldToCast, type);
        }

        /// <summary>
        /// Crée un sous-ensemble. Les jointures de la table initiale sont déplacées vers le sous-ensemble. Seuls les champs clé sont gardés sur la table initiale.
        /// Le sous ensemble récupère le Domaine au lieu de l'initiale.
        /// </summary>
        protected String CreerSousEnsemble(String nomEnsemble)
        {
            // Idempotent: only the first call reserves a name, and later calls return that same
            // name whatever nomEnsemble is passed.
            if (_nomSousEnsemble == null)
            {
                _nomSousEnsemble = ObtenirParam(nomEnsemble);
                // The alias is keyed by the subset name string, which CreerRequeteInternal later
                // uses for lookups.
                _aliasManager.CreerAlias(_nomSousEnsemble, _nomSousEnsemble);
            }
            return _nomSousEnsemble;
        }

        /// <summary>
        /// Produces "WITH decl1,decl2,cte (champs) AS (query)" after any declarations from
        /// InsererDeclarations, then replaces the command text.
        /// </summary>
        public void CreerCTE(String cte, params String[] champs)
        {
            StringBuilder requeteBuilder = new StringBuilder(1024);
            InsererDeclarations(requeteBuilder);
            requeteBuilder.Append("WITH ");


            if (ListeCTEDeclaration.Count > 0)
            {
                // The comma written after each declaration lets the new CTE follow as the last
                // one.
                foreach (var val in ListeCTEDeclaration)
                {
                    requeteBuilder.Append(val);
                    requeteBuilder.Append(",");
                }
            }

            requeteBuilder.AppendFormat("{0} ({1}) AS (", cte, String.Join(", ", champs));
            CreerRequeteInternal(requeteBuilder, null);
            requeteBuilder.Append(")");
            Commande.CommandText = requeteBuilder.ToString();
        }

        /// <summary>
        /// Builds the query with its outer SELECT writing INTO nomTempTable. Any CTE declarations
        /// are prefixed with WITH and declarations from InsererDeclarations come first.
        /// </summary>
        public void CreerTableTemporaire(string nomTempTable)
        {
            StringBuilder requeteBuilder = new StringBuilder(1024);

            InsererDeclarations(requeteBuilder);

            if (ListeCTEDeclaration.Count > 0)
            {
                requeteBuilder.Append("WITH ");
                requeteBuilder.Append(String.Join(",", ListeCTEDeclaration));
            }

            CreerRequeteInternal(requeteBuilder, nomTempTable);
            Commande.CommandText = requeteBuilder.ToString();
        }

        /// <summary>
        /// Same as CreerTableTemporaire without a target table. It does not call
        /// InsererDeclarations.
        /// </summary>
        public void CreerRequete()
        {
            StringBuilder requeteBuilder = new StringBuilder(1024);
            if (ListeCTEDeclaration.Count > 0)
            {
                requeteBuilder.Append("WITH ");
                requeteBuilder.Append(String.Join(",", ListeCTEDeclaration));
            }
            CreerRequeteInternal(requeteBuilder, null);
            Commande.CommandText = requeteBuilder.ToString();
        }

        private void CreerRequeteSousEnsemble(StringBuilder requeteBuilder, String nomTempTable)
        {
            requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                "SELECT {1}.DomaineId,{0}", 
                String.Join(",", _listeChampsCle.Select((String champ) =>
                {
                    return String.Format(CultureInfo.InvariantCulture, "{0}.{1}", _aliasManager[_jointureInitiale], champ);
                })), _aliasManager[_jointureInitiale]);

            if (!String.IsNullOrEmpty(nomTempTable))
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " INTO {0}", nomTempTable);
            }

            requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                " FROM {0} AS {1}", _jointureInitiale.TableSource, _aliasManager[_jointureInitiale]);

            // Tree joins come before ListeClauseJoin, so table-parameter joins can refer to
            // aliases from the tree.
            JointureToString(_jointureInitiale, requeteBuilder);

            foreach (String joinClause in ListeClauseJoin)
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}", joinClause);
            }

            String idChamp = "DomaineId";

            // Placeholder {1} serves as both the column name and the parameter name.
            requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " WHERE {0}.{1} = @{1}", _aliasManager[_jointureInitiale], idChamp);

            // The check covers both naming forms, so a DomaineId parameter already set by a
            // subclass or another converter on the shared command is kept. Otherwise the current
            // domain is used.
            if (!Commande.Parameters.Contains("@" + idChamp) && !Commande.Parameters.Contains(idChamp))
            {
                Commande.SetParam(idChamp, GCService.RenvoyerDomaine());
            }

            foreach (String whereClause in ListeClauseWhere)
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", whereClause);
            }

            if (!ListeClauseHaving.IsNullOrEmpty())
            {
                // Grouping uses the same columns as the SELECT list, which lets HAVING conditions
                // use aggregates over the joined rows.
                requeteBuilder.AppendFormat(" GROUP BY {1}.DomaineId, {0} HAVING {2}", String.Join(", ", _listeChampsCle.Select((String champ) => String.Format(CultureInfo.InvariantCulture, "{0}.{1}", _aliasManager[_jointureInitiale], champ))), _aliasManager[_jointureInitiale], String.Join(" AND ", ListeClauseHaving));
            }
        }


        /// <summary>
        /// Without a subset, this is a single SELECT. With one, the filtered keys are first written
        /// INTO the subset name, and a second SELECT reads them back and rejoins the initial table
        /// on DomaineId and every key field. The nomTempTable argument then applies to the second
        /// SELECT.
        /// </summary>
        protected void CreerRequeteInternal(StringBuilder requeteBuilder, String nomTempTable)
        {
            if (_nomSousEnsemble != null)
            {
                // The subset name is passed as the INTO target, so the first statement fills the
                // subset table.
                CreerRequeteSousEnsemble(requeteBuilder, _nomSousEnsemble);

                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                    " SELECT {1}.DomaineId,{0}",
                    String.Join(",", _listeChampsCle.Select((String champ) =>
                    {
                        return String.Format(CultureInfo.InvariantCulture, "{0}.{1}", _aliasManager[_nomSousEnsemble], champ);
                    })), _aliasManager[_nomSousEnsemble]);

                if (!String.IsNullOrEmpty(nomTempTable))
                {
                    requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " INTO {0}", nomTempTable);
                }

                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " FROM {0} AS {1}", _nomSousEnsemble, _aliasManager[_nomSousEnsemble]);

                // Rejoining the initial table puts its alias in scope for the second statement.
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                    " INNER JOIN {0} AS {1} ON {1}.DomaineId = {2}.DomaineId AND {3}",
                    _jointureInitiale.TableSource,
                    _aliasManager[_jointureInitiale],
                    _aliasManager[_nomSousEnsemble],
                    String.Join(" AND ", _listeChampsCle.Select((string champ) =>
                    {
                        return String.Format(CultureInfo.InvariantCulture, "{0}.{2} = {1}.{2}", _aliasManager[_jointureInitiale], _aliasManager[_nomSousEnsemble], champ);
                    })));

            }
            else
            {
                CreerRequeteSousEnsemble(requeteBuilder, nomTempTable);
            }




            // Set operators attach to the last SELECT written, which in the subset form is the
            // second statement.
            foreach (String ensemble in ListeIntersection)
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " INTERSECT ({0})", ensemble);
            }

            foreach (String ensemble in ListeException)
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " EXCEPT ({0})", ensemble);
            }
        }

        /// <summary>
        /// Extension point for text placed before the WITH clause. It does nothing by default and
        /// is called by CreerCTE and CreerTableTemporaire.
        /// </summary>
        protected virtual void InsererDeclarations(StringBuilder requeteBuilder)
        {
        }

        /// <summary>
        /// Writes each child node as "Type JOIN table AS alias ON", comparing the parent's alias
        /// columns with the child's alias columns. Each child is followed by its own descendants,
        /// so every alias is declared before it is referenced.
        /// </summary>
        private void JointureToString(JointureComposite jointure, StringBuilder requeteBuilder)
        {
            foreach (JointureComposite j in jointure.ListeJointure.Values)
            {
                requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                    " {0} JOIN {1} AS {2} ON",
                    j.JointureType,
                    j.TableCible,
                    _aliasManager[j]);

                // Each pair emits " parent.src = child.cible AND". The trailing AND is either
                // followed by the domain condition or cut off below.
                for (int i = 0; i < j.ChampSource.Length; i++)
                {
                    requeteBuilder.AppendFormat(CultureInfo.InvariantCulture,
                        " {0}.{1} = {2}.{3} AND",
                        _aliasManager[jointure],
                        j.ChampSource[i], _aliasManager[j], j.ChampCible[i]);

                }
                if (j.DomaineId)
                {
                    requeteBuilder.AppendFormat(CultureInfo.InvariantCulture, " {0}.DomaineId = {1}.DomaineId", _aliasManager[jointure], _aliasManager[j]);
                }
                else
                {
                    // Without the domain condition, the last " AND" is removed from the builder.
                    requeteBuilder.Length = requeteBuilder.Length - " AND".Length;
                }

                JointureToString(j, requeteBuilder);
            }
        }
        /// <summary>
        /// One join step: source and target tables with matching field arrays, an Inner join type
        /// and DomaineId set to true by default.
        /// </summary>
        protected class Jointure
        {
            protected internal Jointure(String tableSource, String[] champSource, String tableCible, String[] champCible)
            {
                JointureType = TypeJointure.Inner;
                TableSource = tableSource;
                ChampSource = champSource;
                TableCible = tableCible;
                ChampCible = champCible;
                DomaineId = true;
                // EntityKey is [tableSource, tableCible, source fields..., target fields...]. For
                // example, ("Commande","Id","CommandeLigne","CommandeId") gives
                // ["Commande","CommandeLigne","Id","CommandeId"]. champCible must be at least as
                // long as champSource.
                EntityKey = new String[2 + champSource.Length + champCible.Length];
                EntityKey[0] = tableSource;
                EntityKey[1] = tableCible;
                for (int i = 0; i < champSource.Length; i++)
                {
                    EntityKey[2 + i] = champSource[i];
                    EntityKey[2 + champSource.Length + i] = champCible[i];
                }
            }

            protected internal Jointure(String tableSource, String champSource, String tableCible, String champCible)
                : this(tableSource, new String[] { champSource }, tableCible, new String[] { champCible })
            { }

            /// <summary>
            /// Copies the flags after the chained constructor has reset them to their defaults.
            /// </summary>
            protected internal Jointure(Jointure j)
                : this(j.TableSource, j.ChampSource, j.TableCible, j.ChampCible)
            {
                DomaineId = j.DomaineId;
                JointureType = j.JointureType;
            }

            /// <summary>
            /// When true, the join also matches DomaineId on both sides, and AlimenterJointures
            /// reports it through inclusDomaine.
            /// </summary>
            internal Boolean DomaineId { get; set; }
            internal String TableSource { get; private set; }
            internal String[] ChampSource { get; private set; }
            internal String TableCible { get; private set; }
            internal String[] ChampCible { get; private set; }
            internal String[] EntityKey { get; private set; }
            internal TypeJointure JointureType { get; set; }
        }

        /// <summary>
        /// Tree node: a join plus its child joins, keyed by their EntityKey.
        /// </summary>
        private class JointureComposite : Jointure
        {
            internal JointureComposite(String tableSource, String champSource, String tableCible, String champCible)
                : base(tableSource, champSource, tableCible, champCible)
            { }

            internal JointureComposite(Jointure j)
                : base(j)
            { }

            internal Dictionary<String[], JointureComposite> ListeJointure { get { return _listeJointure; } }


            #region Comparer

            /// <summary>
            /// Keyed by content rather than array reference, so a new Jointure with the same tables
            /// and fields finds the existing node.
            /// </summary>
            private Dictionary<String[], JointureComposite> _listeJointure = new Dictionary<string[], JointureComposite>(new EntityKeyComparer());

            private class EntityKeyComparer : IEqualityComparer<String[]>
            {
                #region IEqualityComparer<string> Members

                /// <summary>
                /// Keys are equal when they have the same length and the same string at each
                /// position.
                /// </summary>
                public bool Equals(String[] x, String[] y)
                {
                    if (x.Length != y.Length)
                        return false;
                    for (int i = 0; i < x.Length; i++)
                    {
                        if (x[i] != y[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }

                /// <summary>
                /// The hash uses only the two table names, which is consistent with Equals because
                /// equal keys share them.
                /// </summary>
                public int GetHashCode(String[] obj)
                {
                    return obj[0].GetHashCode() + obj[1].GetHashCode();
                }

                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Builds short lowercase aliases from table names and remembers which alias belongs to
        /// which node or name.
        /// </summary>
        private class AliasManager
        {
            /// <summary>
            /// Returns the alias bound by CreerAlias(table, index). An index that was never bound
            /// throws KeyNotFoundException.
            /// </summary>
            internal string this[Object index]
            {
                get
                {
                    return listeAlias[index];
                }
            }

            /// <summary>
            /// Generates a new alias and binds it to index, replacing any earlier binding.
            /// </summary>
            internal string CreerAlias(string table, Object index)
            {
                string alias = CreerAlias(table);
                listeAlias[index] = alias;
                return alias;
            }


            /// <summary>
            /// Takes the first letter after the last '.', then each uppercase letter, all
            /// lowercased: "dbo.CommandeLigne" gives "cl". A repeat of the same alias gets a
            /// counter starting at 2, so the next is "cl2".
            /// </summary>
            internal string CreerAlias(string table)
            {
                // An alias never has more characters than the name it comes from.
                char[] alias = new char[(table).Length];
                int compteur = 0;
                int tableLength = (table).LastIndexOf('.');

                //En cas de retour à -1, cela signifie qu'il n'y a pas de domaine dans la table
                if (tableLength == -1)
                {
                    tableLength = 0;
                }
                else
                {
                    tableLength++;
                }

                // Skips leading non-letters until one letter has been taken.
                while (compteur == 0 && tableLength < (table).Length)
                {
                    if (Char.IsLetter((table)[tableLength]))
                    {
                        alias[compteur++] = Char.ToLower((table)[tableLength], CultureInfo.InvariantCulture);
                    }

                    tableLength++;
                }

                // After the first letter, only uppercase letters contribute.
                while (tableLength < (table).Length)
                {
                    if (Char.IsUpper((table)[tableLength]))
                    {
                        alias[compteur++] = Char.ToLower((table)[tableLength], CultureInfo.InvariantCulture);
                    }

                    tableLength++;
                }


                String finalAlias = new string(alias, 0, compteur);

                if (compteurAlias.ContainsKey(finalAlias))
                {
                    // The first duplicate uses suffix 2, since the counter starts at 1 and is
                    // incremented before use.
                    finalAlias = finalAlias + ++compteurAlias[finalAlias];
                }
                else
                {
                    compteurAlias[finalAlias] = 1;
                }
                return finalAlias;
            }

            /// <summary>
            /// Alias bound to each join node or subset name.
            /// </summary>
            private Dictionary<object, string> listeAlias = new Dictionary<object, string>();
            /// <summary>
            /// Number of times each base alias has been issued, used to suffix repeats.
            /// </summary>
            private Dictionary<string, int> compteurAlias = new Dictionary<string, int>();
        }
    }
}
