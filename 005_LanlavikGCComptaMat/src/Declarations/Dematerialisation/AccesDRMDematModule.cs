using Lanlavik.GC.UIEntities.DRMDemat;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Implémente la classe module <see cref="AccesDRMDematUI"/>
    /// </summary>
    public class AccesDRMDematModule : UIItemModule<AccesDRMDematUI, GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat.AccesDRMDematUIView>
    {
        /// <summary>
        /// Initialise une instance de la classe <see cref="AccesDRMDematModule"/> class.
        /// </summary>
        public AccesDRMDematModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
        }

        /// <summary>
        /// Permet d'initialiser le module a partir des données contenu dans l'objet UI
        /// </summary>
        /// <param name="param">Objet UI contenant les données à passer au module</param>
        public void InitialiserModule(AccesDRMDematUI param)
        {
            // The entity may be null when the form received a parameter of another type.
            this.CurrentEntity = param;
        }
    }
}
