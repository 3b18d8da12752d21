using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.GRC.Views // Generation Namespace = 'Views'
{
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ClientFournisseurListeZonesLibresView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView> ClientFournisseurListeZonesLibresViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Guid> TiersIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Guid>("TiersId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TiersId  {
			get { return GetValue<System.Guid>(TiersIdProperty); }
			set { SetValue(TiersIdProperty, value); }
		}
		#region ZL
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha1Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha1");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha1  {
			get { return GetValue<string>(ZlAlpha1Property); }
			set { SetValue(ZlAlpha1Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha2Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha2");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha2  {
			get { return GetValue<string>(ZlAlpha2Property); }
			set { SetValue(ZlAlpha2Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha3Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha3");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha3  {
			get { return GetValue<string>(ZlAlpha3Property); }
			set { SetValue(ZlAlpha3Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha4Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha4");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha4  {
			get { return GetValue<string>(ZlAlpha4Property); }
			set { SetValue(ZlAlpha4Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha5Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha5");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha5  {
			get { return GetValue<string>(ZlAlpha5Property); }
			set { SetValue(ZlAlpha5Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlAlpha6Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlAlpha6");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlAlpha6  {
			get { return GetValue<string>(ZlAlpha6Property); }
			set { SetValue(ZlAlpha6Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<System.DateTime>> ZlDate1Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<System.DateTime>>("ZlDate1");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> ZlDate1  {
			get { return GetValue<System.Nullable<System.DateTime>>(ZlDate1Property); }
			set { SetValue(ZlDate1Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<System.DateTime>> ZlDate2Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<System.DateTime>>("ZlDate2");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> ZlDate2  {
			get { return GetValue<System.Nullable<System.DateTime>>(ZlDate2Property); }
			set { SetValue(ZlDate2Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe1Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe1");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe1  {
			get { return GetValue<string>(ZlListe1Property); }
			set { SetValue(ZlListe1Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe2Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe2");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe2  {
			get { return GetValue<string>(ZlListe2Property); }
			set { SetValue(ZlListe2Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe3Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe3");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe3  {
			get { return GetValue<string>(ZlListe3Property); }
			set { SetValue(ZlListe3Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe4Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe4");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe4  {
			get { return GetValue<string>(ZlListe4Property); }
			set { SetValue(ZlListe4Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe5Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe5");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe5  {
			get { return GetValue<string>(ZlListe5Property); }
			set { SetValue(ZlListe5Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string> ZlListe6Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, string>("ZlListe6");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ZlListe6  {
			get { return GetValue<string>(ZlListe6Property); }
			set { SetValue(ZlListe6Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>> ZlNum1Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>>("ZlNum1");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> ZlNum1  {
			get { return GetValue<System.Nullable<double>>(ZlNum1Property); }
			set { SetValue(ZlNum1Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>> ZlNum2Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>>("ZlNum2");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> ZlNum2  {
			get { return GetValue<System.Nullable<double>>(ZlNum2Property); }
			set { SetValue(ZlNum2Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>> ZlNum3Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>>("ZlNum3");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> ZlNum3  {
			get { return GetValue<System.Nullable<double>>(ZlNum3Property); }
			set { SetValue(ZlNum3Property, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>> ZlNum4Property = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView, System.Nullable<double>>("ZlNum4");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> ZlNum4  {
			get { return GetValue<System.Nullable<double>>(ZlNum4Property); }
			set { SetValue(ZlNum4Property, value); }
		}
	#endregion
	}
}
