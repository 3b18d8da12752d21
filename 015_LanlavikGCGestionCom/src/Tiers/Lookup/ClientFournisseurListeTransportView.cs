using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	public class ClientFournisseurListeTransportView : EntityViewBase<ClientFournisseurListeTransport>
	{
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView> ClientFournisseurListeTransportViewInstance = new EntityInstanceProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView>();


		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string> ConsignesPreparationProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string>("ConsignesPreparation");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ConsignesPreparation
		{
			get { return GetValue<string>(ConsignesPreparationProperty); }
			set { SetValue<string>(ConsignesPreparationProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, System.Nullable<Guid>> EmballageDefautIdProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, System.Nullable<Guid>>("EmballageDefautId");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<Guid> EmballageDefautId
		{
			get { return GetValue<System.Nullable<Guid>>(EmballageDefautIdProperty); }
			set { SetValue<System.Nullable<Guid>>(EmballageDefautIdProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string> JoursSemaineProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string>("JoursSemaine");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string JoursSemaine
		{
			get { return GetValue<string>(JoursSemaineProperty); }
			set { SetValue<string>(JoursSemaineProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string> JoursSemaineListeProperty = new EntityListPrimitiveProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string>("JoursSemaineListe");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<string> JoursSemaineListe
		{
			get { return GetValue<IList<string>>(JoursSemaineListeProperty); }
			set { SetValue<IList<string>>(JoursSemaineListeProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string> RemarquesLivraisonProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string>("RemarquesLivraison");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string RemarquesLivraison
		{
			get { return GetValue<string>(RemarquesLivraisonProperty); }
			set { SetValue<string>(RemarquesLivraisonProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, System.Nullable<Guid>> TransporteurIdProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, System.Nullable<Guid>>("TransporteurId");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<Guid> TransporteurId
		{
			get { return GetValue<System.Nullable<Guid>>(TransporteurIdProperty); }
			set { SetValue<System.Nullable<Guid>>(TransporteurIdProperty, value); }
		}

		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string> TypeFacturationPortIdProperty = new EntityValueProperty<ClientFournisseurListeTransport, ClientFournisseurListeTransportView, string>("TypeFacturationPortId");
		
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeFacturationPortId
		{
			get { return GetValue<string>(TypeFacturationPortIdProperty); }
			set { SetValue<string>(TypeFacturationPortIdProperty, value); }
		}
	}
}
