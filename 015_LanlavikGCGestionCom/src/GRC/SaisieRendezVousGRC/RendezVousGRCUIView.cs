using System;
using System.CodeDom.Compiler;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DataModel;
using Lanlavik.GC.Common.DataModel.Views;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Views;
using Lanlavik.Windows.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC.SaisieRendezVousGRC
{
    /// <summary>
    /// Présentation d'un rendez-vous.
    /// </summary>
    public class RendezVousGRCUIView : EntityViewBase<RendezVousGRCUI>
    {
        /// <summary>
        /// Propriété
        /// </summary>
        public static readonly ViewValueProperty<RendezVousGRCUIView, string> AdresseCourteProperty= new ViewValueProperty<RendezVousGRCUIView, string>(nameof(AdresseCourte));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RendezVousGRCUI, RendezVousGRCUIView> RendezVousGRCUIViewInstance = new EntityInstanceProperty<RendezVousGRCUI, RendezVousGRCUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan> HeureDebutProperty = new EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan>(nameof(HeureDebut));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan> HeureFinProperty = new EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan>(nameof(HeureFin));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, DateTime?> DateDebutProperty = new EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, DateTime?>(nameof(DateDebut));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, DateTime?> DateFinProperty = new EntityValueProperty<RendezVousGRCUI, RendezVousGRCUIView, DateTime?>(nameof(DateFin));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RendezVousGRCUI, RendezVousGRCUIView, RendezVousGRC, RendezVousGRCView> RendezVousProperty = new EntityReferenceProperty<RendezVousGRCUI, RendezVousGRCUIView, RendezVousGRC, RendezVousGRCView>(nameof(RendezVous));

		static RendezVousGRCUIView()
		{
			RendezVousGRCUIViewInstance.Validating += RendezVousGRCUIViewInstance_Validating;
			HeureFinProperty.Changed += HeureFinProperty_Changed;
			HeureDebutProperty.Changed += HeureDebutProperty_Changed;
			DateDebutProperty.Changed += DateDebutProperty_Changed;
			DateFinProperty.Changed += DateFinProperty_Changed;
		}
		private static void RendezVousGRCUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RendezVousGRCUI, RendezVousGRCUIView> e)
		{
			BusinessResult businessResult = new BusinessResult();
			if (e.EntityView.RendezVous.ListeCollaborateurId.IsNullOrEmpty())
			{
				businessResult.AddError(() => e.EntityView.RendezVous.ListeCollaborateurId, BusinessErrorKindsGestionCom.GestionRelationClient.CollaborateurObligatoire, BusinessErrorResGestionCom.GestionRelationClient.CollaborateurObligatoire);
                e.Handled = true;
			}
			if (e.EntityView.DateDebut > e.EntityView.DateFin)
			{
				businessResult.AddError(() => e.EntityView.DateDebut, BusinessErrorKindsCommon.ErreursCommunes.DtDebutSupDtFin, BusinessErrorResCommon.ErreursCommunes.DtDebutSupDtFin);
                e.Handled = true;
			}
            if (e.EntityView.DateDebut == e.EntityView.DateFin)
            {
                if(e.EntityView.HeureFin < e.EntityView.HeureDebut)
                {
                    businessResult.AddError(() => e.EntityView.HeureDebut, BusinessErrorKindsGestionCom.GestionRelationClient.HeureIncorrecte, BusinessErrorResGestionCom.GestionRelationClient.HeureIncorrecte);
                    e.Handled = true;
                }
            }
			e.EntityView.CheckBusinessResult(businessResult);
		}
		public RendezVousGRCUIView() : base()
		{
			CoordonneesViewRules.EtablirTailleChamps();
            EvenementGRCView<RendezVousGRC>.ListeTiersIdProperty.CurrentItemChange += ListeTiersIdProperty_CurrentItemChange;
		}

        private void ListeTiersIdProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<PrimitiveView<Guid>> e)
        {
            if(e.NewCurrentItem != null)
            {
                BusinessResult businessResult = new BusinessResult();
                if (RendezVous.TypeTiers == TypeTiersEnum.Client)
                {
                    ChargerClient(e.NewCurrentItem.Entity.Value, businessResult);
                }
                else if (RendezVous.TypeTiers == TypeTiersEnum.Fournisseur)
                {
                    ChargerFournisseur(e.NewCurrentItem.Entity.Value, businessResult);
                }
                CheckBusinessResult(businessResult);
            }
        }

		private static void DateFinProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RendezVousGRCUI, RendezVousGRCUIView, DateTime?> e)
		{
				if (!e.EntityView.RendezVous.IsEditing)
				{
					e.EntityView.RendezVous.BeginEdit();
				}

				e.EntityView.RendezVous.DtFin = new DateTime(e.CurrentValue.Value.Year, e.CurrentValue.Value.Month, e.CurrentValue.Value.Day) + e.EntityView.HeureFin;
		}

		private static void DateDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RendezVousGRCUI, RendezVousGRCUIView, DateTime?> e)
		{
				if (!e.EntityView.RendezVous.IsEditing)
				{
					e.EntityView.RendezVous.BeginEdit();
				}

				e.EntityView.RendezVous.DtDebut = new DateTime(e.CurrentValue.Value.Year, e.CurrentValue.Value.Month, e.CurrentValue.Value.Day) + e.EntityView.HeureDebut;

				if (e.PropertyChangeTrigger == PropertyChangeTrigger.Input)
				{
					e.EntityView.DateFin = e.CurrentValue;
				}
		}

        private void ChargerFournisseur(Guid? idFournisseur, BusinessResult br)
        {
            var fournisseurBr = Module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).DonnerElement(idFournisseur.Value);
            br.Merge(fournisseurBr);
            if (CheckBusinessResult(br))
            {
                if (fournisseurBr.Value != null)
                {
                    var telBr = ServiceProviderHelper<ICoordonneesService>.Instance.ChargerTelephonesParTiersId(idFournisseur.Value);
                    br.Merge(telBr);

                    RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.IdProperty, Guid.NewGuid());
                    if (CheckBusinessResult(br) && telBr.Value != null && telBr.Value.Count > 0)
                    {
                        if (telBr.Value.Exists(x => x.DefautFixe))
                        {
                            RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.TelephoneFixeProperty, telBr.Value.Find(x => x.DefautFixe).Numero);
                        }
                        if (telBr.Value.Exists(x => x.DefautMobile))
                        {
                            RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.TelephonePortableProperty, telBr.Value.Find(x => x.DefautMobile).Numero);
                        }
                    }

                    var mailBr = ServiceProviderHelper<ICoordonneesService>.Instance.ChargerEmailsParTiersId(idFournisseur.Value);
                    br.Merge(mailBr);
                    if (CheckBusinessResult(br) && mailBr.Value != null && mailBr.Value.Count > 0)
                    {
                        if (mailBr.Value.Exists(x => x.Defaut))
                        {
                            RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.EmailProperty, mailBr.Value.Find(x => x.Defaut).Adresse);
                        }
                    }

                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.IdProperty, Guid.NewGuid());
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.LibelleAdresseProperty, fournisseurBr.Value.AdresseLibelle);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.ComplementProperty, fournisseurBr.Value.AdresseComplement);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.CodePostalProperty, fournisseurBr.Value.CodePostal);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.CommuneProperty, fournisseurBr.Value.Ville);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.PaysProperty, fournisseurBr.Value.PaysCodeIsoId);
                    AdresseCourte = GRCRules.CreerAdresseCourte(fournisseurBr.Value.Prenom, fournisseurBr.Value.Nom, fournisseurBr.Value.CodePostal, fournisseurBr.Value.Ville);
                }
                else
                {
                    RendezVous.DroitModificationCliFour = Rights.RightType.ReadOnly;
                    RendezVous.ListeTiersId.Clear();
                    AdresseCourte = string.Empty;
                }
            }
        }

		private void ChargerClient(Guid? idClient, BusinessResult br)
		{
			var clientBr = Module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(idClient.Value);
			br.Merge(clientBr);
			if (CheckBusinessResult(br))
			{
				if (clientBr.Value != null)
				{
                    RendezVous.CoordonneesRDV.CancelEdit();
                    RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.IdProperty, Guid.NewGuid());
                    RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.TelephoneFixeProperty, clientBr.Value.AdrFact.Telephone1);
                    RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.TelephonePortableProperty, clientBr.Value.AdrFact.Telephone2);
                    RendezVous.CoordonneesRDV.SetValueWithoutEdit(CoordonneesView.EmailProperty, clientBr.Value.AdrFact.EMail);
                    AdresseCourte = GRCRules.CreerAdresseCourte(clientBr.Value.NomComplet, clientBr.Value.AdrFact.CodePostal, clientBr.Value.AdrFact.Ville);

                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.IdProperty, Guid.NewGuid());
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.LibelleAdresseProperty, clientBr.Value.AdrFact.Libelle);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.CodePostalProperty, clientBr.Value.AdrFact.CodePostal);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.CommuneProperty, clientBr.Value.AdrFact.Ville);
                    RendezVous.AdresseRDV.SetValueWithoutEdit(AdresseView.PaysProperty, clientBr.Value.AdrFact.Pays);
                }
                else
                {
                    RendezVous.DroitModificationCliFour = Rights.RightType.ReadOnly;
                    RendezVous.ListeTiersId.Clear();
                    AdresseCourte = string.Empty;
                }
			}
		}

		/// <summary>
		/// Adresse courte
		/// </summary>
		public string AdresseCourte
		{
			get { return GetValue<string>(AdresseCourteProperty); }
			set { SetValue<string>(AdresseCourteProperty, value); }
		}

		private static void HeureDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan> e)
		{
				if (!e.EntityView.RendezVous.IsEditing)
				{
					e.EntityView.RendezVous.BeginEdit();
				}

				e.EntityView.RendezVous.DtDebut = new DateTime(e.EntityView.DateDebut.Value.Year, e.EntityView.DateDebut.Value.Month, e.EntityView.DateDebut.Value.Day) + (e.CurrentValue);

				if (e.PropertyChangeTrigger == PropertyChangeTrigger.Input)
				{
					var nouvelleHeureFin = e.CurrentValue + (e.EntityView.HeureFin - e.OldValue);
					int plusJour = 0;
					if (nouvelleHeureFin >= new TimeSpan(24, 00, 00))
					{
						nouvelleHeureFin = nouvelleHeureFin - new TimeSpan(24, 00, 00);
						plusJour = +1;
					}
					else if (nouvelleHeureFin < new TimeSpan(00, 00, 00))
					{
						nouvelleHeureFin = nouvelleHeureFin + new TimeSpan(24, 00, 00);
						plusJour = -1;
					}
					e.EntityView.HeureFin = nouvelleHeureFin;
					e.EntityView.DateFin = e.EntityView.DateFin.Value.AddDays(plusJour);
				}
		}

		private static void HeureFinProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RendezVousGRCUI, RendezVousGRCUIView, TimeSpan> e)
		{
				if (!e.EntityView.RendezVous.IsEditing)
				{
					e.EntityView.RendezVous.BeginEdit();
				}

				e.EntityView.RendezVous.DtFin = new DateTime(e.EntityView.DateFin.Value.Year, e.EntityView.DateFin.Value.Month, e.EntityView.DateFin.Value.Day) + (e.CurrentValue);

				if (e.EntityView.RendezVous.DtFin < e.EntityView.RendezVous.DtDebut && e.PropertyChangeTrigger == PropertyChangeTrigger.Input)
				{
					var nouvelleHeureDebut = e.CurrentValue - new TimeSpan(1, 0, 0);
					int plusJour = 0;
					if (nouvelleHeureDebut < new TimeSpan(00, 00, 00))
					{
						nouvelleHeureDebut += new TimeSpan(24, 00, 00);
						plusJour = -1;
					}
					e.EntityView.HeureDebut = nouvelleHeureDebut;
					e.EntityView.DateDebut = e.EntityView.DateDebut.Value.AddDays(plusJour);
				}
		}

		/// <summary>
		/// Adresse du RDV
		/// </summary>
		[DependOn("RendezVous.AdresseRDV.LibelleAdresse")]
		[DependOn("RendezVous.AdresseRDV.CodePostal")]
		[DependOn("RendezVous.AdresseRDV.Commune")]
		[DependOn("RendezVous.AdresseRDV.Pays")]
		public string AdresseDuRDV
		{
			get
			{
				string retour = string.Empty;
				if (!string.IsNullOrWhiteSpace(RendezVous.AdresseRDV.LibelleAdresse) || !string.IsNullOrWhiteSpace(RendezVous.AdresseRDV.Commune) || !string.IsNullOrWhiteSpace(RendezVous.AdresseRDV.CodePostal) || !string.IsNullOrWhiteSpace(RendezVous.AdresseRDV.Pays))
				{
					var pays = Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(RendezVous.AdresseRDV.Pays).Value;
					retour = (string.IsNullOrEmpty(RendezVous.AdresseRDV.LibelleAdresse) ? string.Empty : RendezVous.AdresseRDV.LibelleAdresse + "\r") +
						(string.IsNullOrEmpty(RendezVous.AdresseRDV.Complement) ? string.Empty : RendezVous.AdresseRDV.Complement + "\r") +
						RendezVous.AdresseRDV.CodePostal + " " + RendezVous.AdresseRDV.Commune + " " + (pays != null ? pays.Libelle : string.Empty);
				}
				return retour;
			}
		}

		/// <summary>
		/// Résumé du RDV
		/// </summary>
		[DependOn("RendezVous.DtDebut")]
		[DependOn("RendezVous.DtFin")]
		[DependOn("AdresseCourte")]
		public string ResumeRDV
		{
			get
			{
				return UIRules.GRCUIRules.ResumeRDV(RendezVous.DtDebut.Value, RendezVous.DtFin.Value, AdresseCourte);
			}
		}
		/// <summary>
		/// default intitule
		/// </summary>
		[DependOn("RendezVous.TypeTiers")]
		public string CliFourEtDate
		{
			get { return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.CliFourEtDate", RendezVous.IntituleCliFour); }
		}

		[DependOn("RendezVous.TypeTiers")]
		public string IntituleSaisie
		{
			get { return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.IntituleSaisie", RendezVous.IntituleCliFour); }
		}

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TimeSpan HeureDebut
        {
            get { return GetValue<TimeSpan>(HeureDebutProperty); }
            set { SetValue<TimeSpan>(HeureDebutProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TimeSpan HeureFin
        {
            get { return GetValue<TimeSpan>(HeureFinProperty); }
            set { SetValue<TimeSpan>(HeureFinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateDebut
        {
            get { return GetValue<DateTime?>(DateDebutProperty); }
            set { SetValue<DateTime?>(DateDebutProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateFin
        {
            get { return GetValue<DateTime?>(DateFinProperty); }
            set { SetValue<DateTime?>(DateFinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RendezVousGRCView RendezVous
        {
            get { return GetValue<RendezVousGRCView>(RendezVousProperty); }
        }
    }
}
