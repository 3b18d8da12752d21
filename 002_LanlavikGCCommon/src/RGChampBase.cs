namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Description des informations communes d'un champ Report GWEB
    /// </summary>
    public class RGChampBase
    {
        /// <summary>
        /// Defaults to string so a field whose type is never set is treated as text. Fields bound
        /// to a database column, such as Guid identifiers, must override it explicitly.
        /// </summary>
        private Type _typeValeur = typeof(string);
        /// <summary>
        /// Identifiant du champ
        /// </summary>
        public string NomId { get; set; }

        /// <summary>
        /// Indique si le champ est un champ de calcul
        /// </summary>
        public bool Calcul { get; set; }

        /// <summary>
        /// Nom dans Report GWeb
        /// </summary>
        public string NomRG { get; set; }

        /// <summary>
        /// Type du champ dans la cellule évènement (string par défaut)
        /// </summary>
        public Type TypeValeur
        {
            get { return _typeValeur; }
            set { _typeValeur = value; }
        }

        /// <summary>
        /// Descriptif BDD du champ si Report GWeb en est directement lié
        /// </summary>
        public FieldDescription ChampBDD { get; set; }
    }
}
