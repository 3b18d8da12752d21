namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Lookups.LookupKinds;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.Lookup;

    public class ValeurZoneLibreTravauxTiersView : EntityViewBase<ValeurZoneLibreTravauxTiers>
    {
        private DynamicCell _valeurCell;

        public ValeurZoneLibreTravauxTiersView()
        {
            ValeurZoneLibreTravauxTiersViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView>>(this.ValeurZoneLibreTravauxTiersViewInstance_SetDefaultValues);
        }
        [DependOn("ZoneLibreId")]
        public DynamicCell ValeurCell
        {
            get
            {
                switch (TypeZoneLibre)
                {
                    case TypeZoneLibreTiersEnum.Liste:
                        _valeurCell = new DynamicCell(this, ListeTypeZoneLibreIdProperty.Name, DynamicDataType.Enumerable);
                        _valeurCell.LookupKind = LookupKindsManager.GetKind("GC.GestionCom.ValeurZoneLibreMultiListe");
                        ValeursZoneLibreListeLookupModule.LookupEvents[_valeurCell].Initialize += new EventHandler<InitializeLookupModuleEventArgs<TiersZoneLibreLookupFilter>>(this.ValeurZoneLibreTiersView_Initialize);
                        break;

                    case TypeZoneLibreTiersEnum.Texte:
                        _valeurCell = new DynamicCell(this, ValeurProperty.Name, DynamicDataType.String);
                        _valeurCell.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
                        break;

                    case TypeZoneLibreTiersEnum.Numerique:
                        _valeurCell = new DynamicCell(this, ValeurNumeriqueProperty.Name, DynamicDataType.Decimal);
						_valeurCell.FixedDecimal = true;
						_valeurCell.FixedInteger = true;
						break;

                    case TypeZoneLibreTiersEnum.Date:
                        _valeurCell = new DynamicCell(this, ValeurDateProperty.Name, DynamicDataType.DateTime);
					    break;

                    case TypeZoneLibreTiersEnum.NonDefini:
                        break;
                }

                return _valeurCell;
            }
        }

        private void ValeurZoneLibreTiersView_Initialize(object sender, InitializeLookupModuleEventArgs<TiersZoneLibreLookupFilter> e)
        {
            e.Params.ZoneLibreId = ZoneLibreId;
            e.Params.NomZoneLibre = Libelle;
        }

        private void ValeurZoneLibreTravauxTiersViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView> e)
        {
            e.NewEntity.ZoneLibreId = ZoneLibreId;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return base.GetValue<string>(LibelleProperty);
            }
            set
            {
                base.SetValue<string>(LibelleProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> ListeTypeZoneLibreId
        {
            get
            {
                return base.GetValue<IList<Guid>>(ListeTypeZoneLibreIdProperty);
            }
            set
            {
                base.SetValue<IList<Guid>>(ListeTypeZoneLibreIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeZoneLibreTiersEnum TypeZoneLibre
        {
            get
            {
                return base.GetValue<TypeZoneLibreTiersEnum>(TypeZoneLibreProperty);
            }
            set
            {
                base.SetValue<TypeZoneLibreTiersEnum>(TypeZoneLibreProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Valeur
        {
            get
            {
                return base.GetValue<string>(ValeurProperty);
            }
            set
            {
                base.SetValue<string>(ValeurProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? ValeurDate
        {
            get
            {
                return base.GetValue<DateTime?>(ValeurDateProperty);
            }
            set
            {
                base.SetValue<DateTime?>(ValeurDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? ValeurNumerique
        {
            get
            {
                return base.GetValue<decimal?>(ValeurNumeriqueProperty);
            }
            set
            {
                base.SetValue<decimal?>(ValeurNumeriqueProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ZoneLibreId
        {
            get
            {
                return base.GetValue<Guid>(ZoneLibreIdProperty);
            }
            set
            {
                base.SetValue<Guid>(ZoneLibreIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView> ValeurZoneLibreTravauxTiersViewInstance = new EntityInstanceProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, string> LibelleProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, string>("Libelle");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid> ListeTypeZoneLibreIdProperty = new EntityListPrimitiveProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid>("ListeTypeZoneLibreId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, TypeZoneLibreTiersEnum> TypeZoneLibreProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, TypeZoneLibreTiersEnum>("TypeZoneLibre");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, string> ValeurProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, string>("Valeur");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, DateTime?> ValeurDateProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, DateTime?>("ValeurDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, decimal?> ValeurNumeriqueProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, decimal?>("ValeurNumerique");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid> ZoneLibreIdProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid>("ZoneLibreId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid> IdFictifOutilsProperty = new EntityValueProperty<ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView, Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get
            {
                return base.GetValue<Guid>(IdFictifOutilsProperty);
            }
            set
            {
                base.SetValue<Guid>(IdFictifOutilsProperty, value);
            }
        }
    }
}
