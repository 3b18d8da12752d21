using System;
using System.Windows;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Notifications;
using Lanlavik.Windows.Data.DataView;
using Lanlavik.Windows.Data.GenericView;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Validations;

namespace Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning
{
	/// <summary>This class overrides properties of the underlying Entity to facilitate the binding</summary>
	public class FiltreTableauBordGRCView : EntityViewBase<FiltreTableauBordGRC>
    {
	
		#region Properties
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeTiersId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeTiersIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeTiersIdProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeCollaborateursId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeCollaborateursIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeCollaborateursIdProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DateDebutProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DateDebutProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DateFinProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DateFinProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Nullable<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum> TypeEvenement
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum>>(TypeEvenementProperty);
            }
            set
            {
                this.SetValue<System.Nullable<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum>>(TypeEvenementProperty, value);
            }
        }
		#endregion Properties
		
		#region Constructors
		
		public FiltreTableauBordGRCView() :
				base()
        {
		}
		#endregion Constructors
		
		#region Metadata
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public new static readonly EntityInstanceProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView> FiltreTableauBordGRCViewInstance = new EntityInstanceProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView>();
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Guid> ListeTiersIdProperty = new EntityListPrimitiveProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Guid>("ListeTiersId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Guid> ListeCollaborateursIdProperty = new EntityListPrimitiveProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Guid>("ListeCollaborateursId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public static readonly EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<System.DateTime>> DateDebutProperty = new EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<System.DateTime>>("DateDebut");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public static readonly EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<System.DateTime>> DateFinProperty = new EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<System.DateTime>>("DateFin");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
		public static readonly EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum>> TypeEvenementProperty = new EntityValueProperty<FiltreTableauBordGRC, FiltreTableauBordGRCView, System.Nullable<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum>>("TypeEvenement");
		#endregion Metadata

    }
}
