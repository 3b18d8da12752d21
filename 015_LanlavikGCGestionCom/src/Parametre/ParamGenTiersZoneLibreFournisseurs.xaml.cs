/*
 * Wires the supplier free-zone settings form to a ParamGenTiersModule built for the Fournisseur
 * tiers type, kept in the base InternalModule slot and read back through the typed Module
 * property.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.GC.GestionCom.Tiers;


namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Paramétrage des zones libres fournisseur
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "La classe rentre dans une architecture MVP avec l'utilisation de WPF qui de fait induit une forte couplage.")]
    public partial class ParamGenTiersZoneLibreFournisseurs
    {
        private void InitializeModule()
        {
            Module = new ParamGenTiersModule(TypeTiersEnum.Fournisseur);
        }
        public ParamGenTiersModule Module
        {
            // The getter casts InternalModule, so it relies on the setter having stored a
            // ParamGenTiersModule.
            get { return (ParamGenTiersModule)InternalModule; }
            set
            {
                InternalModule = value;
            }
        }
        /// <summary>
        /// Créer une nouvelle instance de la classe <see cref="ParamGenTiersZoneLibreFournisseurs"/>.
        /// </summary>
        public ParamGenTiersZoneLibreFournisseurs()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the module is assigned only once the form's
            // components exist.
            InitializeModule();
        }
    }
}
