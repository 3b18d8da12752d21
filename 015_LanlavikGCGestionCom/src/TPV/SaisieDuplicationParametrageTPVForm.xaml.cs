/*
 * Lets the user choose the source site whose TPV settings will be duplicated. The constructor
 * creates the module and subscribes to PrepareParamChanged. When a parameter is prepared and it is
 * a Guid, it is written into the module's current entity as SiteOrigineId.
 * MethodePourTestOuvertureFenetres, marked with UIFormProxyOpenerInitializeMethod, arms a one-shot
 * flag. While that flag is armed, a null parameter is replaced by the stored test value for the
 * next preparation only.
 */
using System;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Host;
using GD = Lanlavik.GC.GestionCom.TPV.SaisieDuplicationParametrageTPV.DuplicationParametrageTPVUIView;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Saisie duplication parametrage TPVForm de Lanlavik.GC.GestionCom (génération automatique)
    /// </summary>
    public partial class SaisieDuplicationParametrageTPVForm : UIFormGC
    {
        #region #Methods

        /// <summary>
        /// InitializeModule de SaisieDuplicationParametrageTPVForm (génération automatique)
        /// </summary>
        private void InitializeModule()
        {
            // The Module property below casts this instance back to its concrete type, so it must
            // be a SaisieDuplicationParametrageTPVModule.
            InternalModule = UIModuleFactory.CreateModule<SaisieDuplicationParametrageTPVModule>();
        }

        #endregion

        #region #Properties

        /// <summary>
        /// Module de SaisieDuplicationParametrageTPVForm (génération automatique)
        /// </summary>
        public SaisieDuplicationParametrageTPVModule Module
        {
            get { return (SaisieDuplicationParametrageTPVModule)(object)InternalModule; }
        }
        #endregion

        /// <summary>
        /// Set only by MethodePourTestOuvertureFenetres and cleared at the end of every
        /// PrepareParamChanged handling.
        /// </summary>
        private bool _estTestOuvertureFenetreActif;
        /// <summary>
        /// The value substituted for a null parameter while the test flag is armed.
        /// </summary>
        private Guid _paramPourTestOuvertureFenetre = Guid.Empty;

        /// <summary>
        /// Constructeur de SaisieDuplicationParametrageTPVForm (génération automatique)
        /// </summary>
        public SaisieDuplicationParametrageTPVForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            // Subscribed after InitializeModule because the handler writes through
            // Module.CurrentEntity, which needs InternalModule to exist.
            PrepareParamChanged += SaisieDuplicationParametrageTPVForm_PrepareParamChanged;
        }

        private void SaisieDuplicationParametrageTPVForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // param de test ...
            if (e.Param == null && _estTestOuvertureFenetreActif)
            {
                e.Param = _paramPourTestOuvertureFenetre;
            }

            // Any parameter that is not a Guid, including a null left unreplaced, leaves
            // SiteOrigineId untouched.
            if (e.Param is Guid)
            {
                Guid paramId = (Guid)e.Param;
                Module.CurrentEntity.SiteOrigineId = paramId;
            }

            // Reset whether or not the substitution happened, so an armed test value serves at
            // most one preparation.
            _estTestOuvertureFenetreActif = false;
        }

        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            _estTestOuvertureFenetreActif = true;
        }
    }
}
