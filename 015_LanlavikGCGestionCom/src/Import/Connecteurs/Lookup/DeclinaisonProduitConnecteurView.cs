using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionGlobale.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
	public class DeclinaisonProduitConnecteurView : EntityViewBase<DeclinaisonProduitConnecteur>
	{
		public DeclinaisonProduitConnecteurView()
		{		
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get { return GetValue<string>(CodeProperty); }
			set { SetValue<string>(CodeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeProduit
		{
			get { return GetValue<string>(CodeProduitProperty); }
			set { SetValue<string>(CodeProduitProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ConnecteurId
		{
			get { return GetValue<Guid>(ConnecteurIdProperty); }
			set { SetValue<Guid>(ConnecteurIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get { return GetValue<string>(LibelleProperty); }
			set { SetValue<string>(LibelleProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView> DeclinaisonProduitConnecteurViewInstance = new EntityInstanceProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string> CodeProperty = new EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string>("Code");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string> CodeProduitProperty = new EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string>("CodeProduit");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, Guid>("ConnecteurId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string> LibelleProperty = new EntityValueProperty<DeclinaisonProduitConnecteur, DeclinaisonProduitConnecteurView, string>("Libelle");
	}
}
