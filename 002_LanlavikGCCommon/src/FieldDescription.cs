/*
 * Describes one column of a TableBase and renders it for SQL. SQLName gives the table-qualified
 * bracketed column or, when the table is flagged Paradox, a NULL cast whose SQL type is picked
 * from TypeParadox. ParameterName builds a parameter name from the schema, table and column names.
 * The name and table are fixed and checked in the constructor.
 */
using System;
using System.Globalization;
using Lanlavik.IWDBFramework;
using Lanlavik.GC.Interface;
using IW.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Field descrription
    /// </summary>
    public class FieldDescription : IDBDescriptionElement
    {
        private string _name;        
        private TableBase _table;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldDescription"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="table">The table.</param>
        /// <exception cref="System.Exception">FieldDescription constructor : incorrect parameter</exception>
        public FieldDescription(String name, TableBase table)
        {
            // Both a non-empty name and a table are required, since every getter dereferences
            // _table and would otherwise fail later instead of here.
            if (String.IsNullOrEmpty(name) || table == null)
            {
                throw new Exception("FieldDescription constructor : incorrect parameter");
            }

            _name = name;
            _table = table;    
        }
              
        /// <summary>Property SQLName</summary>
        /// <returns>SQLName</returns>
        public string SQLName
        {
            get
            {
                // A Paradox table has no real column here, so a NULL of the field's .NET type is
                // emitted instead: for example TypeParadox int gives CAST(NULL AS int). Any type
                // not listed falls through to plain NVARCHAR.
                if (_table.Paradox)
                {
                    if(TypeParadox == typeof(string))
                    {
                        return "CAST(NULL AS NVARCHAR(MAX)) ";
                    }
                    else if(TypeParadox == typeof(int))
                    {
                        return "CAST(NULL AS int) ";
                    }
                    else if(TypeParadox == typeof(double))
                    {
                        return "CAST(NULL AS float) ";
                    }
                    else if(TypeParadox == typeof(Guid))
                    {
                        return "CAST(NULL AS uniqueIdentifier) ";
                    }
                    else if(TypeParadox == typeof(DateTime))
                    {
                        return "CAST(NULL AS datetime2(7)) ";
                    }
                    else if(TypeParadox == typeof(bool))
                    {
                        return "CAST(NULL AS bit) ";
                    }
                    else if (TypeParadox == typeof(System.IO.Stream))
                    { 
                        return "CAST(null AS VARBINARY(MAX)) "; 
                    }
                    // valeur par défaut
                    return "CAST(NULL AS NVARCHAR) ";
                }
                else
                {
                    // Example: if _table.SQLName is a1 and the name is Prenom, this gives
                    // a1.[Prenom]. The invariant culture keeps the output independent of the
                    // machine's culture.
                    return string.Format(CultureInfo.InvariantCulture, "{0}.[{1}]", _table.SQLName, _name);
                }
            }
        }

        /// <summary>Property ParameterName</summary>
        /// <returns>ParameterName</returns>
        public string ParameterName
        {
            // Example: schema CFGIP, table PersonnePhysique and field Prenom give
            // @CFGIP_PersonnePhysique_Prenom. It uses the table Name rather than its alias, so two
            // aliases of one table yield the same parameter name.
            get { return string.Format(CultureInfo.InvariantCulture, "@{0}_{1}_{2}", _table.Schema.Name, _table.Name, _name); }
        }

        /// <summary>Property Name</summary>
        /// <returns>Name</returns>
        public string Name { get { return _name; } }

        /// <summary>Property Table</summary>
        /// <returns>Table</returns>
        public TableBase Table { get { return _table; } }

        /// <summary>
        /// Defaults to string, so a Paradox field whose type is never set renders as CAST(NULL AS
        /// NVARCHAR(MAX)).
        /// </summary>
        private Type _typeParadox = typeof(string);

        /// <summary>Property TypeParadox</summary>
        /// <returns>TypeParadox</returns>
        public Type TypeParadox
        {
            get { return _typeParadox; }
            set { _typeParadox = value; }
        }
    }
}
