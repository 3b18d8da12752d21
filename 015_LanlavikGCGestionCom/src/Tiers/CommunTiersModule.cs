/*
 * Shared logic behind the tiers entry screens, working entirely through an owner object that
 * supplies the current tiers, its telephone and email lists, the coordinates view and the comment
 * context. Numbers and addresses typed directly into the coordinates fields are mirrored into the
 * telephone and email view lists, and the modal dialogs that edit those lists write the default
 * values back into the coordinates. Comments are loaded and saved by serializing a Commentaires
 * object into a memory stream that is passed to a streaming service together with the table,
 * schema and key taken from the owner's context. Role commands (client, depot, supplier and
 * others) ask for confirmation, call the roles service, offer to open the matching entry form and
 * then refresh caches and views. Static visibility properties show or hide each role button
 * according to options of the current application and dossier contexts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Messaging;
using Lanlavik.Windows.Host;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Mail; 
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
	using Message = Lanlavik.Data.Messaging.Message;
	public partial class CommunTiersModule : UICustomModule<CommunTiersUI>
	{
		/// <summary>
		/// Owner that supplies every list, view and piece of tiers data this module reads or
		/// changes; it is set once by the constructor and never reassigned in this class.
		/// </summary>
		private ICommunTiersModule _moduleOwner;
		/// <summary>
		/// Backing flag for CommentaireModifie; this class only stores it and never reads or sets
		/// it itself.
		/// </summary>
		private bool _commentaireModifie;

		public ICommunTiersModule ModuleOwner
		{
			get { return _moduleOwner; }
		}

		public bool CommentaireModifie
		{
			get { return _commentaireModifie; }
			set { _commentaireModifie = value; }
		}

		/// <summary>
		/// DependencyProperty OuvrirSaisieNumerosCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> OuvrirSaisieNumerosCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("OuvrirSaisieNumerosCommand",
				OuvrirSaisieNumerosCommandProperty_Execute);

		/// <summary>
		/// Propriété OuvrirSaisieNumerosCommand
		/// </summary>
		public ViewCommand OuvrirSaisieNumerosCommand
		{
			get { return GetValue(OuvrirSaisieNumerosCommandProperty); }
		}

		/// <summary>
		/// Execution de OuvrirSaisieNumerosCommand
		/// </summary>
		private static void OuvrirSaisieNumerosCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
            // TRAGC-9332 : l'ouverture de la saisie ne se fait que s'il existe déjà 
            // n'existe pas forcément sur un site autre que le central
            if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                // Off a central site the dialog opens only when the tiers already has at least one
                // telephone; on a central site it opens even when the list is empty.
                if (e.EntityView._moduleOwner.ObtenirTelephones().Count > 0)
                {
                    e.EntityView.OuvrirSaisieNumeros();
                }
            }
            else
            {
                e.EntityView.OuvrirSaisieNumeros();
            }
		}

		/// <summary>
		/// Edits the whole telephone list in a modal dialog that works on UI copies, so cancelling
		/// leaves the views untouched; on OK the view list is rebuilt and the default fixed, mobile
		/// and fax numbers are copied back into the coordinates.
		/// </summary>
		private void OuvrirSaisieNumeros()
		{
			var telephonesList = _moduleOwner.ObtenirTelephones();
			ListView<TelephoneView> _telephonesView = _moduleOwner.ObtenirTelephoneViews();
			var coordonneesView = _moduleOwner.ObtenirCoordonneesView();
			// Commits the value of the focused control first, so a number still being typed in a
			// coordinates field is applied before the list is copied for the dialog.
			BindingHelper.UpdateSourceFromFocusedElement();
			var telephoneUIList = TelephoneUITransformation.ListeTelephoneVersListeTelephoneUI(telephonesList);
			if (UIFormProxy<SaisieNumerosContactFormProxy>.Instance.ShowDialog(telephoneUIList) == DialogResult.OK)
			{
				// Replaces rather than merges: the view list is emptied and refilled from the
				// dialog's edited copies.
				_telephonesView.Clear();
				_telephonesView.AddRangeEntity(TelephoneUITransformation.ListeTelephoneUIVersListeTelephone(telephoneUIList));
				// The coordinates view is put in edit mode only when it is not already editing,
				// before its phone fields are assigned.
				if (!coordonneesView.IsEditing)
				{
					coordonneesView.BeginEdit();
				}
				// Each field takes the number of the first telephone flagged default for that
				// kind, or null when none is flagged; for example, a single phone flagged both
				// DefautFixe and DefautFax fills TelephoneFixe and TelephoneFax with the same
				// number.
				coordonneesView.TelephoneFax = _telephonesView.Where(telephone => telephone.DefautFax == true).Select(telephone => telephone.Numero).FirstOrDefault();
				coordonneesView.TelephoneFixe = _telephonesView.Where(telephone => telephone.DefautFixe == true).Select(telephone => telephone.Numero).FirstOrDefault();
				coordonneesView.TelephonePortable = _telephonesView.Where(telephone => telephone.DefautMobile == true).Select(telephone => telephone.Numero).FirstOrDefault();
			}
		}

		public CommunTiersModule(ICommunTiersModule tiersModule)
		{
			_moduleOwner = tiersModule;
		}

        /// <summary>
        /// Sends a request naming the comment field with an empty value plus the tiers key, reads
        /// the response stream back into comment values and returns the value for that field. Value
        /// stays unset when the service reports an error, returns no values, or returns an empty
        /// string.
        /// </summary>
        internal BusinessResult<string> ChargerCommentaire(Guid tiersId)
        {
            var resultat = new BusinessResult<string>();
            using (var stream = new MemoryStream())
            {
                var commentaires = new Commentaires();
                var commentaireContexte = _moduleOwner.InitialiserCommentaireContexte();
                // The empty value only names the field to fetch; the reply is then looked up under
                // the same field name.
                commentaires.ValeursCommentaires.Add(commentaireContexte.NomChampCommentaire, "");
                var streamParameters = CreerCommentaireStreamParameter(commentaires, stream, commentaireContexte, tiersId);
                using (var reponseStream = Lanlavik.ServiceModel.ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(streamParameters))
                {
                    var commentairesUIReponse = CommentairesStreamingHelper.LireReponse(reponseStream.Stream);
                    // Business errors carried by the response are merged and reported before any
                    // returned value is used.
                    resultat.Merge(reponseStream.Br);
                    if (CheckBusinessResult(resultat) && commentairesUIReponse.ValeursCommentaires.Count > 0)
                    {
                        var commentaire = commentairesUIReponse.ValeursCommentaires[commentaireContexte.NomChampCommentaire];
                        if (!String.IsNullOrEmpty(commentaire))
                        {
                            resultat.Value = commentaire;
                        }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Serializes the comments with DataContractSerializer into the caller's stream and rewinds
        /// it to position zero so the service reads from the start. The caller owns and disposes
        /// the stream, so it has to stay open until the service call has returned.
        /// </summary>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid tiersId)
        {
            var serializer = new DataContractSerializer(typeof(Commentaires));
            serializer.WriteObject(stream, commentaires);
            stream.Position = 0;

            // The key dictionary maps the context's key column name to the tiers id; table and
            // schema also come from the context returned by the owner.
            var streamParameters = new CommentaireStreamParameters
                {
                    InStream = stream,
                    IdentifiantsDescriptions = new Dictionary<string, object>
                        {
                            { contexte.NomChampCle, tiersId }
                        },
                    NomTable = contexte.NomTable,
                    SchemaBdd = contexte.SchemaBDD
                };
            return streamParameters;
        }

        /// <summary>
        /// Builds the same parameters as the load but carries the actual comment text; errors from
        /// the service are merged, reported through CheckBusinessResult and returned to the caller.
        /// </summary>
        internal BusinessResult SauverCommentaire(String commentaireTiers, Guid tiersId)
        {
            var resultat = new BusinessResult();

            using (var stream = new MemoryStream())
            {
                var commentaires = new Commentaires();
                var commentaireContexte = _moduleOwner.InitialiserCommentaireContexte();
                commentaires.ValeursCommentaires.Add(commentaireContexte.NomChampCommentaire, commentaireTiers);
                var streamParameters = CreerCommentaireStreamParameter(commentaires, stream, commentaireContexte, tiersId);
                var responseBase = Lanlavik.ServiceModel.ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(streamParameters);
                resultat.Merge(responseBase.Br);
                CheckBusinessResult(resultat);
            }
            return resultat;
        }

		/// <summary>
		/// Validation step run on the proposed address: BusinessHelper.CheckEmail fills a result
		/// that is reported on the coordinates view.
		/// </summary>
		internal static void ControlerEmail(UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, String> e)
		{
			BusinessResult businessResult;
			BusinessHelper.CheckEmail(e.ProposedValue, out businessResult);
			e.EntityView.CheckBusinessResult(businessResult);
		}
		/// <summary>
		/// Mirrors the address typed in the coordinates into the email list. Changes whose trigger
		/// is DIRECT are skipped, as is the whole step when the owner returns no email views.
		/// </summary>
		internal void EmailChanged(UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, String> e)
		{
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.DIRECT)
				return;
			ListView<EmailView> emailViews = _moduleOwner.ObtenirEmailsViews();
			if (emailViews == null)
				return;
			EmailView emailParDefaut = emailViews.FirstOrDefault(email => email.Defaut == true);
			// Clearing a field that was already blank does nothing; otherwise the default email is
			// removed from the views and Email is reset to null.
			if (String.IsNullOrWhiteSpace(e.CurrentValue))
			{
				if (String.IsNullOrWhiteSpace(e.OldValue))
					return;
				emailViews.Remove(emailParDefaut);
				e.EntityView.Email = null;
			}
			else
			{
				if (emailParDefaut != null)
				{
					// An existing default entry keeps its id and only its address changes.
					emailParDefaut.SetValueWithoutEdit(EmailView.AdresseProperty, e.CurrentValue);
				}
				else
				{
					// With no default entry yet, a new email with a fresh id is created and
					// flagged as the default.
					Email email = new Email()
					{
						Id = Guid.NewGuid(),
						Adresse = e.CurrentValue,
						Defaut = true
					};
					// Added to the entity list from ObtenirEmails, the same list whose count gates
					// the email dialog off a central site.
					_moduleOwner.ObtenirEmails().Add(email);
				}
			}
		}

		/// <summary>
		/// Phone counterpart of EmailChanged, where typeTelephone selects which default flag is
		/// concerned. A cleared field unflags or removes the default phone of that kind; a filled
		/// one updates that phone's number or adds a new phone of that kind.
		/// </summary>
		internal void TelephoneChanged(TypeTelephoneEnum typeTelephone, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, String> e)
		{
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.DIRECT)
				return;
			var telephoneViews = _moduleOwner.ObtenirTelephoneViews();
			String nouveauNumero = e.CurrentValue;
			TelephoneView telephoneParDefaut = ObtenirTelephoneParDefautDeLaListe(typeTelephone, telephoneViews);
			if (String.IsNullOrWhiteSpace(nouveauNumero))
			{
				if (String.IsNullOrWhiteSpace(e.OldValue))
				{
					return;
				}
				// For example, clearing the fixed field when the default fixed phone is also the
				// default fax only drops its DefautFixe flag and keeps it as fax; a phone with no
				// other default flag is removed from the list.
				switch (typeTelephone)
				{
					case TypeTelephoneEnum.Fixe:
						if (telephoneParDefaut != null)
							SupprimerTelephoneFixeDeLaListe(telephoneParDefaut, telephoneViews);
						e.EntityView.TelephoneFixe = null;
						break;
					case TypeTelephoneEnum.Mobile:
						if (telephoneParDefaut != null)
							SupprimerTelephoneMobileDeLaListe(telephoneParDefaut, telephoneViews);
						e.EntityView.TelephonePortable = null;
						break;
					case TypeTelephoneEnum.Fax:
						if (telephoneParDefaut != null)
							SupprimerTelephoneFaxDeLaListe(telephoneParDefaut, telephoneViews);
						e.EntityView.TelephoneFax = null;
						break;
				}
				return;
			}

			// Updating a phone that is default for several kinds also refreshes every coordinates
			// field it is default for.
			if (telephoneParDefaut != null)
			{
				MettreAJourNumero(nouveauNumero, telephoneParDefaut, e.EntityView);
			}
			else
			{
				// When the telephone types cannot be loaded, no phone is added and the error is
				// reported.
				var telephones = _moduleOwner.ObtenirTelephones();
				var result = ObtenirNouveauTelephone(nouveauNumero, typeTelephone);

				if (CheckBusinessResult(result))
				{
					telephones.Add(result.Value);
				}
			}
		}

		/// <summary>
		/// Returns the first phone flagged default for the requested kind, or null when none is
		/// flagged; an enum value outside the three cases also yields null.
		/// </summary>
		private static TelephoneView ObtenirTelephoneParDefautDeLaListe(TypeTelephoneEnum typeTelephone, ListView<TelephoneView> telephoneViews)
		{
			TelephoneView telephoneParDefaut = null;
			switch (typeTelephone)
			{
				case TypeTelephoneEnum.Fixe:
					telephoneParDefaut = telephoneViews.FirstOrDefault(t => t.DefautFixe == true);
					break;
				case TypeTelephoneEnum.Mobile:
					telephoneParDefaut = telephoneViews.FirstOrDefault(t => t.DefautMobile == true);
					break;
				case TypeTelephoneEnum.Fax:
					telephoneParDefaut = telephoneViews.FirstOrDefault(t => t.DefautFax == true);
					break;
			}
			return telephoneParDefaut;
		}

		/// <summary>
		/// The three removal helpers follow one rule: a phone is removed only when it is not
		/// default for any other kind, otherwise just the flag for this kind is cleared.
		/// </summary>
		private static void SupprimerTelephoneFixeDeLaListe(TelephoneView telephone, ListView<TelephoneView> telephoneViews)
		{
			if (telephone.DefautMobile == true || telephone.DefautFax == true)
			{
				telephone.SetValueWithoutEdit(TelephoneView.DefautFixeProperty, false);
			}
			else
			{
				telephoneViews.Remove(telephone);
			}
		}

		private static void SupprimerTelephoneMobileDeLaListe(TelephoneView telephone, ListView<TelephoneView> telephoneViews)
		{
			if (telephone.DefautFixe == true || telephone.DefautFax == true)
			{
				telephone.SetValueWithoutEdit(TelephoneView.DefautMobileProperty, false);
			}
			else
			{
				telephoneViews.Remove(telephone);
			}
		}

		private static void SupprimerTelephoneFaxDeLaListe(TelephoneView telephone, ListView<TelephoneView> telephoneViews)
		{
			if (telephone.DefautFixe == true || telephone.DefautMobile == true)
			{
				telephone.SetValueWithoutEdit(TelephoneView.DefautFaxProperty, false);
			}
			else
			{
				telephoneViews.Remove(telephone);
			}
		}

		/// <summary>
		/// Sets the number, then copies it into every coordinates field for which this phone is
		/// default; a phone default for both mobile and fax updates TelephonePortable and
		/// TelephoneFax.
		/// </summary>
		private static void MettreAJourNumero(String nouveauNumero, TelephoneView telephoneDansLaListe, CoordonneesView coordonneesView)
		{
			telephoneDansLaListe.SetValueWithoutEdit(TelephoneView.NumeroProperty, nouveauNumero);
			if (telephoneDansLaListe.DefautFixe == true)
			{
				MettreEnEdition(coordonneesView);
				coordonneesView.TelephoneFixe = nouveauNumero;
			}
			if (telephoneDansLaListe.DefautMobile == true)
			{
				MettreEnEdition(coordonneesView);
				coordonneesView.TelephonePortable = nouveauNumero;
			}
			if (telephoneDansLaListe.DefautFax == true)
			{
				MettreEnEdition(coordonneesView);
				coordonneesView.TelephoneFax = nouveauNumero;
			}
		}

		/// <summary>
		/// BeginEdit is called only when the view is not already editing, so repeated calls within
		/// one update start a single edit.
		/// </summary>
		private static void MettreEnEdition(CoordonneesView coordonneesView)
		{
			if (!coordonneesView.IsEditing)
			{
				coordonneesView.BeginEdit();
			}
		}

		/// <summary>
		/// Creates a phone with a fresh id and the default flag for the requested kind. The
		/// telephone type list is loaded first; on failure the result holds the error and no Value.
		/// </summary>
		private BusinessResult<Telephone> ObtenirNouveauTelephone(String numero, TypeTelephoneEnum typeTelephone)
		{
			var result = new BusinessResult<Telephone>();
			Telephone telephone = new Telephone
			{
				Id = Guid.NewGuid(),
				Numero = numero
			};
			// The type list is requested each time a new phone is created.
			var brTypeTelephone = this.InstanceFor<TypeTelephoneUIService>().DonnerListe();
			result.Merge(brTypeTelephone);
			if (!result.IsSuccess)
			{
				return result;
			}
			switch (typeTelephone)
			{
				case TypeTelephoneEnum.Fixe:
					telephone.DefautFixe = true;
					// When CoordonneesRules finds no matching type, TypeTelephoneId is left unset
					// and only the default flag marks the phone's kind.
					TypeTelephone typeTelephoneFixe = CoordonneesRules.ObtenirTypeTelephoneProfessionnel(brTypeTelephone.Value);
					if (typeTelephoneFixe != null)
					{
						telephone.TypeTelephoneId = typeTelephoneFixe.Id;
					}
					break;
				case TypeTelephoneEnum.Mobile:
					telephone.DefautMobile = true;
					TypeTelephone typeTelephoneMobile = CoordonneesRules.ObtenirTypeTelephoneMobile(brTypeTelephone.Value);
					if (typeTelephoneMobile != null)
					{
						telephone.TypeTelephoneId = typeTelephoneMobile.Id;
					}
					break;
				case TypeTelephoneEnum.Fax:
					telephone.DefautFax = true;
					TypeTelephone typeTelephoneFax = CoordonneesRules.ObtenirTypeTelephoneFaxProfessionnel(brTypeTelephone.Value);
					if (typeTelephoneFax != null)
					{
						telephone.TypeTelephoneId = typeTelephoneFax.Id;
					}
					break;
			}
			result.Value = telephone;
			return result;
		}
		/// <summary>
		/// DependencyProperty OuvrirSaisieEmailsCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> OuvrirSaisieEmailsCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("OuvrirSaisieEmailsCommand",
				OuvrirSaisieEmailsCommandProperty_Execute);

		/// <summary>
		/// Propriété OuvrirSaisieEmailsCommand
		/// </summary>
		public ViewCommand OuvrirSaisieEmailsCommand
		{
			get { return GetValue(OuvrirSaisieEmailsCommandProperty); }
		}

		/// <summary>
		/// Execution de OuvrirSaisieEmailsCommand
		/// </summary>
		private static void OuvrirSaisieEmailsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
            // TRAGC-9332 : l'ouverture de la saisie ne se fait que s'il existe déjà 
            // n'existe pas forcément sur un site autre que le central
            if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                // Same site rule as for telephones: off a central site the dialog needs at least
                // one existing email.
                if (e.EntityView._moduleOwner.ObtenirEmails().Count > 0)
                {
                    e.EntityView.OuvrirSaisieEmails();
                }
            }
            else
            {
                e.EntityView.OuvrirSaisieEmails();
            }
		}

		/// <summary>
		/// Email counterpart of the telephone dialog; it returns early when the owner gives no
		/// email view list.
		/// </summary>
		private void OuvrirSaisieEmails()
		{
			var emailsList = _moduleOwner.ObtenirEmails();
			ListView<EmailView> _emailsView = _moduleOwner.ObtenirEmailsViews();
			if (_emailsView == null)
				return;
			
			var coordonneesView = _moduleOwner.ObtenirCoordonneesView();
			// Commits the value still being typed in the focused control before the list is copied
			// for the dialog.
			BindingHelper.UpdateSourceFromFocusedElement();
			var emailUIList = EmailUITransformation.ListeEmailVersListeEmailUI(emailsList);
			if (UIFormProxy<SaisieEmailsContactFormProxy>.Instance.ShowDialog(emailUIList) == DialogResult.OK)
			{
				// On OK the view list is emptied and refilled from the dialog's edited copies.
				_emailsView.Clear();
				_emailsView.AddRangeEntity(EmailUITransformation.ListeEmailUIVersListeEmail(emailUIList));
				if (!coordonneesView.IsEditing)
				{
					coordonneesView.BeginEdit();
				}
				// Email takes the first address flagged Defaut, or null when none is flagged.
				coordonneesView.Email = _emailsView.Where(email => email.Defaut == true).Select(email => email.Adresse).FirstOrDefault();
			}
		}


		/// <summary>
		/// DependencyProperty OuvrirSiteWebCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> OuvrirSiteWebCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("OuvrirSiteWebCommand",
				OuvrirSiteWebCommandProperty_Execute);

		/// <summary>
		/// Propriété OuvrirSiteWebCommand
		/// </summary>
		public ViewCommand OuvrirSiteWebCommand
		{
			get { return GetValue(OuvrirSiteWebCommandProperty); }
		}

		/// <summary>
		/// Execution de OuvrirSiteWebCommand
		/// </summary>
		private static void OuvrirSiteWebCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			// The web site is read from the owner and turned into an address by
			// StringHelperGc.RetournerUrlValide before Process.Start opens it; a blank value does
			// nothing.
			try
			{
				if (!string.IsNullOrWhiteSpace(e.EntityView._moduleOwner.ObtenirSiteWeb()))
				{
					Process.Start(StringHelperGc.RetournerUrlValide(e.EntityView._moduleOwner.ObtenirSiteWeb()));
				}
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// Only Win32Exception is caught, and it is traced at Error level; any other
				// exception leaves this handler.
				Lanlavik.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Ouverture site web depuis la saisie de tiers : {0}", ex.Message), Lanlavik.Diagnostics.TraceLevel.Error);
				// on n'envoie pas de message à l'utilisateur 
				// car cela signifierait qu'il a voulu ouvrir un fichier bizarre
			}
		}


		/// <summary>
		/// DependencyProperty CreerEnTantQueClientCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueClientCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueClientCommand",
				CreerEnTantQueClientCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueClientCommand
		/// </summary>
		public ViewCommand CreerEnTantQueClientCommand
		{
			get { return GetValue(CreerEnTantQueClientCommandProperty); }
		}

		/// <summary>
		/// Can-execute handler shared by all the CreerEnTantQue commands declared here: they are
		/// disabled while the owner's view is in edit mode.
		/// </summary>
		private static void CannotExecuteCommandeSiVueEnEdition(object sender, ViewCommandCanExecuteEventArgs<CommunTiersModule> e)
		{
			e.CanExecute = !e.EntityView.ModuleOwner.VueEnEdition();
		}

		/// <summary>
		/// Execution de CreerEnTantQueClientCommand
		/// </summary>
		private static void CreerEnTantQueClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			// Client role flow: reject a supplier, create the role if missing, offer to open the
			// client form, then refresh and save.
			InfosTiersGC infosTiersCourant = e.EntityView.ModuleOwner.ObtenirInfosTiersCourant();
			// A supplier cannot become a client: the error is reported before any dialog is shown.
			if (infosTiersCourant.GestionRolesTiers.EstFournisseur)
			{
				e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.UnTiersFournisseurNePeutPasEtreClient,
					BusinessErrorResGestionCom.GestionRolesTiers.UnTiersFournisseurNePeutPasEtreClient);
				return;
			}

			String typeTiersClient = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersClient");
			// When the role is missing, the user confirms and the service adds it using the
			// company's country and the tiers' denomination type; answering No or a failed result
			// ends the command with no change.
			if (!infosTiersCourant.GestionRolesTiers.EstClient)
			{
				String paysCourant = InfosDossierUIContext.DefaultContext.PaysSocieteCourante;
				TypeDenomination typeDenomination = e.EntityView.ModuleOwner.ObtenirTypeDenominationTiersCourant();

				if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers",
					MessageBoxButton.YesNo, typeTiersClient) == MessageBoxResult.No
				 || !e.EntityView.CheckBusinessResult(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueClient(infosTiersCourant, paysCourant, typeDenomination)))
				{
					return;
				}
			}

			// This question is asked both for a tiers that was already a client and for one just
			// made a client.
			if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers",
				MessageBoxButton.YesNo, typeTiersClient) == MessageBoxResult.Yes)
			{
				// If the client entry form is already showing, an error asks the user to close it
				// rather than opening a second one.
				if (UIFormProxy<SaisieClientFormProxy>.Instance.HasInstance() &&
					UIManager.Instance.IsShowing(UIFormProxy<SaisieClientFormProxy>.Instance.GetInstance() as SaisieClientForm))
				{
					String nomSaisieTiersClient = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.Titre");
					e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers,
						BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, nomSaisieTiersClient);
				}
				else
				{
					UIFormProxy<SaisieClientFormProxy>.Instance.Show(infosTiersCourant.Id);
				}
			}

			// Reached whatever the answer to the opening question, and also for a tiers that was
			// already a client: the local flag is set, the view refreshed, the client cache
			// invalidated and the client saved through the interop proxy.
			infosTiersCourant.GestionRolesTiers.EstClient = true;
			e.EntityView.ModuleOwner.RefraichirViewCourante();
			e.EntityView.InstanceFor<ClientUIService>().InvaliderCache();
			TiersInteropServiceProxy.Instance.SauverClient(infosTiersCourant.Id);
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueCollaborateurCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueCollaborateurCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueCollaborateurCommand",
				CreerEnTantQueCollaborateurCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueCollaborateurCommand
		/// </summary>
		public ViewCommand CreerEnTantQueCollaborateurCommand
		{
			get { return GetValue(CreerEnTantQueCollaborateurCommandProperty); }
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueDepotCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueDepotCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueDepotCommand",
				CreerEnTantQueDepotCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueDepotCommand
		/// </summary>
		public ViewCommand CreerEnTantQueDepotCommand
		{
			get { return GetValue(CreerEnTantQueDepotCommandProperty); }
		}

		/// <summary>
		/// Execution de CreerEnTantQueDepotCommand
		/// </summary>
		private static void CreerEnTantQueDepotCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			// Depot role flow: unlike client and supplier, no exclusivity check is made, and
			// refresh and save happen only when the role is newly added.
			InfosTiersGC infosTiersCourant = e.EntityView.ModuleOwner.ObtenirInfosTiersCourant();

			// On vérifie si le user est sur un module actif qui a besoin de la correspondance dépôt/tiers
			String typeTiersDepot = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersDepot");
			// Required outside the Cave application when at least one listed option is active; for
			// example, the TPV option on a non-Cave application gives true.
			Boolean correspondanceDepotTiersRequise = InfosAppliUIContext.DefaultContext.ApplicationGC != CommonCst.LogicielGC.Cave
				&& (InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive ||
				    InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive ||
				    InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionMultiCompteursActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive);

			if (!infosTiersCourant.GestionRolesTiers.EstDepot)
			{
				if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers",
					MessageBoxButton.YesNo, typeTiersDepot) == MessageBoxResult.No)
				{
					return;
				}

				// Passes the company, the viticultural flag, the correspondence requirement and
				// the TPV option to the service.
				var brAjout = ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueDepot(
					infosTiersCourant, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, 
					InfosAppliUIContext.DefaultContext.EstLogicielViticole, correspondanceDepotTiersRequise, 
					InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive);
				e.EntityView.CheckBusinessResult(brAjout);
				// CheckBusinessResult has already reported any error; success is checked again
				// separately so a failure stops before local state changes.
				if (!brAjout.IsSuccess)
				{
					return;
				}

				infosTiersCourant.GestionRolesTiers.EstDepot = true;
				e.EntityView.ModuleOwner.RefraichirViewCourante();
				e.EntityView.InstanceFor<DepotUIService>().InvaliderListe();
				TiersInteropServiceProxy.Instance.SauverDepot(infosTiersCourant.Id);
			}

			// Asked for a new depot and for one that already existed.
			if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers",
				MessageBoxButton.YesNo, typeTiersDepot) == MessageBoxResult.Yes)
			{
				// An open depot form is not replaced: an error asks the user to close it first.
				if (UIFormProxy<SaisieDepotFormProxy>.Instance.HasInstance() &&
					UIManager.Instance.IsShowing(UIFormProxy<SaisieDepotFormProxy>.Instance.GetInstance() as SaisieDepotForm))
				{
					String nomSaisieTiersDepot = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDepotForm.FormTitle");
					e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers,
						BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, nomSaisieTiersDepot);
				}
				else
				{
					UIFormProxy<SaisieDepotFormProxy>.Instance.Show(infosTiersCourant.Id);
				}
			}
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueFournisseurCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueFournisseurCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueFournisseurCommand",
				CreerEnTantQueFournisseurCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueFournisseurCommand
		/// </summary>
		public ViewCommand CreerEnTantQueFournisseurCommand
		{
			get { return GetValue(CreerEnTantQueFournisseurCommandProperty); }
		}

		/// <summary>
		/// Execution de CreerEnTantQueFournisseurCommand
		/// </summary>
		private static void CreerEnTantQueFournisseurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			// Mirror of the client flow: a tiers that is already a client cannot become a
			// supplier.
			InfosTiersGC infosTiersCourant = e.EntityView.ModuleOwner.ObtenirInfosTiersCourant();
			if (infosTiersCourant.GestionRolesTiers.EstClient)
			{
				e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.UnTiersClientNePeutPasEtreFournisseur,
					BusinessErrorResGestionCom.GestionRolesTiers.UnTiersClientNePeutPasEtreFournisseur);
				return;
			}

			String typeTiersFournisseur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersFournisseur");
			// When the role is missing, answering No or a failed service result ends the command
			// with no change.
			if (!infosTiersCourant.GestionRolesTiers.EstFournisseur)
			{
				String paysCourant = InfosDossierUIContext.DefaultContext.PaysSocieteCourante;
				var typeDenomination = e.EntityView.ModuleOwner.ObtenirTypeDenominationTiersCourant();
				if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo,
					typeTiersFournisseur) == MessageBoxResult.No ||
					!e.EntityView.CheckBusinessResult(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueFournisseur(infosTiersCourant, paysCourant, typeDenomination)))
				{
					return;
				}
			}

			if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers",
				MessageBoxButton.YesNo, typeTiersFournisseur) == MessageBoxResult.Yes)
			{
				if (UIFormProxy<SaisieFournisseurFormProxy>.Instance.HasInstance() &&
					UIManager.Instance.IsShowing(UIFormProxy<SaisieFournisseurFormProxy>.Instance.GetInstance() as SaisieFournisseurForm))
				{
					String nomSaisieTiersFournisseur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieFournisseurForm.Titre");
					e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers,
						BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, nomSaisieTiersFournisseur);
				}
				else
				{
					UIFormProxy<SaisieFournisseurFormProxy>.Instance.Show(infosTiersCourant.Id);
				}
			}

			// As with clients, reached whatever the answer to the opening question: flag set, view
			// refreshed, supplier cache invalidated and the supplier saved through the interop
			// proxy.
			infosTiersCourant.GestionRolesTiers.EstFournisseur = true;
			e.EntityView.ModuleOwner.RefraichirViewCourante();
			e.EntityView.InstanceFor<FournisseurUIService>().InvaliderCache();
			TiersInteropServiceProxy.Instance.SauverFournisseur(infosTiersCourant.Id);
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueRepresentantCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueRepresentantCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueRepresentantCommand",
				CreerEnTantQueRepresentantCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueRepresentantCommand
		/// </summary>
		public ViewCommand CreerEnTantQueRepresentantCommand
		{
			get { return GetValue(CreerEnTantQueRepresentantCommandProperty); }
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueRepresentantFiscalCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueRepresentantFiscalCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueRepresentantFiscalCommand",
				CreerEnTantQueRepresentantFiscalCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueRepresentantFiscalCommand
		/// </summary>
		public ViewCommand CreerEnTantQueRepresentantFiscalCommand
		{
			get { return GetValue(CreerEnTantQueRepresentantFiscalCommandProperty); }
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueTransporteurCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueTransporteurCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueTransporteurCommand",
				CreerEnTantQueTransporteurCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueTransporteurCommand
		/// </summary>
		public ViewCommand CreerEnTantQueTransporteurCommand
		{
			get { return GetValue(CreerEnTantQueTransporteurCommandProperty); }
		}

		/// <summary>
		/// DependencyProperty CreerEnTantQueVendeurCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> CreerEnTantQueVendeurCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("CreerEnTantQueVendeurCommand",
				CreerEnTantQueVendeurCommandProperty_Execute, CannotExecuteCommandeSiVueEnEdition, CanExecuteTrigger.OnPropertyChanged);

		/// <summary>
		/// Propriété CreerEnTantQueVendeurCommand
		/// </summary>
		public ViewCommand CreerEnTantQueVendeurCommand
		{
			get { return GetValue(CreerEnTantQueVendeurCommandProperty); }
		}

		/// <summary>
		/// Permet de factoriser la création d'un tiers en tant que type
		/// </summary>
		private bool CreerEnTantQueInternal(bool possedeDejaLAutreRole, string resourceIdTypeTiers, Func<InfosTiersGC, BusinessResult> ajoutMethod, UIFormProxy formProxy, string resourceIdNomSaisieDestination)
		{
			InfosTiersGC infosTiersCourant = _moduleOwner.ObtenirInfosTiersCourant();
			string typeTiersClient = ApplicationResources.Instance.GetString(resourceIdTypeTiers);
			if (!possedeDejaLAutreRole)
			{
				if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeTiersClient) == MessageBoxResult.No
					|| !base.CheckBusinessResult(ajoutMethod(infosTiersCourant)))
				{
					return false;
				}
			}

			if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers", MessageBoxButton.YesNo, typeTiersClient)
				== MessageBoxResult.Yes)
			{
				// The open-form check uses the proxy's instance as a UIForm, and a form already
				// showing triggers the close-window error.
				if (formProxy.HasInstance() && UIManager.Instance.IsShowing(formProxy.GetInstance() as UIForm))
				{
					string nomSaisieTiersDestination = ApplicationResources.Instance.GetString(resourceIdNomSaisieDestination);
					base.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers,
						BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, nomSaisieTiersDestination);
				}
				else
				{
					formProxy.Show(infosTiersCourant.Id);
				}
			}
			return true;
		}

		/// <summary>
		/// Role commands are hidden in the Cuve application and shown otherwise.
		/// </summary>
		public static Visibility VisibiliteRole
		{
			get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Visibility.Collapsed : Visibility.Visible; }
		}

		public static Visibility VisibiliteCreerEnTantQueCollaborateur
		{
			// Visible when at least one of the rights option, the planning module or the GRC
			// module is active.
			get { return InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits 
				|| InfosDossierUIContext.DefaultContext.PossedeModuleTravPlanningActif 
				|| InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif 
				? Visibility.Visible : Visibility.Collapsed; }
		}

		public static Visibility VisibiliteCreerEnTantQueDepot
		{
			// Each remaining visibility getter maps a single dossier option or module to Visible
			// or Collapsed and is evaluated again on every read.
			get { return InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif ? Visibility.Visible : Visibility.Collapsed; }
		}

		public static Visibility VisibiliteCreerEnTantQueFournisseur
		{
			get { return InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive ? Visibility.Visible : Visibility.Collapsed; }
		}

		public static Visibility VisibiliteCreerEnTantQueRepresentant
		{
			get { return InfosDossierUIContext.DefaultContext.PossedeModuleRepresentantsActif ? Visibility.Visible : Visibility.Collapsed; }
		}

		public static Visibility VisibiliteCreerEnTantQueRepresentantFiscal
		{
			get { return InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif ? Visibility.Visible : Visibility.Collapsed; }
		}

		public static Visibility VisibiliteCreerEnTantQueVendeur
		{
			// Tied to the TPV option, which also counts toward the depot correspondence
			// requirement.
			get { return InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive ? Visibility.Visible : Visibility.Collapsed; }
		}

		/// <summary>
		/// DependencyProperty OuvrirEnvoiEmailCommand
		/// </summary>
		public static readonly ViewCommandProperty<CommunTiersModule> OuvrirEnvoiEmailCommandProperty =
			new ViewCommandProperty<CommunTiersModule>("OuvrirEnvoiEmailCommand",
				OuvrirEnvoiEmailCommandProperty_Execute);

		/// <summary>
		/// Propriété OuvrirEnvoiEmailCommand
		/// </summary>
		public ViewCommand OuvrirEnvoiEmailCommand
		{
			get { return GetValue(OuvrirEnvoiEmailCommandProperty); }
		}

		/// <summary>
		/// Execution de OuvrirEnvoiEmailCommand
		/// </summary>
		private static void OuvrirEnvoiEmailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			// Sends an email to the tiers itself and to its contacts that accept commercial
			// contact; every error is collected and reported once at the end.
			var businessResult = new BusinessResult();
			InfosTiersGC infosTiersCourant = e.EntityView.ModuleOwner.ObtenirInfosTiersCourant();
			var idValides = new List<Guid>();
			// A tiers without a code gets a CodeObligatoire error and no email is prepared.
			if (!infosTiersCourant.Code.IsNullOrEmpty())
			{
				idValides.Add(infosTiersCourant.Id);
			}
			else
			{
				businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire,
					BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
			}
			if (businessResult.IsSuccess)
			{
				var resultBR = ClientFournisseurUIRules.DonnerListeContactIdAccepteContactCommerciale(infosTiersCourant.Id);
				businessResult.Merge(resultBR);
				// A failed contact lookup is reported and the command stops before any message is
				// built.
				if (!e.EntityView.CheckBusinessResult(businessResult))
				{
					return;
				}
				idValides.AddRange(resultBR.Value);
				
				var message = new Message();
				// Every collected id is placed in the To field of a new message; an error here is
				// merged but does not prevent the sending attempt.
				var brSend = EnvoiMailHelper.AffecterTousLesDestinatairesDansChampTo(idValides, message);
				businessResult.Merge(brSend);

				// The email is sent asynchronously, and its result is merged into the same
				// business result.
				var resultat = EnvoiMailHelper.EnvoyerEmail(message, false, idValides, SendMode.Asynchronous, true);
				businessResult.Merge(resultat);
			}
			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// Saves the general tiers parameters through the interop proxy; it takes no arguments and
		/// uses no state of this module.
		/// </summary>
		internal static void SynchroniserTitreVersParadox()
		{
			TiersInteropServiceProxy.Instance.SauverParamGenTiers();
		}
	}
}
