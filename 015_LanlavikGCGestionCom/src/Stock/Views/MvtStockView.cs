/*
 * Exposes a MvtStock entity as a view derived from EntityViewBase<MvtStock>, using a static,
 * string-named descriptor per field and an instance property that routes reads and writes through
 * the inherited GetValue and SetValue. Besides scalar values it carries MvtStockDetail, a list of
 * MvtStockDetailView items described by an EntityListProperty, which links this view to a second
 * view type. Only the scalar fields have setters; the list is read-only at this level.
 */
namespace Lanlavik.GC.GestionCom.Stock.Views
{
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Description de la vue de MvtStock.
    /// </summary>
    public class MvtStockView : EntityViewBase<MvtStock>
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MvtStock, MvtStockView> MvtStockViewInstance =
            new EntityInstanceProperty<MvtStock, MvtStockView>();

        /// <summary>
        /// Guid, not nullable, so MvtStockId always yields a value, while MvtComptaMatId below is
        /// Nullable&lt;Guid&gt; and may be absent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, Guid> MvtStockIdProperty =
            new EntityValueProperty<MvtStock, MvtStockView, Guid>("MvtStockId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, string> CommentaireProperty =
            new EntityValueProperty<MvtStock, MvtStockView, string>("Commentaire");

        /// <summary>
        /// Typed as string although its name ends in Id, unlike the two Guid identifiers of this
        /// view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, string> MvtStockNatureIdProperty =
            new EntityValueProperty<MvtStock, MvtStockView, string>("MvtStockNatureId");

        /// <summary>
        /// Dt may be null, so a movement with no date is a state this view accepts; reading .Value
        /// on it then throws InvalidOperationException.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, Nullable<System.DateTime>> DtProperty =
            new EntityValueProperty<MvtStock, MvtStockView, Nullable<System.DateTime>>("Dt");

        /// <summary>
        /// NrPiece is an int that can be null; this class places no range on it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, Nullable<int>> NrPieceProperty =
            new EntityValueProperty<MvtStock, MvtStockView, Nullable<int>>("NrPiece");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStock, MvtStockView, Nullable<Guid>> MvtComptaMatIdProperty =
            new EntityValueProperty<MvtStock, MvtStockView, Nullable<Guid>>("MvtComptaMatId");
        
        /// <summary>
        /// A list descriptor rather than a value descriptor: its four type arguments give the
        /// owning entity and view, then the item entity and item view, and its name string matches
        /// the MvtStockDetail property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MvtStock, MvtStockView, MvtStockDetail, MvtStockDetailView> MvtStockDetailProperty =
            new EntityListProperty<MvtStock, MvtStockView, MvtStockDetail, MvtStockDetailView>("MvtStockDetail");
        
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            // The property keeps no field of its own; the value comes from the base class through
            // MvtStockIdProperty.
            get { return this.GetValue<Guid>(MvtStockIdProperty); }
            set { this.SetValue<Guid>(MvtStockIdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return this.GetValue<string>(CommentaireProperty); }
            set { this.SetValue<string>(CommentaireProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MvtStockNatureId
        {
            get { return this.GetValue<string>(MvtStockNatureIdProperty); }
            set { this.SetValue<string>(MvtStockNatureIdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> Dt
        {
            get { return this.GetValue<Nullable<System.DateTime>>(DtProperty); }
            set { this.SetValue<Nullable<System.DateTime>>(DtProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NrPiece
        {
            get { return this.GetValue<Nullable<int>>(NrPieceProperty); }
            set { this.SetValue<Nullable<int>>(NrPieceProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> MvtComptaMatId
        {
            // A null result means no value is held for MvtComptaMatId; comparing it with a Guid
            // then yields false, not an exception.
            get { return this.GetValue<Nullable<Guid>>(MvtComptaMatIdProperty); }
            set { this.SetValue<Nullable<Guid>>(MvtComptaMatIdProperty, value); }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MvtStockDetailView> MvtStockDetail
        {
            // With only a getter, the list object can't be replaced through this property;
            // GetValue with MvtStockDetailProperty is the only path to it here.
            get { return this.GetValue<Lanlavik.Windows.Data.ListView<MvtStockDetailView>>(MvtStockDetailProperty); }
        }
    }
}
