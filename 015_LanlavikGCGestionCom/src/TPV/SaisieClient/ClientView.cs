// GC's own view (Lanlavik GC client): the till customer (Tiers.Client) as the till's customer entry (SaisieClientModule,
// ClientUIView) and customer history (HistoriqueClientModule) read and write it, written from those callers.
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieClient
{
    public class ClientView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.Client>
    {
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView> ClientViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView>();

        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, Guid>("Id");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string> CodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string>("Code");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string> NomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string>("Nom");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string> NomCompletProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string>("NomComplet");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string> PaysTxIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, string>("PaysTxId");
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, AdressePostale, AdressePostaleView> AdrFactProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.Client, ClientView, AdressePostale, AdressePostaleView>("AdrFact");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string Nom
        {
            get { return GetValue(NomProperty); }
            set { SetValue(NomProperty, value); }
        }

        public string NomComplet
        {
            get { return GetValue(NomCompletProperty); }
            set { SetValue(NomCompletProperty, value); }
        }

        /// <summary>The customer's country, kept in step with its billing address's country.</summary>
        public string PaysTxId
        {
            get { return GetValue(PaysTxIdProperty); }
            set { SetValue(PaysTxIdProperty, value); }
        }

        /// <summary>The billing address.</summary>
        public AdressePostaleView AdrFact
        {
            get { return GetValue(AdrFactProperty); }
        }
    }
}
