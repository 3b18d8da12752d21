namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;

    using Lanlavik.Data;
    using Lanlavik.Text;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Operations;
    using Lanlavik.Windows.Operations.Internal;
    using Lanlavik.Windows.Reporting;

    /// <summary>
    /// Gets the ParamMailGRCView View.
    /// </summary>
    public class ParamMailGRCView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC>
    {
        /// <summary>
        /// Gets the ParamMailGRCViewInstance instance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView> ParamMailGRCViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView>();

        /// <summary>
        /// Gets or sets the FocusObjet property.
        /// </summary>
        public int FocusObjet
        {
            get
            {
                return this.GetValue<int>(FocusObjetProperty);
            }

            set
            {
                this.SetValue<int>(FocusObjetProperty, value);
            }
        }

        /// <summary>
        /// The FocusObjetProperty indicator.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, int> FocusObjetProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, int>("FocusObjet");

        /// <summary>
        /// Gets or sets the FocusCorps property.
        /// </summary>
        public int FocusCorps
        {
            get
            {
                return this.GetValue<int>(FocusCorpsProperty);
            }

            set
            {
                this.SetValue<int>(FocusCorpsProperty, value);
            }
        }

        /// <summary>
        /// The FocusCorpsProperty indicator.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, int> FocusCorpsProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, int>("FocusCorps");

        /// <summary>
        /// Gets or sets la Zone focus.
        /// </summary>
        public string FocusEnCours 
        {
            get
            {
                return this.GetValue<string>(FocusEnCoursProperty);
            }

            set
            {
                this.SetValue<string>(FocusEnCoursProperty, value);
            }
        }

        /// <summary>
        /// The FocusEnCoursProperty indicator.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC>.ViewValueProperty<ParamMailGRCView, string> FocusEnCoursProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC>.ViewValueProperty<ParamMailGRCView, string>("FocusEnCours");

        /// <summary>
        /// Gets le Visibility GRC.
        /// </summary>
        public Visibility VisibiliteGRC 
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif);
            }
        }

        /// <summary>
        /// Gets le Visibility TPV.
        /// </summary>
        public Visibility VisibiliteTPV
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive);
            }
        }
        
        /// <summary>
        /// Gets or sets the CreationRelationTiersAuto.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> CreationRelationTiersAuto
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(CreationRelationTiersAutoProperty);
            }

            set
            {
                this.SetValue<System.Nullable<bool>>(CreationRelationTiersAutoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, System.Nullable<bool>> CreationRelationTiersAutoProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, System.Nullable<bool>>("CreationRelationTiersAuto");
        /// <summary>
        /// Gets or sets the CorpsMessage.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CorpsMessage
        {
            get
            {
                return this.GetValue<string>(CorpsMessageProperty);
            }

            set
            {
                this.SetValue<string>(CorpsMessageProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string> CorpsMessageProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string>("CorpsMessage");
        /// <summary>
        /// Gets or sets the ObjetMessage.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ObjetMessage
        {
            get
            {
                return this.GetValue<string>(ObjetMessageProperty);
            }

            set
            {
                this.SetValue<string>(ObjetMessageProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string> ObjetMessageProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string>("ObjetMessage");
        /// <summary>
        /// Gets or sets the FormePieceJointe.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormePieceJointe
        {
            get
            {
                return this.GetValue<string>(FormePieceJointeProperty);
            }

            set
            {
                this.SetValue<string>(FormePieceJointeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string> FormePieceJointeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, string>("FormePieceJointe");
        /// <summary>
        /// Gets or sets the IdFictifOutils.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return this.GetValue<System.Guid>(IdFictifOutilsProperty);
            }

            set
            {
                this.SetValue<System.Guid>(IdFictifOutilsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView, System.Guid>("IdFictifOutils");

        /// <summary>
        /// Initializes a new instance of the <see cref="ParamMailGRCView"/> class.
        /// </summary>
        public ParamMailGRCView()
        {
            ObjetMessageProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.OBJET_MAIL_GRC_TAILLE;
            ParamMailGRCViewInstance.Validating += this.ParamMailGRCViewInstance_Validating;
        }

        /// <summary>
        /// Validation du paramétrage du mail.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs{ParamMailGRC, ParamMailGRCView}"/> instance containing the event data.</param>
        private void ParamMailGRCViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView> e)
        {
            e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamMailGRCRules.Valider(e.EntityView.UpdatingEntity));
        }
    }
}
