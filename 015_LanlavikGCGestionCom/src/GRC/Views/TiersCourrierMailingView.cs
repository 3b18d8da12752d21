using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    public class TiersCourrierMailingView : EntityViewBase<TiersCourrierMailing>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse1
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)Adresse1Property); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)Adresse1Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse2
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)Adresse2Property); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)Adresse2Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse3
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)Adresse3Property); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)Adresse3Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse4
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)Adresse4Property); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)Adresse4Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse5
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)Adresse5Property); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)Adresse5Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodePostalProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodePostalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CommuneProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CommuneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)EmailProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)EmailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { base.SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? IdTiersParent
        {
            get { return base.GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)IdTiersParentProperty); }
            set { base.SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)IdTiersParentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NomProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomCommercial
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NomCommercialProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NomCommercialProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomFacturation
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NomFacturationProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NomFacturationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomLivraison
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NomLivraisonProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NomLivraisonProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Pays
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)PaysProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)PaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)PrenomProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)PrenomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomFacturation
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)PrenomFacturationProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)PrenomFacturationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomLivraison
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)PrenomLivraisonProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)PrenomLivraisonProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Titre
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)TitreProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)TitreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TitreFacturation
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)TitreFacturationProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)TitreFacturationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TitreLivraison
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)TitreLivraisonProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)TitreLivraisonProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTiersEnum TypeTiers
        {
            get { return base.GetValue<TypeTiersEnum>((IInputPropertyDescriptor<TypeTiersEnum>)TypeTiersProperty); }
            set { base.SetValue<TypeTiersEnum>((IInputPropertyDescriptor<TypeTiersEnum>)TypeTiersProperty, value); }
        }

        public TiersCourrierMailingView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TiersCourrierMailing, TiersCourrierMailingView> TiersCourrierMailingViewInstance = new EntityInstanceProperty<TiersCourrierMailing, TiersCourrierMailingView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> Adresse1Property = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Adresse1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> Adresse2Property = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Adresse2");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> Adresse3Property = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Adresse3");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> Adresse4Property = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Adresse4");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> Adresse5Property = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Adresse5");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> CodeProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> CodePostalProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("CodePostal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> CommuneProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Commune");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> EmailProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Email");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, Guid> IdProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, Guid?> IdTiersParentProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, Guid?>("IdTiersParent");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> NomProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Nom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> NomCommercialProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("NomCommercial");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> NomFacturationProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("NomFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> NomLivraisonProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("NomLivraison");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> PaysProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Pays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> PrenomProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Prenom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> PrenomFacturationProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("PrenomFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> PrenomLivraisonProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("PrenomLivraison");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> TitreProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("Titre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> TitreFacturationProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("TitreFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string> TitreLivraisonProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, string>("TitreLivraison");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<TiersCourrierMailing, TiersCourrierMailingView, TypeTiersEnum>("TypeTiers");
    }
}
