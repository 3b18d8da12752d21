namespace Lanlavik.GC.ComptaMat.Declarations {
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.ComptaMat.Parametre;

    
    /// <summary>
    /// Module de l'écran IMPRESSION_DRM.
    /// </summary>
    /// <UIType>
    /// <Interet>Consultation</Interet>
    /// </UIType>
    public partial class ImpressionDRMUIParamModule : Lanlavik.Windows.Data.UICustomModule<ImpressionDRMUIParametre>
    {
        #region Méthodes
        
        /// <summary>
        /// Permet d'initialiser le lookup du registre manipulations.
        /// </summary>
        private void RegistreManip_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e) {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Registre;
        }
        
        private void ANIVIN_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e) {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Anivin;
        }
        private void RegistreEmbou_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e) {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Registre;
        }
        
        /// <summary>
        /// Permet d'initialiser le lookup du registre détention.
        /// </summary>
        private void RegistreDetention_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e) {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Registre;
        }
        #endregion
    }
}
