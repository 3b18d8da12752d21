using System;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Indique la table de données de référence associée à une propriété
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DonneeRefGammaAttribute : Attribute
    {
        /// <summary>
        /// Defaults to an empty string, but the only constructor always overwrites it, so the value
        /// is whatever the caller passed, including null.
        /// </summary>
        private string _nomTable = "";

        /// <summary>
        /// Nom de la table de référence
        /// </summary>
        public string NomTable
        {
            get { return _nomTable; }
        }

        /// <summary>
        /// The argument names the reference table that holds the valid codes for the decorated
        /// string property, for example "TAB_T04".
        /// </summary>
        public DonneeRefGammaAttribute(string nomTable)
        {
            _nomTable = nomTable;
        }
    }
}
