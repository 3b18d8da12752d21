using System.Configuration;
using System.Windows.Forms;
using Lanlavik.Configuration;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Section d'options d'entrée
    /// </summary>
    [SettingsGroupName("Default.GC.Entree")]
    [SettingsProvider(typeof(CommandLineProvider))]
    public class EntreeSection : ParameterSectionBase
    {
        /// <summary>
        /// Created lazily on first access to SocieteProperty, then reused.
        /// </summary>
        private ParameterPropertyInfo _societeProperty;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntreeSection"/>.
        /// </summary>
        public EntreeSection()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntreeSection"/>.
        /// </summary>
        /// <param name="owner">Conteneur de cette instance.</param>
        public EntreeSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets ou sets La société choisie à l'entrée
        /// </summary>
        [SettingValue]
        [SettingsProvider(typeof(CommandLineProvider))]
        public string Societe
        {
            // The Societe value is read from the command line provider declared on the property;
            // the cast returns null when no value is set.
            get { return (string)this["Societe"]; }
            set { this["Societe"] = value; }
        }

        /// <summary>
        /// Récupère les informations sur la propriété Societe.
        /// </summary>
        public ParameterPropertyInfo SocieteProperty
        {
            get
            {
                if (_societeProperty == null)
                {
                    _societeProperty = new ParameterPropertyInfo(this.Properties["Societe"]);
                }

                return _societeProperty;
            }
        }
    }
}
