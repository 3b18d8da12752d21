/*
 * Extends the vendor view with an Invisible flag, a computed NomPrenom, initialization and
 * validation. The static constructor attaches one Initialized and one Validating handler to the
 * shared VendeurViewInstance. Each handler works on e.EntityView, so a single subscription serves
 * every open view. The instance constructor configures the static Code property's input
 * constraints.
 */
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Library;
using Lanlavik.Data.Framework;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    /// <summary>
    /// VendeurView
    /// </summary>
    public partial class VendeurView : EntityViewBase<Vendeur>
    {
        #region Properties

        /// <summary>
        /// View-only property, false by default, set from Visibilite when the entity is
        /// initialized.
        /// </summary>
        public static readonly ViewValueProperty<VendeurView, bool> InvisibleProperty = new ViewValueProperty<VendeurView, bool>("Invisible", false);

        /// <summary>
        /// Invisible
        /// </summary>
        public bool Invisible
        {
            get { return GetValue(InvisibleProperty); }
            set { SetValue(InvisibleProperty, value); }
        }        

        /// <summary>
        ///  NomPrenom
        /// </summary>
        [DependOn("PersonnePhysique.Description.NomUsage")]
        [DependOn("PersonnePhysique.Prenom")]
        public string NomPrenom
        {
            get
            {
                // Returns an empty string when the person view or its entity being updated is
                // absent, so the binding never fails on a missing person.
                if (PersonnePhysique != null && PersonnePhysique.UpdatingEntity != null)
                    return PersonnePhysiqueRules.NomPrenom(PersonnePhysique.UpdatingEntity);

                return string.Empty;
            }
        }        
        #endregion
                
        #region Validating:
        private static void VendeurViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Vendeur, VendeurView> e)
        {
            // Validation first reads the general tiers parameters; if that read fails, neither the
            // person nor the code is validated.
            BusinessResult<ParamGenTiers> paramGenTiersBR = ((ParamGenTiersUIService)e.EntityView.Module.InstanceFor(ParamGenTiersUIService.DefaultDescription)).DonnerElement();
            if (!paramGenTiersBR.IsSuccess)
                return;

            e.EntityView.CheckBusinessResult(PersonnePhysiqueRules.Valider(e.EntityView.UpdatingEntity));

            // The code check needs TypeCodification, so it is skipped when the parameters are
            // null, although person validation has already run.
            if (paramGenTiersBR.Value != null)
                e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, paramGenTiersBR.Value.TypeCodification));
        }
        #endregion

        #region Initializing:
        /// <summary>
        /// Handlers attach once to the static instance property.
        /// </summary>
        static VendeurView()
        {
            // attention c'est une propriété statique, pour gérer plusieurs vues ouvertes simultanément
            // un seul eventhandler statique est ajouté, la vue concernée étant fournie par e.EntityView,
            // plutot qu'utiliser DefaultViewState pour faire simple
            VendeurViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<Vendeur, VendeurView>>(VendeurViewInstance_Initialized);
            VendeurViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Vendeur, VendeurView>>(VendeurViewInstance_Validating);
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public VendeurView()
        {
            // CodeProperty is static, so each new view reapplies the same maximum length,
            // uppercase casing and allowed characters, and these are shared by all views.
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
            CodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
        }

        static void VendeurViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Vendeur, VendeurView> e)
        {
            // Invisible is the opposite of Visibilite; when Visibilite is null, Invisible keeps
            // its current value, false by default.
            if(e.EntityView.Visibilite.HasValue)
                e.EntityView.Invisible = !e.EntityView.Visibilite.Value;
        }
        #endregion
    }
}
