namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;

    /// <summary>
    /// Lien Entité/Composant graphique par défaut : DRM / DRMView
    /// </summary>
    public class DRMView : EntityViewBase<DRM>
    {
        /// <summary>Propriété BalanceDematEnvoye </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> BalanceDematEnvoyeProperty = new EntityValueProperty<DRM, DRMView, bool>("BalanceDematEnvoye");

        /// <summary>Propriété associée à l'instance DRMView </summary>
        public static readonly EntityInstanceProperty<DRM, DRMView> DRMViewInstance = new EntityInstanceProperty<DRM, DRMView>();

        /// <summary>Propriété associée a l'identifiant unique de l'entité DRM </summary>
        public static readonly EntityValueProperty<DRM, DRMView, Guid> IdProperty = new EntityValueProperty<DRM, DRMView, Guid>("Id");

        /// <summary>Propriété associée a l'identifiant unique de l'entité entreprise fiscale</summary>
        public static readonly EntityValueProperty<DRM, DRMView, Guid> EntrFiscIdProperty = new EntityValueProperty<DRM, DRMView, Guid>("EntrFiscId");

        /// <summary>Propriété associée au mois de la déclaration DRM</summary>
        public static readonly EntityValueProperty<DRM, DRMView, DateTime> MoisDeclarationProperty = new EntityValueProperty<DRM, DRMView, DateTime>("MoisDeclaration");

        /// <summary>Propriété associée à la date de déclaration DRM</summary>
        public static readonly EntityValueProperty<DRM, DRMView, DateTime> DtDeclarationProperty = new EntityValueProperty<DRM, DRMView, DateTime>("DtDeclaration");

        /// <summary>Propriété BalanceDouaneEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> BalanceDouaneEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("BalanceDouaneEdite");

        /// <summary>Propriété BalanceDeclarantEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> BalanceDeclarantEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("BalanceDeclarantEdite");

        /// <summary>Propriété BalanceInterprof1Edite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> BalanceInterprof1EditeProperty = new EntityValueProperty<DRM, DRMView, bool>("BalanceInterprof1Edite");

        /// <summary>Propriété BalanceInterprof2Edite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> BalanceInterprof2EditeProperty = new EntityValueProperty<DRM, DRMView, bool>("BalanceInterprof2Edite");

        /// <summary>Propriété LiquidationEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> LiquidationEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("LiquidationEdite");

        /// <summary>Propriété NonApurementEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> NonApurementEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("NonApurementEdite");

        /// <summary>Propriété ListeDAADSAEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> ListeDAADSAEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("ListeDAADSAEdite");

        /// <summary>Propriété RegistreESEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> RegistreESEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("RegistreESEdite");

        /// <summary>Propriété RegistreEmbouEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> RegistreEmbouEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("RegistreEmbouEdite");

        /// <summary>Propriété RegistreDetentionEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> RegistreDetentionEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("RegistreDetentionEdite");

        /// <summary>Propriété RegistreManipEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> RegistreManipEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("RegistreManipEdite");

        /// <summary>Propriété AnivinEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> AnivinEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("AnivinEdite");

        /// <summary>Propriété DAIEdite </summary>
        public static readonly EntityValueProperty<DRM, DRMView, bool> DAIEditeProperty = new EntityValueProperty<DRM, DRMView, bool>("DAIEdite");

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DRMView()
        {
        }

        /// <summary>
        /// Wrapper over BalanceDematEnvoyeProperty. The value is read and written through the
        /// entity property named "BalanceDematEnvoye" rather than a backing field.
        /// </summary>
        public bool BalanceDematEnvoye
        {
            get => this.GetValue(BalanceDematEnvoyeProperty);
            set => this.SetValue(BalanceDematEnvoyeProperty, value);
        }

        /// <summary>
        /// Wrapper over AnivinEditeProperty, stored under the entity property name "AnivinEdite".
        /// </summary>
        public bool AnivinEdite
        {
            get => this.GetValue(AnivinEditeProperty);
            set => this.SetValue(AnivinEditeProperty, value);
        }

        /// <summary>Identifiant unique de l'entité DRM</summary>
        public Guid Id
        {
            // The name "Id" passed to IdProperty must match the DRM entity member. Renaming either
            // side breaks this binding without any compile-time error.
            get => this.GetValue(IdProperty);
            set => this.SetValue(IdProperty, value);
        }

        /// <summary>Identifiant unique de l'entité Entreprise fiscale</summary>
        public Guid EntrFiscId
        {
            // Identifies the fiscal company the declaration belongs to. The value is stored
            // through the "EntrFiscId" descriptor.
            get => this.GetValue(EntrFiscIdProperty);
            set => this.SetValue(EntrFiscIdProperty, value);
        }

        #region DataViewProperty for entity properties

        /// <summary> Mois de la déclaration DRM</summary>
        public DateTime MoisDeclaration
        {
            // The month being declared, which is distinct from DtDeclaration, the date the
            // declaration was made. Both are stored as full DateTime values.
            get => this.GetValue(MoisDeclarationProperty);
            set => this.SetValue(MoisDeclarationProperty, value);
        }

        /// <summary> Date de la création de la déclaration DRM</summary>
        public DateTime DtDeclaration
        {
            // The date the declaration was created, read through the "DtDeclaration" descriptor.
            get => this.GetValue(DtDeclarationProperty);
            set => this.SetValue(DtDeclarationProperty, value);
        }

        /// <summary> Indique si la balance douane a été éditée pour cette DRM</summary>
        public bool BalanceDouaneEdite
        {
            // Each of the "Edite" flags below is an independent boolean, one per printed document.
            // Setting one flag never changes another.
            get => this.GetValue(BalanceDouaneEditeProperty);
            set => this.SetValue(BalanceDouaneEditeProperty, value);
        }

        /// <summary> Indique si la balance déclarant a été éditée pour cette DRM</summary>
        public bool BalanceDeclarantEdite
        {
            // Printed flag for the filer's balance.
            get => this.GetValue(BalanceDeclarantEditeProperty);
            set => this.SetValue(BalanceDeclarantEditeProperty, value);
        }

        /// <summary> Indique si la balance interprofession 1 a été éditée pour cette DRM</summary>
        public bool BalanceInterprof1Edite
        {
            // Printed flag for the first trade-body balance.
            get => this.GetValue(BalanceInterprof1EditeProperty);
            set => this.SetValue(BalanceInterprof1EditeProperty, value);
        }

        /// <summary> Indique si la balance interprofession 2 a été éditée pour cette DRM</summary>
        public bool BalanceInterprof2Edite
        {
            // Printed flag for the second trade-body balance. It is kept separate from the first
            // so each copy is tracked on its own.
            get => this.GetValue(BalanceInterprof2EditeProperty);
            set => this.SetValue(BalanceInterprof2EditeProperty, value);
        }

        /// <summary> Indique si la liquidation a été éditée pour cette DRM</summary>
        public bool LiquidationEdite
        {
            // Printed flag for the liquidation document.
            get => this.GetValue(LiquidationEditeProperty);
            set => this.SetValue(LiquidationEditeProperty, value);
        }

        /// <summary> Indique si la situation non apurement a été éditée pour cette DRM</summary>
        public bool NonApurementEdite
        {
            // Printed flag for the non-discharge situation report.
            get => this.GetValue(NonApurementEditeProperty);
            set => this.SetValue(NonApurementEditeProperty, value);
        }

        /// <summary> Indique si la liste des DAA et DSA a été éditée pour cette DRM</summary>
        public bool ListeDAADSAEdite
        {
            // Printed flag for the list of DAA and DSA documents.
            get => this.GetValue(ListeDAADSAEditeProperty);
            set => this.SetValue(ListeDAADSAEditeProperty, value);
        }

        /// <summary> Indique si le registre entrée/sortie a été édité pour cette DRM</summary>
        public bool RegistreESEdite
        {
            // Printed flag for the entry/exit register.
            get => this.GetValue(RegistreESEditeProperty);
            set => this.SetValue(RegistreESEditeProperty, value);
        }

        /// <summary> Indique si le registre emboutiellage a été édité pour cette DRM</summary>
        public bool RegistreEmbouEdite
        {
            // Printed flag for the bottling register.
            get => this.GetValue(RegistreEmbouEditeProperty);
            set => this.SetValue(RegistreEmbouEditeProperty, value);
        }

        /// <summary> Indique si le registre détention a été édité pour cette DRM</summary>
        public bool RegistreDetentionEdite
        {
            // Printed flag for the holding register.
            get => this.GetValue(RegistreDetentionEditeProperty);
            set => this.SetValue(RegistreDetentionEditeProperty, value);
        }

        /// <summary> Indique si le registre manipulation a été édité pour cette DRM</summary>
        public bool RegistreManipEdite
        {
            // Printed flag for the handling register.
            get => this.GetValue(RegistreManipEditeProperty);
            set => this.SetValue(RegistreManipEditeProperty, value);
        }

        /// <summary> Indique si la DAI a été éditée pour cette DRM</summary>
        public bool DAIEdite
        {
            // Printed flag for the DAI. It is stored under the entity property name "DAIEdite",
            // which must stay identical to the entity member.
            get => this.GetValue(DAIEditeProperty);
            set => this.SetValue(DAIEditeProperty, value);
        }

        #endregion DataViewProperty for entity properties
    }
}
