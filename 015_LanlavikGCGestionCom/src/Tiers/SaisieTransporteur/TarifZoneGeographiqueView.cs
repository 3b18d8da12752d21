namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public class TarifZoneGeographiqueView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView> TarifZoneGeographiqueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, string> ZoneTarifProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, string>("ZoneTarif");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>> QuantiteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>>("Quantite");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>> MontantProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>>("Montant");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, string> DeviseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, string>("Devise");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<bool>> ForfaitProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<bool>>("Forfait");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>> FALPProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TarifZoneGeographique, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView, System.Nullable<double>>("FALP");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ZoneTarif
        {
            get
            {
                return base.GetValue<string>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.ZoneTarifProperty);
            }
            set
            {
                base.SetValue<string>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.ZoneTarifProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.QuantiteProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.QuantiteProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Montant
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.MontantProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.MontantProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Devise
        {
            get
            {
                return base.GetValue<string>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.DeviseProperty);
            }
            set
            {
                base.SetValue<string>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.DeviseProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Forfait
        {
            get
            {
                return base.GetValue<System.Nullable<bool>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.ForfaitProperty);
            }
            set
            {
                base.SetValue<System.Nullable<bool>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.ForfaitProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> FALP
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.FALPProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double>>(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TarifZoneGeographiqueView.FALPProperty, value);
            }
        }
    }
}
