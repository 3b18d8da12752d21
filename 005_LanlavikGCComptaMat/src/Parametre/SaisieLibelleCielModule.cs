/*
 * Holds the single Libelle value typed in the label dialog. The value is stored through a
 * registered entity value property rather than a plain field, so reads and writes go through
 * GetValue and SetValue on the DRMDematLibelleCiel-based module.
 */
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.Validations;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieLibelleCielModule : UICustomModule<DRMDematLibelleCiel>
    {
        #region - PROPRIETES -

        #region -- Libelle --

        public static readonly EntityInstanceProperty<DRMDematLibelleCiel, SaisieLibelleCielModule> SaisieLibelleCielModuleInstance = new EntityInstanceProperty<DRMDematLibelleCiel, SaisieLibelleCielModule>();
        
        /// <summary>
        /// Registers the property under the name "Libelle". The Libelle accessors below read and
        /// write through this descriptor.
        /// </summary>
        public static readonly ViewBase<DRMDematLibelleCiel>.EntityValueProperty<SaisieLibelleCielModule, string> LibelleProperty = new ViewBase<DRMDematLibelleCiel>.EntityValueProperty<SaisieLibelleCielModule, string>("Libelle");       
        /// <summary>
        /// Obtient ou définit la Libelle
        /// </summary>
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        #endregion
        #endregion
    }
}
