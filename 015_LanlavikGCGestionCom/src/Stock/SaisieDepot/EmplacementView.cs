using System;
using System.Text;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.Resources;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDepot
{
    /// <summary>
    /// View model for the Emplacement entity.
    /// </summary>
    public class EmplacementView : EntityViewBase<Emplacement>    
    {
        /// <summary>
        /// Descriptor of the entity view instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Emplacement, EmplacementView> EmplacementViewInstance;

        /// <summary>
        /// Descriptor of the Id property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Emplacement, EmplacementView, global::System.Guid> IdProperty =
                new EntityValueProperty<Emplacement, EmplacementView, global::System.Guid>("Id");
    
        /// <summary>
        /// Gets or sets the value of the Id property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Descriptor of the Libelle property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Emplacement, EmplacementView, global::System.String> LibelleProperty =
                new EntityValueProperty<Emplacement, EmplacementView, global::System.String>("Libelle");
    
        /// <summary>
        /// Gets or sets the value of the Libelle property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        /// <summary>
        /// Descriptor of the DepotId property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Emplacement, EmplacementView, global::System.Guid> DepotIdProperty =
                new EntityValueProperty<Emplacement, EmplacementView, global::System.Guid>("DepotId");
    
        /// <summary>
        /// Gets or sets the value of the DepotId property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// Runs once per type, so the maximum label length applies to every EmplacementView.
        /// </summary>
        static EmplacementView()
        {
            // The instance descriptor is built here rather than inline, next to the other static
            // setup of the property descriptors.
            EmplacementViewInstance = new EntityInstanceProperty<Emplacement, EmplacementView>();
    // Set maximum lengths

            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;

            // subscription to property entity view changing events, routed to the view raising the event
            LibelleProperty.Changing += (sender, e) => e.EntityView.LibelleProperty_Changing(sender, e);
        }

        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <remarks>
        /// The modification of the constructor is allowed.
        /// </remarks>
        public EmplacementView()
        {
            // subscription to property entity view changing events is made once in the static constructor
        }

        /// <summary>
        /// Fired before a new label is stored. Changes to an existing location are refused for
        /// users with no right on the location modification function; a label that is null, empty
        /// or only whitespace is flagged as a business error but not cancelled.
        /// </summary>
        private void LibelleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Emplacement, EmplacementView, global::System.String> e)
        {
            // New locations skip the rights check, so a user without the right can still type the
            // label of a location being created.
            if (!IsAdding)
            {
                // Gets the code of the function in relation to the modification in creation
                string identifiantFonction = string.Empty;
                identifiantFonction = IdentifiantsFonctionnalites.General.ParametreEmplacementModification;

                // Guards against an empty function identifier: with no identifier there is nothing
                // to check, and the change goes through.
                if (!string.IsNullOrEmpty(identifiantFonction))
                {
                    // If we are not allowed to modify the emplacement, we deny the access
                    if (FunctionManagerHelper.GetFunctionRightType(identifiantFonction) == Rights.RightType.None)
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                        // Cancelling keeps the previous label; the warning is shown first so the
                        // user knows why the edit did not apply.
                        e.CancelValue = true;
                    }
                }
            }

            // Runs even when the rights check above has cancelled the change, so an empty or
            // whitespace label still reports the "label required" business error in that case too.
            if (string.IsNullOrWhiteSpace(e.ProposedValue))
            {
				// The error is attached to the Libelle property of the view raising the event, so
				// the message appears on that field.
				e.EntityView.CheckBusinessError(() => e.EntityView.Libelle, BusinessErrorKindsCommon.ErreurGenerique, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
            }
        }
    }
}
