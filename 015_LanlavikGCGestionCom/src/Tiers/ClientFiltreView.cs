using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Query.SelectCriterias;
using Lanlavik.Data.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.GC.GestionCom.Tiers
{
	public class ClientFiltreView : EntityViewBase<ClientFiltre>
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ClientFiltre, ClientFiltreView> ClientFiltreViewInstance = new EntityInstanceProperty<ClientFiltre, ClientFiltreView>();
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, Nullable<bool>> AfficherVisiblesEtInvisiblesProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, Nullable<bool>>("AfficherVisiblesEtInvisibles");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> AfficherVisiblesEtInvisibles
		{
			get
			{
				return GetValue(AfficherVisiblesEtInvisiblesProperty);
			}
			set
			{
				SetValue(AfficherVisiblesEtInvisiblesProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, string> CodePostalProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, string>("CodePostal");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodePostal
		{
			get
			{
				return GetValue(CodePostalProperty);
			}
			set
			{
				SetValue(CodePostalProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, string> CommuneProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, string>("Commune");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commune
		{
			get
			{
				return GetValue(CommuneProperty);
			}
			set
			{
				SetValue(CommuneProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, string> NomProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, string>("Nom");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Nom
		{
			get
			{
				return GetValue(NomProperty);
			}
			set
			{
				SetValue(NomProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, string> NrIdentificationProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, string>("NrIdentification");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrIdentification
		{
			get
			{
				return GetValue(NrIdentificationProperty);
			}
			set
			{
				SetValue(NrIdentificationProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFiltre, ClientFiltreView, Lanlavik.GC.Common.Lookup.ModeFiltreEnum> ModeFiltreNomProperty = new EntityValueProperty<ClientFiltre, ClientFiltreView, Lanlavik.GC.Common.Lookup.ModeFiltreEnum>("ModeFiltreNom");

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.Common.Lookup.ModeFiltreEnum ModeFiltreNom
		{
			get
			{
				return GetValue(ModeFiltreNomProperty);
			}
			set
			{
				SetValue(ModeFiltreNomProperty, value);
			}
		}
	}
}
