namespace Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using System.Linq.Expressions;
    using static Lanlavik.GC.Common.CommonCst;

    /// <summary>
    /// Entity view for the PieceJointe entity. 
    /// </summary>
    public class PieceJointeView : EntityViewBase<PieceJointe>
    {
        #region MappedEntityProperty

        #region PieceJointeViewInstance
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView> PieceJointeViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView>();
        #endregion
        #region Id
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        #endregion
        #region Nom
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.String> NomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.String>("Nom");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Nom
        {
            get
            {
                return this.GetValue(NomProperty);
            }
            set
            {
                this.SetValue(NomProperty, value);
            }
        }
        #endregion
        #region Chemin
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.String> CheminProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.PieceJointe, Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe.PieceJointeView, System.String>("Chemin");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Chemin
        {
            get
            {
                return this.GetValue(CheminProperty);
            }
            set
            {
                this.SetValue(CheminProperty, value);
            }
        }
        #endregion

        #endregion
    }
}
