using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
	public class ContactTiersGCView : EntityViewBase<ContactTiersGC>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ContactTiersGC, ContactTiersGCView> ContactTiersGCViewInstance = new EntityInstanceProperty<ContactTiersGC, ContactTiersGCView>();
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> AccepteContactsCommProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("AccepteContactsComm");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> AccepteContactsComm
		{
			get
			{
				return GetValue<Nullable<Boolean>>(AccepteContactsCommProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(AccepteContactsCommProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireCommandeProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireCommande");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireCommande
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireCommandeProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireCommandeProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireDevisProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireDevis");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireDevis
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireDevisProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireDevisProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireExpeditionProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireExpedition");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireExpedition
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireExpeditionProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireExpeditionProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireFactureProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireFacture");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireFacture
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireFactureProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireFactureProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireLivraisonProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireLivraison");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireLivraison
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireLivraisonProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireLivraisonProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireRelanceProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireRelance");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireRelance
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireRelanceProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireRelanceProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireReservProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireReserv");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireReserv
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireReservProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireReservProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> EstDestinataireTicketProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("EstDestinataireTicket");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> EstDestinataireTicket
		{
			get
			{
				return GetValue<Nullable<Boolean>>(EstDestinataireTicketProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(EstDestinataireTicketProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Guid> IdProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Guid Id
		{
			get
			{
				return GetValue<Guid>(IdProperty);
			}
			set
			{
				SetValue<Guid>(IdProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, String> IdentifiantMessInstProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, String>("IdentifiantMessInst");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.String IdentifiantMessInst
		{
			get
			{
				return GetValue<String>(IdentifiantMessInstProperty);
			}
			set
			{
				SetValue<String>(IdentifiantMessInstProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> ResponsableFacturationProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("ResponsableFacturation");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> ResponsableFacturation
		{
			get
			{
				return GetValue<Nullable<Boolean>>(ResponsableFacturationProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(ResponsableFacturationProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>> ResponsableLivraisonProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Boolean>>("ResponsableLivraison");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<bool> ResponsableLivraison
		{
			get
			{
				return GetValue<Nullable<Boolean>>(ResponsableLivraisonProperty);
			}
			set
			{
				SetValue<Nullable<Boolean>>(ResponsableLivraisonProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Guid>> TypeMessInstIdProperty = new EntityValueProperty<ContactTiersGC, ContactTiersGCView, Nullable<Guid>>("TypeMessInstId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  System.Nullable<System.Guid> TypeMessInstId
		{
			get
			{
				return GetValue<Nullable<Guid>>(TypeMessInstIdProperty);
			}
			set
			{
				SetValue<Nullable<Guid>>(TypeMessInstIdProperty,value);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ContactTiersGC, ContactTiersGCView, Telephone, TelephoneView> TelephonesProperty = new EntityListProperty<ContactTiersGC, ContactTiersGCView, Telephone, TelephoneView>("Telephones");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones
		{
			get
			{
				return GetValue<ListView<TelephoneView>>(TelephonesProperty);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ContactTiersGC, ContactTiersGCView, Email, EmailView> EmailsProperty = new EntityListProperty<ContactTiersGC, ContactTiersGCView, Email, EmailView>("Emails");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails
		{
			get
			{
				return GetValue<ListView<EmailView>>(EmailsProperty);
			}
		}
		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ContactTiersGC, ContactTiersGCView, ContactTiers, ContactTiersView> ContactTiersCFGIPProperty = new EntityReferenceProperty<ContactTiersGC, ContactTiersGCView, ContactTiers, ContactTiersView>("ContactTiersCFGIP");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public  Lanlavik.CFGIP.General.Tiers.ContactTiersView ContactTiersCFGIP
		{
			get
			{
				return GetValue<ContactTiersView>(ContactTiersCFGIPProperty);
			}
		}
		
		
		
		[DependOnAttribute("ContactTiersCFGIP.Contact.Description.NomUsage")]
		[DependOnAttribute("ContactTiersCFGIP.Contact.Prenom")]
		[DependOnAttribute("ContactTiersCFGIP.FonctionInterlocuteurId")]
		public string PrenomNomFonction
		{
			get
			{
				if (ContactTiersCFGIP != null && ContactTiersCFGIP.Contact != null)
				{
					string prenom = !StringHelper.IsNullOrEmpty(ContactTiersCFGIP.Contact.Prenom) ? ContactTiersCFGIP.Contact.Prenom + " " : string.Empty;

					if (ContactTiersCFGIP != null && !GuidHelper.IsNullOrEmpty(ContactTiersCFGIP.FonctionInterlocuteurId))
					{
                        Guid fonctionInterlocuteurID = (Guid)ContactTiersCFGIP.FonctionInterlocuteurId;
                        FonctionInterlocuteur fonctionInterlocuteur;
                        BusinessResult businessResult;
                        fonctionInterlocuteur = ServiceProviderHelper<IFonctionInterlocuteurService>.Instance.ChargerCodeLibelleParId(fonctionInterlocuteurID, out businessResult);

						if (CheckBusinessResult(businessResult) && fonctionInterlocuteur != null)
						{
							return prenom + ContactTiersCFGIP.Contact.Description.NomUsage + " (" + fonctionInterlocuteur.Libelle + ")";
						}
					}
					return prenom + ContactTiersCFGIP.Contact.Description.NomUsage;
				}
				return string.Empty;
            }
        }
	}
}
