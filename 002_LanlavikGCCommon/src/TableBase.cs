namespace Lanlavik.GC.Common
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
    /// <summary>
    /// Description d'une table basé sur le schéma Commun
    /// </summary>
    public abstract class TableBase : IDBDescriptionElement, ITableBase
    {
        /// <summary>
        /// When set, the alias replaces the fully qualified name in SQLName.
        /// </summary>
        private string _alias;

        /// <summary>
        /// Nom de l'objet
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Schéma auquel appartient la table
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IDBDescriptionElement Schema { get; set; }

        /// <summary>
        /// Indique si le schéma est de type Paradox
        /// </summary>
        public bool Paradox
        {
            get
            {
                // Throws if Schema has not been set.
                return Schema.Name == "Paradox";
            }
        }

        /// <summary>
        /// Nom SQL inclue dans des crochets avec ses schémas
        /// </summary>
        public string SQLName
        {
            get
            {
                // Example: with no alias, AdrPostale in schema Commun gives [Commun].[AdrPostale];
                // a Paradox table gives just its plain name; with alias "a" the result is simply
                // a.
                if (string.IsNullOrEmpty(this._alias))
                {
                    if (this.Paradox)
                    {
                        return string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}",
                            this.Name);
                    }
                    else
                    {
                        return string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}.[{1}]",
                            this.Schema.SQLName,
                            this.Name);
                    }
                }
                else
                {
                    return this._alias;
                }
            }
        }

        /// <summary>
        /// Obtient l'alias de la table.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias
        {
            get { return _alias; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        protected TableBase()
		{

		}

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias"></param>
        protected TableBase(string alias)
        {
            _alias = alias;
        }
    }
}
