/*
 * Runs a three-step mailing wizard for clients or suppliers: a search step reusing a work module's
 * selection, a recipient step, and a document step. On the document step the user prints or
 * e-mails a merge letter, exports merge data to CSV, or opens envelope and label printing.
 * InitialiserCourrierMailing must run first; it sets TypeTiers, the starting step and the flag
 * that allows saving the layout. The step's Changing handler vetoes moves and classifies Word
 * letters; its Changed handler loads recipients and the letters folder. Recipient ids become
 * publipostage records only while ListeTiersPublipostageEstAJour is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Lanlavik.ApplicationServices;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Data.Merge;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Collections;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.Properties;
using Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.IO.Ionic.Zip;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Elements;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Microsoft.Office.Interop.Word;
using Lanlavik.Linq.Modeling;
using ProgicielApplication = Lanlavik.Progiciel.Windows.Application;

namespace Lanlavik.GC.GestionCom.GRC
{
	/// <summary>
	/// Saisie des courriers mailing et des étiquettes et enveloppes
	/// </summary>
	public class SaisieCourrierMailingModule : UIItemModuleGC<CourrierMailingUI, CourrierMailingUIView>
	{
		#region Constructeur
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public SaisieCourrierMailingModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
			// Changing runs before a step change and may set CancelValue to keep the current step;
			// Changed then reacts to the step that was accepted, so checks belong in the first
			// handler and data loading in the second.
			EtapeFilArianeProperty.Changing += EtapeFilArianeProperty_Changing;
			EtapeFilArianeProperty.Changed += EtapeFilArianeProperty_Changed;
			// A change of client/supplier type swaps between the client and supplier search
			// sections on the search step, and reads the letters folder again on the recipient
			// step.
			TypeTiersProperty.Changed += TypeTiersProperty_Changed;
			Manager.Add();

			// The envelope form lookup is filtered by FormeDocumentView_Initialize each time it
			// initializes, so only forms of the mailing print type are offered.
			FormImpressionLookupModule.LookupEvents[FormEtiquetteEnveloppeProperty].Initialize += FormeDocumentView_Initialize;

			// Window layout is read from and written to the window state stored under the mailing
			// window id; saving is gated by EstSauvegardeFormatStateAutoriser.
			Manager.LoadFormatState += Manager_LoadFormatState;
			Manager.SaveFormatState += Manager_SaveFormatState;
			Manager.NeedCommandBindings += Manager_NeedCommandBindings;

		}
		#endregion

		#region Gestion des événements

		/// <summary>
		/// Evènement de récupération de binding
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
			// Each binding points at an instance handler that acts on
			// CurrentItem.ListeDocument.CurrentItem, the row selected in the document list when
			// the command runs.
			e.CommandBindings.Add(new CommandBinding(ModifierDocumentCommand, ModifierDocumentCommandExecuted));
			e.CommandBindings.Add(new CommandBinding(DupliquerDocumentCommand, DupliquerDocumentCommandExecuted));
			e.CommandBindings.Add(new CommandBinding(SupprimerDocumentCommand, SupprimerDocumentCommandExecuted));
		}

		/// <summary>
		/// Evènement de sauvegarde des formats d'état
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
		{
			// EstSauvegardeFormatStateAutoriser only becomes true at the end of
			// InitialiserCourrierMailing with non-null opening info; before that, closing the
			// window stores no layout.
			if (EstSauvegardeFormatStateAutoriser)
			{
				// The layouts of the two embedded work controls, matched by exact ordinal name,
				// are stripped first, so the stored mailing layout holds only this window's own
				// parts.
				e.MainFormatState.FormatStates.RemoveAll(format => string.Equals(format.Name, "xTravauxClientControl", StringComparison.Ordinal) || string.Equals(format.Name, "xTravauxFournisseurControl", StringComparison.Ordinal));
				BusinessResult br;
				// The trimmed state is stored under the same window id that
				// Manager_LoadFormatState reads back, and the outcome is passed to
				// CheckBusinessResult.
				EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, CommonCst.Fenetre.UICourrierMailing, out br);
				CheckBusinessResult(br);
			}
		}

		/// <summary>
		/// Evenement de chargement du format
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
		{
			// The sender's FormatStateManager is kept the first time a UIFormBase raises the load;
			// later loads, or a sender of another type, leave the cached value alone.
			if (_formatStateManager == null)
			{
				var uiFormBase = sender as UIFormBase;

				if (uiFormBase != null)
					_formatStateManager = uiFormBase.FormatStateManager;
			}

			BusinessResult br;
			var etatFenetreUIService = InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription);
			// The saved state for the mailing window id is fetched; when nothing was stored, or it
			// has no visual format, the default layout in e.MainFormatState is left as it is.
			var etat = etatFenetreUIService.DonnerElementParFenetreId(CommonCst.Fenetre.UICourrierMailing, out br);
			CheckBusinessResult(br);

			if (etat != null && etat.FormatVisuel != null)
			{
				UIFormatStateManager.UpdateFormatState(e.MainFormatState, etat.FormatVisuel);
			}
		}

		/// <summary>
		/// Initialisation des paramêtres pour la form lookup des enveloppes
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void FormeDocumentView_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			// Restricts the print-form lookup to the mailing form type so the envelope field can
			// only hold a matching form.
			e.Params.FormType = GestionComCst.CourrierMailing.TypeFormeImpression;
		}

		/// <summary>
		/// Evenement de changement du type de tiers
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void TypeTiersProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<CourrierMailingUI>, SaisieCourrierMailingModule, Tiers.TypeTiersEnum> e)
		{
			// Only the search and recipient steps react; on the document step a type change leaves
			// the section as it is.
			switch (e.EntityView.EtapeFilAriane)
			{
				case EtapeFilArianeEnum.Recherche:
					// Any type other than Client, Fournisseur included, selects the supplier
					// search section.
					if (TypeTiers == TypeTiersEnum.Client)
					{
						CourrierMailingSection = CourrierMailingSectionEnum.RechercheClient;
					}
					else
					{
						CourrierMailingSection = CourrierMailingSectionEnum.RechercheFournisseur;
					}

					break;

				case EtapeFilArianeEnum.SelectionTiers:
					CourrierMailingSection = CourrierMailingSectionEnum.SelectionTiers;
					// Reading the letters folder clears CurrentItem.ListeDocument and refills it
					// with the files and the two fixed rows.
					RecupererFichiers();
					break;
			}
		}
		#endregion


		#region Méthodes

		/// <summary>
		/// Méthode de récupération du traitement de texte sauvegardé
		/// </summary>
		private void ChargerParametrageTraitementDeTexte()
		{
			// Reads the saved word-processor settings and keeps them only while the saved program
			// is still usable; otherwise it restarts from a blank setting with EstVisible true and
			// runs the detection without forcing the dialog.
			BusinessResult<ParamCourrierMailing> brBr = ServiceProviderHelper<IParamCourrierMailingService>.Instance.ChargerParamCourrierMailingService();
			if (CheckBusinessResult(brBr) && brBr.Value != null)
			{
				ParametreCourrierMailing = new ParamCourrierMailing();
				ParametreCourrierMailing.EstVisible = brBr.Value.EstVisible;
				var typeTraitementExistantEnBase = ListerTraitementDeTexteInstaller();
				// TypeTraitementDeTexteEnum is combined as bit flags: the saved choice stands when
				// it is the custom program or shares a flag with what is installed. Example: saved
				// Word2007 with Word2003|Word2007 installed gives a non-zero AND and is kept;
				// saved Word2007 with only OpenOfficeWriter installed gives zero and falls through
				// to detection.
				if (brBr.Value.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.AutreTraitementDeTexte || (brBr.Value.TypeTraitementDeTexte & typeTraitementExistantEnBase) != 0)
				{
					ParametreCourrierMailing.TypeTraitementDeTexte = brBr.Value.TypeTraitementDeTexte;
					ParametreCourrierMailing.CheminDuTraitementDeTexte = brBr.Value.CheminDuTraitementDeTexte;
					// The icon comes from the saved type here, because ParamTraitementDeTexte is
					// not built on this path.
					DonnerIconeParametreCourrierMailingTraitementTexte();
					return;
				}
			}

			// Reached when the load fails, returns no value, or names a program no longer found;
			// ChercherTraitementDeTexte then fills type and path and saves them.
			ParametreCourrierMailing = new ParamCourrierMailing { EstVisible = true };
			ChercherTraitementDeTexte(false);
		}

		/// <summary>
		/// Recherche des traitements de textes installés
		/// </summary>
		/// <returns>Les traitements de textes installés</returns>
		private static TypeTraitementDeTexteEnum ListerTraitementDeTexteInstaller()
		{
			// Builds the set of installed processors as flags from three HKLM registry keys; each
			// counts only when its key exists, holds a non-empty folder under ClefRegistre, and
			// that folder with the executable name appended points to an existing file. Returns
			// Aucun when none qualifies.
			var typeTraitementDeTexte = TypeTraitementDeTexteEnum.Aucun;
			var cheminExeWord = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreWord))
			{
				if (key != null)
				{
					cheminExeWord = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeWord))
					{
						// Folder and executable name are joined by plain concatenation, not
						// Path.Combine, so any separator between them must come from one of the
						// two strings.
						cheminExeWord += GestionComCst.CourrierMailing.NomExecutableWord;
						if (File.Exists(cheminExeWord))
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.Word2003;
					}
				}
			}
			var cheminExeOpenOffice = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreOpenOfficeWriter))
			{
				if (key != null)
				{
					cheminExeOpenOffice = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeOpenOffice))
					{
						cheminExeOpenOffice += GestionComCst.CourrierMailing.NomExecutableOpenOfficeWriter;
						if (File.Exists(cheminExeOpenOffice))
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.OpenOfficeWriter;
					}
				}
			}
			// The Word365 registry entry is reported under the Word2007 flag, so Word2003 and
			// Word2007 are the only two values the module treats as Word.
			var cheminExeWord365 = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreWord365))
			{
				if (key != null)
				{
					cheminExeWord365 = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeWord365))
					{
						cheminExeWord365 += GestionComCst.CourrierMailing.NomExecutableWord365;
						if (File.Exists(cheminExeWord365))
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.Word2007;
					}
				}
			}

			return typeTraitementDeTexte;
		}

		/// <summary>
		/// Méthode de recherche de traitement de texte installé
		/// </summary>
		/// <param name="forcerOuvertureModale">Booléen permettant de forcer l'affichage de la modale</param>
		private void ChercherTraitementDeTexte(bool forcerOuvertureModale)
		{
			// Same registry scan as ListerTraitementDeTexteInstaller, but it also counts the
			// programs found and keeps each executable path for the switch below.
			var compteurTraitementDeTexte = 0;
			var typeTraitementDeTexte = TypeTraitementDeTexteEnum.Aucun;
			var cheminExeWord = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreWord))
			{
				if (key != null)
				{
					cheminExeWord = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeWord))
					{
						cheminExeWord += GestionComCst.CourrierMailing.NomExecutableWord;
						if (File.Exists(cheminExeWord))
						{
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.Word2003;
							compteurTraitementDeTexte++;
						}
					}
				}
			}
			var cheminExeOpenOffice = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreOpenOfficeWriter))
			{
				if (key != null)
				{
					cheminExeOpenOffice = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeOpenOffice))
					{
						cheminExeOpenOffice += GestionComCst.CourrierMailing.NomExecutableOpenOfficeWriter;
						if (File.Exists(cheminExeOpenOffice))
						{
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.OpenOfficeWriter;
							compteurTraitementDeTexte++;
						}
					}
				}
			}
			var cheminExeWord365 = string.Empty;
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GestionComCst.CourrierMailing.CheminRegistreWord365))
			{
				if (key != null)
				{
					cheminExeWord365 = (string)key.GetValue(GestionComCst.CourrierMailing.ClefRegistre);
					if (!string.IsNullOrEmpty(cheminExeWord365))
					{
						cheminExeWord365 += GestionComCst.CourrierMailing.NomExecutableWord365;
						if (File.Exists(cheminExeWord365))
						{
							typeTraitementDeTexte = typeTraitementDeTexte | TypeTraitementDeTexteEnum.Word2007;
							compteurTraitementDeTexte++;
						}
					}
				}
			}

			// ParamTraitementDeTexte is replaced with the detected flags and becomes the model
			// that the settings dialog edits.
			ParamTraitementDeTexte = new ParamTypeTraitementDeTexteUI { TypeTraitementDeTexte = typeTraitementDeTexte };
			// A custom program saved earlier stays on offer: its flag is OR-ed into the detected
			// flags and its saved path is placed in CheminAutreTraitementDeTexte.
			if (ParametreCourrierMailing != null && ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.AutreTraitementDeTexte)
			{
				ParamTraitementDeTexte.TypeTraitementDeTexte = ParametreCourrierMailing.TypeTraitementDeTexte | ParamTraitementDeTexte.TypeTraitementDeTexte;
				ParamTraitementDeTexte.CheminAutreTraitementDeTexte = ParametreCourrierMailing.CheminDuTraitementDeTexte;
			}

			#region Version de la vue des paramêtres de la boîte de dialogue

			// The dialog opens when forced by the command, or when the count is not exactly one.
			// Example: only OpenOffice found and not forced gives a count of 1, so the dialog is
			// skipped and that single flag is used; none or two found opens it. Leaving the dialog
			// without Ok returns before anything is stored.
			if (forcerOuvertureModale || compteurTraitementDeTexte != 1)
			{
				if (UIFormProxy<SaisieParamTraitementDeTexteCourrierMailingFormProxy>.Instance.ShowDialog(ParamTraitementDeTexte) != DialogResult.Ok)
					return;
			}
			// Expects ParametreCourrierMailing to be set; ChargerParametrageTraitementDeTexte
			// creates it just before its own call.
			ParametreCourrierMailing.TypeTraitementDeTexte = ParamTraitementDeTexte.TypeTraitementDeTexte;
			// The path comes from the matching detected executable, or from the dialog for the
			// custom program. A value matching no case, such as two flags still combined, leaves
			// the previous path in place.
			switch (ParamTraitementDeTexte.TypeTraitementDeTexte)
			{
				case TypeTraitementDeTexteEnum.Word2003:
					ParametreCourrierMailing.CheminDuTraitementDeTexte = cheminExeWord;
					break;

				case TypeTraitementDeTexteEnum.OpenOfficeWriter:
					ParametreCourrierMailing.CheminDuTraitementDeTexte = cheminExeOpenOffice;
					break;

				case TypeTraitementDeTexteEnum.Word2007:
					ParametreCourrierMailing.CheminDuTraitementDeTexte = cheminExeWord365;
					break;

				case TypeTraitementDeTexteEnum.AutreTraitementDeTexte:
					ParametreCourrierMailing.CheminDuTraitementDeTexte = ParamTraitementDeTexte.CheminAutreTraitementDeTexte;
					break;

				// Choosing no program stores nothing and leaves the icons unchanged, though
				// TypeTraitementDeTexte has already been set to Aucun in memory.
				case TypeTraitementDeTexteEnum.Aucun:
					return;
			}

			#endregion


			// The saved settings are what ChargerParametrageTraitementDeTexte reads on the next
			// first load of the letters folder; then the module icon and the icons of rows already
			// listed follow the new choice.
			BusinessResult brSauverParam = ServiceProviderHelper<IParamCourrierMailingService>.Instance.SauverParamCourrierMailing(ParametreCourrierMailing);
			CheckBusinessResult(brSauverParam);
			DonnerIconeNomIconeLogicielExterneTraitementTexte();
			ChangerLogoTraitementDeTexte();
		}

		/// <summary>
		/// Méthode de donnée l'icone en fonction du paramètre de traitement de texte sauvegardé
		/// </summary>
		private void DonnerIconeParametreCourrierMailingTraitementTexte()
		{
			// Both Word flags share the Word logo; every other value, Aucun and the custom program
			// included, gets the generic external-program logo.
			if (ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 || ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007)
			{
				NomIconeLogicielExterne = GestionComCst.CourrierMailing.NomLogoWord;
			}
			else
			{
				NomIconeLogicielExterne = GestionComCst.CourrierMailing.NomLogoAutreLogicielExterne;
			}
		}

		/// <summary>
		/// Méthode de donnée l'icone en fonction du paramètre de traitement de texte sélectionné
		/// </summary>
		private void DonnerIconeNomIconeLogicielExterneTraitementTexte()
		{
			// Same rule as DonnerIconeParametreCourrierMailingTraitementTexte, applied to the type
			// just chosen in ParamTraitementDeTexte instead of the saved setting.
			if (ParamTraitementDeTexte.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 || ParamTraitementDeTexte.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007)
			{
				NomIconeLogicielExterne = GestionComCst.CourrierMailing.NomLogoWord;
			}
			else
			{
				NomIconeLogicielExterne = GestionComCst.CourrierMailing.NomLogoAutreLogicielExterne;
			}
		}

		/// <summary>
		/// Méthode permettant de changer le logo du fichier en cours selon le nouveau traitement de texte choisie
		/// </summary>
		private void ChangerLogoTraitementDeTexte()
		{
			// Only DocumentOuvertureExterne rows are files opened by the word processor; the
			// envelope/label and CSV export rows keep their own logo.
			foreach (var dirFile in CurrentItem.ListeDocument)
			{
				if (dirFile.TypeCourrier == TypeCourrierEnum.DocumentOuvertureExterne)
				{
					// Each row is edited inside its own BeginEdit/EndEdit pair, so the logo change
					// is committed row by row.
					dirFile.BeginEdit();
					if (ParamTraitementDeTexte.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 || ParamTraitementDeTexte.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007)
					{
						dirFile.NomLogo = GestionComCst.CourrierMailing.NomLogoWord;
					}
					else
					{
						dirFile.NomLogo = GestionComCst.CourrierMailing.NomLogoAutreLogicielExterne;
					}
					dirFile.EndEdit();
				}
			}
		}
		#endregion

		#region Gestion du Fils d'Ariane
		/// <summary>
		/// Evenement de changement du wizard
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void EtapeFilArianeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<CourrierMailingUI>, SaisieCourrierMailingModule, EtapeFilArianeEnum> e)
		{
			// Runs after a step change was accepted: it sets the visible section for the new step
			// and loads what that step shows.
			switch (e.EntityView.EtapeFilAriane)
			{
				case EtapeFilArianeEnum.Recherche:
					if (TypeTiers == TypeTiersEnum.Client)
					{
						CourrierMailingSection = CourrierMailingSectionEnum.RechercheClient;
					}
					else
					{
						CourrierMailingSection = CourrierMailingSectionEnum.RechercheFournisseur;
					}
					break;

				//Chargement des tiers sélectionnés
				case EtapeFilArianeEnum.SelectionTiers:
					// The id list is rebuilt from the work module only when arriving from the
					// search step; returning from the document step keeps it, as does an opening
					// that was handed its ids directly.
					if (e.OldValue == EtapeFilArianeEnum.Recherche)
					{
						ChargementListeClientFour();
					}

					CourrierMailingSection = CourrierMailingSectionEnum.SelectionTiers;
					RecupererFichiers();
					break;

				case EtapeFilArianeEnum.SelectionDocument:
					CourrierMailingSection = CourrierMailingSectionEnum.SelectionDocument;
					// Entering the document step resolves the id list into publipostage records,
					// unless the cached list is still marked up to date.
					ChargerListeClientFournisseur();
					break;
			}
		}

		/// <summary>
		/// Méthode de chargement de la liste des tiers sélectionnés suivant le module source
		/// </summary>
		private void ChargementListeClientFour()
		{
			// Replaces the id list with the ids selected in the client or supplier work module and
			// marks the record list stale; any other TypeTiers leaves both untouched.
			if(TypeTiers == TypeTiersEnum.Client)
			{
				ListeIdClientFournisseur.Clear();
				// The list is cleared and refilled in place because ListeIdClientFournisseur has
				// no setter.
				ListeIdClientFournisseur.AddRange(TravauxClientModule.DonnerListeSelectionne().Select(c => c.Id).ToList());
				ListeTiersPublipostageEstAJour = false;
			}
			if (TypeTiers == TypeTiersEnum.Fournisseur)
			{
				ListeIdClientFournisseur.Clear();
				ListeIdClientFournisseur.AddRange(TravauxFournisseurModule.DonnerListeSelectionne().Select(c => c.Id).ToList());
				ListeTiersPublipostageEstAJour = false;
			}
		}

		/// <summary>
		/// Evenement appelé avant le changement du wizard
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<CourrierMailingUI>, SaisieCourrierMailingModule, EtapeFilArianeEnum> e)
		{
			// InitialisationDynamique skips only this first block of checks. Inside it, jumping
			// straight from search to document is refused, and any other move needs the current
			// item to validate for the current culture. Most checks below only ever set
			// CancelValue to true, but the document-type check assigns it directly and can also
			// set it back to false.
			if (e.CurrentValue != EtapeFilArianeEnum.InitialisationDynamique)
			{
				//Système de validation d'étape
				if (e.CurrentValue == EtapeFilArianeEnum.Recherche && e.ProposedValue == EtapeFilArianeEnum.SelectionDocument)
				{
					//Permet de passer à l'étape suivante seulement si les conditions sont respectées
					e.CancelValue = true;
				}
				else
				{
					if (!e.EntityView.CurrentItem.Validate(CultureInfo.CurrentCulture))
						e.CancelValue = true;
				}


				// Leaving search for the recipient step requires at least one selected row in the
				// work module of the current type; otherwise an information message is shown and
				// the move is cancelled.
				if (e.CurrentValue == EtapeFilArianeEnum.Recherche && e.ProposedValue == EtapeFilArianeEnum.SelectionTiers)
				{
					if (((TypeTiers == TypeTiersEnum.Client && TravauxClientModule.DonnerListeSelectionne().Count == 0)
						 || (TypeTiers == TypeTiersEnum.Fournisseur && TravauxFournisseurModule.DonnerListeSelectionne().Count == 0)))
					{
						DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ListeDestinataireVide"));
						e.CancelValue = true;
					}
				}
			}

			// This check runs even during InitialisationDynamique. It applies only when Word is
			// configured and the selected row's name contains the Word extension; every other case
			// marks the document as a printed letter.
			if (e.CurrentValue == EtapeFilArianeEnum.SelectionTiers && e.ProposedValue == EtapeFilArianeEnum.SelectionDocument)
			{
				if ((e.EntityView.ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 ||
					e.EntityView.ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007) &&
					CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord))
				{
					// A Word file that is still open cannot be used, so the user is told and the
					// move stops before the file is read.
					if (CourrierMailingUIRules.TesterFichierEstOuvert(CurrentItem.ListeDocument.CurrentItem.Chemin))
					{
						DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.MessageDocumentOuvert", CurrentItem.ListeDocument.CurrentItem.Nom), MessageBoxButton.OK);
						e.CancelValue = true;
						return;
					}

					// The answer to the print-or-send question decides the move: true, meaning the
					// user closed the question, keeps the wizard on the recipient step.
					e.CancelValue = DefinirTypeDocumentCourant();
				}
				else
				{
					// Non-Word documents and other processors count as printed letters, which sets
					// the action button's label and icon to printing.
					TypeDocumentCourantEstMessageElectronique = false;
				}
			}

			// When the wizard did not start on the search step, going back to it means leaving:
			// the cancel command asks for confirmation and closes the window, and the step change
			// itself is refused.
			if (OuvertureDepuisRuban && e.ProposedValue == EtapeFilArianeEnum.Recherche)
			{
				AnnulerCommand.Execute(this);
				e.CancelValue = true;
			}


		}

		/// <summary>
		/// Détermine si le document courant est un message électronique ou un document à imprimer
		/// </summary>
		/// <returns>Vrai si l'utilisateur a annulé le choix</returns>
		private bool DefinirTypeDocumentCourant()
		{
			// Decides whether the selected Word document is an e-mail merge by reading its
			// settings part, and asks the user when that cannot be decided. Returns true only when
			// the user closed the question without choosing, which the caller turns into a
			// cancelled step change.
			var estAnnuler = false;
			// Reset to null first so an answer for a previously selected document is not reused.
			TypeDocumentCourantEstMessageElectronique = null;
			// Only a file whose name contains the newer Word extension and that really is a zip
			// archive is opened; anything else goes straight to the question.
			if (CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWordx) &&
				ZipFile.IsZipFile(CurrentItem.ListeDocument.CurrentItem.Chemin))
			{
				using (ZipFile docx = ZipFile.Read(CurrentItem.ListeDocument.CurrentItem.Chemin))
				{
					// The archive is unpacked into a fixed folder under the temp path, overwriting
					// files left by the previous run, and the settings part is then read from its
					// fixed path there.
					docx.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
					docx.ExtractAll(Path.GetTempPath() + GestionComCst.CourrierMailing.NomArchiveDocumentWord);
					System.Xml.Linq.XDocument docSettings;
					// DTD processing is ignored and no resolver is set, so parsing the settings
					// part does not load external entities.
					var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
					using (var reader = XmlReader.Create(Path.GetTempPath() + GestionComCst.CourrierMailing.CheminParametreDocumentWord, readerSettings))
					{
						docSettings = System.Xml.Linq.XDocument.Load(reader);
					}
					// The first element whose local name contains the main-document-type node name
					// is taken, whatever its namespace prefix; if none is found the flag stays
					// null and the user is asked.
					var typeDocument = docSettings.Descendants().FirstOrDefault(x => x.Name.LocalName.Contains(GestionComCst.CourrierMailing.NomNoeudTypeDocumentPrincipal));
					if (typeDocument != null)
					{
						// The document is an e-mail when any attribute value of that element
						// contains the e-mail attribute name; a node without such a value makes it
						// a printed document without asking.
						var typeDocumentCourant = typeDocument.Attributes().FirstOrDefault(x => x.Value.Contains(GestionComCst.CourrierMailing.NomAttributEmail));
						TypeDocumentCourantEstMessageElectronique = typeDocumentCourant != null;
					}
				}
			}

			if (TypeDocumentCourantEstMessageElectronique == null)
			{
				// Three choices: send (the default button), print (the cancel button) and a close
				// button without text. The code reads DialogResult.Yes as send, so print and close
				// both leave the flag false.
				var vraiButton = new DialogButtonDescription
				{
					Content = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Envoyer"),
					Button = DialogHostFlags.IsDefault,
					WindowDialogResult = true,
					Icon = Application.Current.Resources["IconeEnvoyerMail"] as ImageSource
				};
				var imprimerButton = new DialogButtonDescription
				{
					Content = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Imprimer"),
					Button = DialogHostFlags.IsCancel,
					WindowDialogResult = false,
					Icon = Application.Current.Resources["IconeImprimer"] as ImageSource
				};
				var annulerButton = new DialogButtonDescription
				{
					Button = DialogHostFlags.IsClose
				};
				var result = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ImpimerOuEnvoyer"), new List<DialogButtonDescription> { vraiButton, imprimerButton, annulerButton });

				TypeDocumentCourantEstMessageElectronique = result == DialogResult.Yes;

				// Closing the question returns true; the flag has already been set to false, but
				// the caller cancels the move anyway.
				if (result == DialogResult.Cancel)
				{
					return true;
				}
			}

			return estAnnuler;
		}

		/// <summary>
		/// Méthode d'initialisation des propriété à partir des paramêtres d'ouverture
		/// </summary>
		/// <param name="infosOuvertureCourrierMailing"></param>
		public void InitialiserCourrierMailing(InfosOuvertureCourrierMailingUI infosOuvertureCourrierMailing)
		{
			// Configures the module from its opening parameters: tiers type, where recipients come
			// from, the starting step and whether the search step is reachable. Null opening info
			// leaves everything untouched, including the flag that enables saving the layout.
			if (infosOuvertureCourrierMailing != null)
			{
				// Client_Contact and Fournisseur_Contact load the tiers records and one contact at
				// once, and TypeTiers is not set here for them.
				if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Client_Contact ||
					infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Fournisseur_Contact)
				{
					InitialiserTiersContact(infosOuvertureCourrierMailing);
				}
				else
				{
					// MaillingEtiquette and Client open for clients, every other value for
					// suppliers. Plain Client and Fournisseur bring their own id list; the
					// mailing/label values create an embedded work module for the search step
					// instead, with its default filter not loaded.
					if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.MaillingEtiquette ||
						infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Client)
					{
						TypeTiers = TypeTiersEnum.Client;
						if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Client)
						{
							ListeIdClientFournisseur.Clear();
							ListeIdClientFournisseur.AddRange(infosOuvertureCourrierMailing.ListeClientFournisseurIds);
							ListeTiersPublipostageEstAJour = false;
						}
						else
						{
							TravauxClientModule = TravauxClientModule = UIModuleFactory.CreateModule<TravauxClientModule>(new TravauxModuleOption("TravauxModuleOptions", true) { OwnerModule = this });
							TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreManager.ChargerFiltreParDefaut = false;
						}
					}
					else
					{
						TypeTiers = TypeTiersEnum.Fournisseur;
						if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Fournisseur)
						{
							ListeIdClientFournisseur.Clear();
							ListeIdClientFournisseur.AddRange(infosOuvertureCourrierMailing.ListeClientFournisseurIds);
							ListeTiersPublipostageEstAJour = false;
						}
						else
						{
							TravauxFournisseurModule = UIModuleFactory.CreateModule<TravauxFournisseurModule>(new TravauxModuleOption("TravauxModuleOptions", true) { OwnerModule = this });
							TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreManager.ChargerFiltreParDefaut = false;
						}
					}
				}

				// Only the two mailing/label values start on the search step; every other opening
				// starts on the recipient step with OuvertureDepuisRuban true, which turns
				// Précédent on that step into cancelling the wizard.
				if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Fournisseur_MaillingEtiquette ||
					infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.MaillingEtiquette)
				{
					EtapeFilAriane = EtapeFilArianeEnum.Recherche;
					OuvertureDepuisRuban = false;
				}
				else
				{
					EtapeFilAriane = EtapeFilArianeEnum.SelectionTiers;
					OuvertureDepuisRuban = true;
				}

				// The generic logo is a starting value; the icon methods replace it once processor
				// settings are loaded or chosen.
				NomIconeLogicielExterne = GestionComCst.CourrierMailing.NomLogoAutreLogicielExterne;
				// Step names depend on whether the GRC module is active and on TypeTiers, so
				// TypeTiers has to be set before this call.
				NomsEtapesCourrierMailling = CourrierMailingRules.DonnerNomsEtapesCourrierMailing(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleGRCActif, TypeTiers);

				// From here on, closing the window saves its layout through
				// Manager_SaveFormatState.
				EstSauvegardeFormatStateAutoriser = true;
			}
		}

		/// <summary>
		/// Méthode d'initialisation pour une ouverture client/fournisseur - contact
		/// </summary>
		/// <param name="infosOuvertureCourrierMailing"></param>
		private void InitialiserTiersContact(InfosOuvertureCourrierMailingUI infosOuvertureCourrierMailing)
		{
			// For a tiers-contact opening the tiers ids are serialized to a stream, the streaming
			// service returns their publipostage records, and the chosen contact's record is
			// appended. Marking the list up to date stops ChargerListeClientFournisseur from
			// reloading it and losing the contact; the ids only go into the request, and
			// ListeIdClientFournisseur is left as it is.
			using (Stream streamIn = new MemoryStream())
			{
				new DataContractSerializer(typeof(List<Guid>))
					.WriteObject(streamIn, infosOuvertureCourrierMailing.ListeClientFournisseurIds);
				// The stream is rewound after writing so the service reads the id list from its
				// start.
				streamIn.Position = 0;

				StreamResponse response;

				// Client_Contact asks the client service; the only other value that reaches this
				// method is Fournisseur_Contact, which asks the supplier service.
				if (infosOuvertureCourrierMailing.ParamCourrierMailing == ParamCourrierMailingEnum.Client_Contact)
				{
					response = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientPublipostageAvecListeId(new ClientChargerParameters { InStream = streamIn});
				}
				else
				{
					response = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerListeFournisseurPublipostageAvecListeId(new FournisseurChargerParameters { InStream = streamIn });
				}

				// A null response or a failed result leaves ListeTiersPublipostage and the
				// up-to-date flag as they were.
				if (response != null && CheckBusinessResult(response.Br))
				{
					var serializer = new DataContractSerializer(typeof(List<TiersPublipostage>));
					ListeTiersPublipostage = (List<TiersPublipostage>)serializer.ReadObject(response.Stream);
					ListeTiersPublipostageEstAJour = true;
					// Only the first record returned for ContactId is appended, after the tiers
					// records; an empty result adds nothing.
					var contactPublipostage = ServiceProviderHelper<IContactService>.Instance.ChargerListeContactPublipostageAvecListeId(new List<Guid> {infosOuvertureCourrierMailing.ContactId});
					if (CheckBusinessResult(contactPublipostage) && !EnumerableHelper.IsNullOrEmpty(contactPublipostage.Value))
					{
						ListeTiersPublipostage.Add(contactPublipostage.Value.FirstOrDefault());
					}
				}
			}
		}

		/// <summary>
		/// Méthode de récupération des fichiers présent dans le dossier de publipostage
		/// </summary>
		private void RecupererFichiers()
		{
			// The letters folder is derived from the application path by replacing its Client part
			// with Lettres; if the result is empty or missing on disk, the document list is left
			// untouched.
			var cheminRepertoire = ProgicielApplication.Current.ApplicationPath.Replace(GestionComCst.CourrierMailing.Client, GestionComCst.CourrierMailing.Lettres);

			if (!string.IsNullOrEmpty(cheminRepertoire) && Directory.Exists(cheminRepertoire))
			{
				LectureFichiers(cheminRepertoire);
			}
		}

		/// <summary>
		/// Méthode s'occupant de la lecture des fichiers présent dans le répertoire
		/// </summary>
		/// <param name="cheminRepertoire">répertoire à lire</param>
		private void LectureFichiers(string cheminRepertoire)
		{
			// Rebuilds the document list from the letters folder: clear it, load settings on first
			// use, add one row per Word or OpenOffice file, then the envelope/label row and the
			// CSV export row, and sort by name.
			BeginEdit();
			CurrentItem.ListeDocument.Clear();
			EndEdit();

			var dir = new DirectoryInfo(cheminRepertoire);

			// ParametreCourrierMailing is null only until settings are loaded once, so the Mailing
			// backup and the settings load happen on the first read only.
			if (ParametreCourrierMailing == null)
			{
				// This folder is built from ProgramPath rather than from the folder being listed.
				// An existing Mailing file with the Word extension is moved aside or deleted
				// before the settings load.
				var chemin = Path.Combine(ProgicielApplication.Current.ProgramPath, GestionComCst.CourrierMailing.Lettres) + @"\";
				if (File.Exists(chemin + "Mailing" + GestionComCst.CourrierMailing.ExtensionWord))
				{
					// Existing backups are looked up in the listed folder by the backup extension
					// appearing anywhere in a name.
					var fichiersBak = dir.GetFiles("*" + GestionComCst.CourrierMailing.ExtensionBak + "*");
					if (fichiersBak.Any())
					{
						var estDispo = false;
						var cpt = 0;
						// Finds the first counter for which no name contains the backup extension
						// followed by it. Example: names with the extension plus 1 and plus 2
						// exist, so cpt ends at 3 and Mailing is renamed with the .bak3 suffix.
						do
						{
							cpt++;
							if (!fichiersBak.Any(x => x.Name.Contains(GestionComCst.CourrierMailing.ExtensionBak + cpt)))
							{
								estDispo = true;
							}
						} while (!estDispo);

						// A counter of 10 or more deletes the Mailing file instead of keeping
						// another backup.
						if (cpt < 10)
						{
							File.Move(chemin + "Mailing" + GestionComCst.CourrierMailing.ExtensionWord, chemin + "Mailing" + ".bak" + cpt);
						}
						else
						{
							File.Delete(chemin + "Mailing" + GestionComCst.CourrierMailing.ExtensionWord);
						}
					}
					else
					{
						// With no backup yet, the file is renamed with the plain .bak suffix.
						File.Move(chemin + "Mailing" + GestionComCst.CourrierMailing.ExtensionWord, chemin + "Mailing" + ".bak");
					}
				}

				// This runs whether or not a Mailing file was found, and it always leaves
				// ParametreCourrierMailing non-null, so later reads skip this whole block.
				ChargerParametrageTraitementDeTexte();
			}

			// With no program chosen (Aucun), no document files are listed and only the two fixed
			// rows appear.
			if (ParametreCourrierMailing != null && ParametreCourrierMailing.TypeTraitementDeTexte != TypeTraitementDeTexteEnum.Aucun)
			{
				// The Word pattern has a wildcard on both sides, so it matches the Word extension
				// anywhere in the name; the OpenOffice pattern needs the name to end with its
				// extension.
				var fichiers = dir.GetFiles("*" + GestionComCst.CourrierMailing.ExtensionWord + "*"); //ne récupère que les docx
				var fichiers2 = dir.GetFiles("*" + GestionComCst.CourrierMailing.ExtensionOpenOffice); //ne récupère que les odt

				foreach (FileInfo fileInfo in fichiers.Where(x => !x.FullName.Contains("~$"))) // ne rajoute pas les fichiers temporaires
				{
					// Every listed file gets the external-document type and the current
					// NomIconeLogicielExterne as its logo.
					CurrentItem.ListeDocument.AddEntity(ConvertirFileInfoEnInformationsDocument(fileInfo, TypeCourrierEnum.DocumentOuvertureExterne, NomIconeLogicielExterne));
				}

				foreach (FileInfo fileInfo in fichiers2.Where(x => !x.FullName.Contains("~$")))// ne rajoute pas les fichiers temporaires
				{
					CurrentItem.ListeDocument.AddEntity(ConvertirFileInfoEnInformationsDocument(fileInfo, TypeCourrierEnum.DocumentOuvertureExterne, NomIconeLogicielExterne));
				}
			}

			// The envelope/label row has no path; its name is the same resource text
			// LigneEtiquetteEnveloppeSelectionne compares against, so the two uses of that key
			// must stay in step.
			var enveloppe = new InformationsCourrierUI
			{
				Nom = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.EtiquetteEnveloppe"),
				LibelleType = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.EtiquetteEnveloppe"),
				NomLogo = GestionComCst.CourrierMailing.NomLogoLanlavik,
				TypeCourrier = TypeCourrierEnum.Enveloppe
			};
			CurrentItem.ListeDocument.AddEntity(enveloppe);

			// The CSV export row is recognised later by TypeCourrierEnum.ExportFichierFusion, not
			// by its name.
			var fusionCsv = new InformationsCourrierUI
			{
				Nom = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.InfoExportCsv"),
				LibelleType = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.InfoExportFichierFusion"),
				NomLogo = GestionComCst.CourrierMailing.NomLogoLanlavik,
				TypeCourrier = TypeCourrierEnum.ExportFichierFusion
			};
			CurrentItem.ListeDocument.AddEntity(fusionCsv);

			//Trie
			var cvs = CollectionViewSource.GetDefaultView(CurrentItem.ListeDocument);
			if (cvs != null)
			{
				if (cvs.CanSort)
				{
					cvs.SortDescriptions.Clear();
					cvs.SortDescriptions.Add(new SortDescription("Nom", ListSortDirection.Ascending));
				}
			}
			// The first row in view order becomes current, so the document step opens with a row
			// selected.
			CurrentItem.ListeDocument.MoveCurrentToFirst();
		}

		/// <summary>
		/// Méthode de convertion de file info en informations document
		/// </summary>
		/// <param name="fileInfo"></param>
		/// <returns></returns>
		private static InformationsCourrierUI ConvertirFileInfoEnInformationsDocument(FileInfo fileInfo, TypeCourrierEnum typeCourrier, string nomIconeLogicielExterne)
		{
			// Maps a file to a document row; label and logo are filled only for externally opened
			// documents, other types keep their defaults. The date shown is the file's last access
			// time.
			var infoDoc = new InformationsCourrierUI
			{
				Chemin = fileInfo.FullName,
				DateDerniereUtilisation = fileInfo.LastAccessTime,
				Nom = fileInfo.Name,
				TypeCourrier = typeCourrier,
			};
			if (typeCourrier == TypeCourrierEnum.DocumentOuvertureExterne)
			{
				infoDoc.LibelleType = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.LettreEnveloppe");
				infoDoc.NomLogo = nomIconeLogicielExterne;
			}

			return infoDoc;
		}

		/// <summary>
		/// Méthode de récupération de la liste des tiersPublipostage de la sélection en cours
		/// </summary>
		private void ChargerListeClientFournisseur()
		{
			// Turns the id list into publipostage records through the client or supplier streaming
			// service, but only while the cached list is marked stale. A failed call leaves the
			// flag false, so the next call tries again.
			if (ListeTiersPublipostageEstAJour == false)
			{
				IEnumerable<TiersPublipostage> listeTiersPuplipostage = new List<TiersPublipostage>();
				using (Stream streamIn = new MemoryStream())
				{
					// Ids are sent as a DataContract-serialized List<Guid>, and the reply is read
					// back as a List<TiersPublipostage>.
					new DataContractSerializer(typeof(List<Guid>)).WriteObject(streamIn, ListeIdClientFournisseur);
					streamIn.Position = 0;

					if (TypeTiers == Tiers.TypeTiersEnum.Client)
					{
						var brToutCharger = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientPublipostageAvecListeId(new ClientChargerParameters { InStream = streamIn});
						if (brToutCharger != null && CheckBusinessResult(brToutCharger.Br))
						{
							listeTiersPuplipostage = (List<TiersPublipostage>)new DataContractSerializer(typeof(List<TiersPublipostage>)).ReadObject(brToutCharger.Stream);
							ListeTiersPublipostageEstAJour = true;
						}
					}
					else if (TypeTiers == Tiers.TypeTiersEnum.Fournisseur)
					{
						var brToutCharger = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerListeFournisseurPublipostageAvecListeId(new FournisseurChargerParameters { InStream = streamIn });
						if (brToutCharger != null && CheckBusinessResult(brToutCharger.Br))
						{
							listeTiersPuplipostage = (List<TiersPublipostage>)new DataContractSerializer(typeof(List<TiersPublipostage>)).ReadObject(brToutCharger.Stream);
							ListeTiersPublipostageEstAJour = true;
						}
					}
				}



				// An empty or failed result leaves ListeTiersPublipostage as it was. Otherwise the
				// list is rebuilt in id-list order, dropping ids without a record. Example: ids A,
				// B, C and a reply of C, A give A then C.
				if (listeTiersPuplipostage.Any())
				{
					ListeTiersPublipostage = new List<TiersPublipostage>();
					// Each id is matched by a linear search through the reply, so the cost grows
					// with the number of ids times the number of records.
					foreach (var idTiers in ListeIdClientFournisseur)
					{
						var tiersPublipostage = listeTiersPuplipostage.FirstOrDefault(x => Equals(x.Id, idTiers));
						if (tiersPublipostage != null)
						{
							ListeTiersPublipostage.Add(tiersPublipostage);
						}
					}
				}
			}
		}

		/// <summary>
		/// Méthode de création de la relation GRC du courrier mailing
		/// </summary>
		/// <returns>Le BR</returns>
		public BusinessResult CreerRelationGRCCourrierMailing()
		{
			// Records one outgoing GRC event of type Courrier for all recipient ids, tied to the
			// current user's collaborator, the company of the current domain and the mailing
			// category. The method returns at the first failed lookup, so the event is sent only
			// after every lookup succeeded.
			var br = new BusinessResult();

			// The collaborator id linked to the authenticated user is fetched first; on failure
			// the method stops.
			var brIdColla = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
			br.Merge(brIdColla);
			if (!brIdColla.IsSuccess)
				return br;

			BusinessResult brCollaborateurs;
			var collaborateurs = InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription).DonnerListe(out brCollaborateurs);
			CollaborateurGC collaborateur = null;
			if (brCollaborateurs.IsSuccess && !EnumerableHelper.IsNullOrEmpty(collaborateurs))
			{
				// With a linked collaborator id that id is matched; otherwise the user's own id is
				// tried as a collaborator id. No match, an empty list or a failed list stops the
				// method.
				if (!GuidHelper.IsNullOrEmpty(brIdColla.Value))
				{
					collaborateur = collaborateurs.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, brIdColla.Value));
				}
				else
				{
					collaborateur = collaborateurs.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, ClientContext.Current.AuthenticatedUser.Id));
				}
			}
			br.Merge(brCollaborateurs);
			if (!brCollaborateurs.IsSuccess || collaborateur == null)
				return br;

			var infosDomaine = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out br);
			if (!CheckBusinessResult(br) || infosDomaine == null)
				return br;

			var societeId = infosDomaine.SocieteId;
			BusinessResult brEntreprise;
			var entrepriseFacturante = InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>(Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(societeId, out brEntreprise);
			br.Merge(brEntreprise);
			// A failed lookup, or a facturing company without a Dossier, stops the method before
			// anything is sent.
			if (!brEntreprise.IsSuccess || entrepriseFacturante.Dossier == null)
				return br;

			// A blank NomRelation falls back to a default subject built from today's short date.
			var objet = NomRelation;
			if (string.IsNullOrEmpty(objet))
			{
				objet = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ObjetGRCParDefaut", DateTime.Now.ToShortDateString());
			}

			// The event date is the context's working date, not today's date, and the sync state
			// depends on whether the context is on a central site.
			var autreGRC = new AutreGRC
			{
				Id = Guid.NewGuid(),
				Date = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail,
				Objet = objet,
				TypeAutre = GRCTypeAutreEnum.Courrier,
				SocieteId = societeId,
				EtatSynchroId = UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral ? EnumHelper.GetDataValue(CommonCst.EtatSynchro.Integrer) : EnumHelper.GetDataValue(CommonCst.EtatSynchro.NonSynchronise),
				SensAutre = GRCSensAutreEnum.Sortant
			};

			// The commercial-action period is attached only when its creation was ticked;
			// AutoriserCreationRelationGRCCourrierMailing has already refused that case without a
			// period.
			if (CreerActionCommercialeEstSelectionne)
			{
				autreGRC.ActionComPeriodeId = ActionCommercialePeriodeId;
			}

			var brCategorie = GenererCategorieGRCEnvoiCourrier();
			br.Merge(brCategorie);
			if (!brCategorie.IsSuccess)
				return br;

			autreGRC.CategorieId = brCategorie.Value;
			// Every id in ListeIdClientFournisseur becomes a tiers of the event, and the single
			// collaborator found above is its only collaborator.
			autreGRC.ListeTiersId.AddRange(ListeIdClientFournisseur);
			autreGRC.ListeCollaborateurId.Add(collaborateur.Id);

			// The event goes to the streaming service as a DataContract stream rewound to its
			// start; the stream is disposed once the call returns.
			var parametres = new EvenementGRCStreamParameters();
			var serializer = new DataContractSerializer(typeof(AutreGRC));
			using (parametres.InStream = new MemoryStream())
			{
				serializer.WriteObject(parametres.InStream, autreGRC);
				parametres.InStream.Position = 0;
				var response = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterAutre(parametres);
				br.Merge(response.Br);
			}
			return br;
		}

		/// <summary>
		/// Méthode de récupération de l'id de l'action commerciale
		/// </summary>
		/// <returns>L'identifiant de l'action commerciale</returns>
		private BusinessResult<Guid> GenererCategorieGRCEnvoiCourrier()
		{
			// Returns the id of the mailing category found by its code, creating it with a random
			// colour when missing. After any success the category cache is invalidated so later
			// list reads include a newly created category.
			var br = new BusinessResult<Guid>();
			var categorieListBr = InstanceFor<CategorielUIService>().DonnerListe();
			br.Merge(categorieListBr);
			if (br.IsSuccess)
			{
				var categorie = categorieListBr.Value.FirstOrDefault(x => Equals(x.Code, GestionComCst.CourrierMailing.CodeSujetCourrier));
				if (categorie == null)
				{
					categorie = new Categorie
					{
						Id = Guid.NewGuid(),
						Code = GestionComCst.CourrierMailing.CodeSujetCourrier,
						Libelle = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Publipostage"),
						Couleur = CouleurHelper.DonnerCouleurStringAleatoire(),
						Visibilite = true,
					};

					// A failed save leaves br unsuccessful, so no id is set and the caller stops.
					br.Merge(ServiceProviderHelper<IGRCService>.Instance.SauverCategorie(categorie));
				}

				if (br.IsSuccess)
				{
					br.Value = categorie.Id;
					InstanceFor<CategorielUIService>().InvaliderListe();
				}
			}
			return br;
		}

		/// <summary>
		/// Méthode de copie du fichier de publipostage modiele
		/// </summary>
		/// <param name="cheminRepertoireLettres"></param>
		/// <param name="nomDocument"></param>
		/// <returns></returns>
		private bool CopierFichierModeleMailing(string cheminRepertoireLettres, string nomDocument)
		{
			// Copies the base publipostage model under the requested name with the newer Word
			// extension and lists it. Returns true when the copy was made, false with a message
			// when the model is missing or the target name already exists; CreationDocument stops
			// on false.
			var annuler = true;
			if (File.Exists(cheminRepertoireLettres + GestionComCst.CourrierMailing.NomFichierBasePublipostage))
			{
				if (!File.Exists(cheminRepertoireLettres + nomDocument + GestionComCst.CourrierMailing.ExtensionWordx))
				{
					File.Copy(cheminRepertoireLettres + GestionComCst.CourrierMailing.NomFichierBasePublipostage,
							  cheminRepertoireLettres + nomDocument + GestionComCst.CourrierMailing.ExtensionWordx);
					var file = new FileInfo(cheminRepertoireLettres + nomDocument + GestionComCst.CourrierMailing.ExtensionWordx);
					CurrentItem.ListeDocument.AddEntity(ConvertirFileInfoEnInformationsDocument(file, TypeCourrierEnum.DocumentOuvertureExterne, NomIconeLogicielExterne));
				}
				else
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierDejaExistant", cheminRepertoireLettres + nomDocument +
																														 GestionComCst.CourrierMailing.ExtensionWordx));
					annuler = false;
				}
			}
			else
			{
				DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierMailingDocxNonPresent"));
				annuler = false;
			}
			return annuler;
		} 
		#endregion


		#region Annuler

		/// <summary>
		/// Gets the AnnulerCommand attached to this module instance.
		/// </summary>
		/// <value>The AnnulerCommand attached to this module instance.</value>
		public ViewCommand AnnulerCommand
		{
			get
			{
				return GetValue(AnnulerCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the Annuler command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Only a Yes answer cancels pending edits and closes the window; No leaves the wizard
			// where it is.
			if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.MessageAnnulation"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
			{
				e.EntityView.CancelEdit();
				UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.FermerFenetre();
			}
		}

		/// <summary>
		/// Gets the AnnulerCommand Property.
		/// </summary>
		/// <value>The AnnulerCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> AnnulerCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"AnnulerCommand",
				AnnulerCommandProperty_Execute);

		#endregion

		#region Précédent
		/// <summary>
		/// Gets the PrecedentCommand attached to this module instance.
		/// </summary>
		/// <value>The PrecedentCommand attached to this module instance.</value>
		public ViewCommand PrecedentCommand
		{
			get
			{
				return GetValue(PrecedentCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the Precedent command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{

			// Moves one step back; the search step has no earlier step. The step's Changing
			// handler still decides whether the move happens.
			switch (e.EntityView.EtapeFilAriane)
			{
				case EtapeFilArianeEnum.Recherche:
					break;
				case EtapeFilArianeEnum.SelectionTiers:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Recherche;
					break;
				case EtapeFilArianeEnum.SelectionDocument:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionTiers;
					break;
			}
		}

		/// <summary>
		/// Gets the PrecedentCommand Property.
		/// </summary>
		/// <value>The PrecedentCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> PrecedentCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"PrecedentCommand",
				PrecedentCommandProperty_Execute);

		#endregion

		#region Suivant
		/// <summary>
		/// Gets the SuivantCommand attached to this module instance.
		/// </summary>
		/// <value>The SuivantCommand attached to this module instance.</value>
		public ViewCommand SuivantCommand
		{
			get
			{
				return GetValue(SuivantCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the Suivant command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Moves one step forward; the document step is the last. Validation of the move is
			// done by the step's Changing handler, not here.
			switch (e.EntityView.EtapeFilAriane)
			{
				case EtapeFilArianeEnum.Recherche:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionTiers;
					break;
				case EtapeFilArianeEnum.SelectionTiers:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDocument;
					break;
				case EtapeFilArianeEnum.SelectionDocument:
					break;
			}
		}

		/// <summary>
		/// Gets the SuivantCommand Property.
		/// </summary>
		/// <value>The SuivantCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> SuivantCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"SuivantCommand",
				SuivantCommandProperty_Execute);

		#endregion

		#region Apercu

		/// <summary>
		/// Gets the ApercuCommand attached to this module instance.
		/// </summary>
		/// <value>The ApercuCommand attached to this module instance.</value>
		public ViewCommand ApercuCommand
		{
			get
			{
				return GetValue(ApercuCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the Apercu command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void ApercuCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Preview applies only to rows whose name contains the Word extension; other rows do
			// nothing.
			if (e.EntityView.CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord))
			{
				try
				{
					// Recipients are resolved and written to the default merge CSV before Word
					// merges the document with it, so the preview shows current data.
					e.EntityView.ChargerListeClientFournisseur();
					CourrierMailingUIRules.ExportFichierCSV(e.EntityView.ListeTiersPublipostage, string.Empty);
					using (var mergeWord = new MergeWord(true))
					{
						if (mergeWord.VerifierVersionOffice())
						{
							BusinessResult br;
							// The CSV path is the export folder under ProgramPath with the merge
							// file name appended by concatenation; every Word call in this module
							// uses this same path.
							mergeWord.Merge(e.EntityView.CurrentItem.ListeDocument.CurrentItem.Chemin, Path.Combine(ProgicielApplication.Current.ProgramPath, Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport) +
																		 GestionComCst.CourrierMailing.NomFichierFusionCSV, out br);
							e.EntityView.CheckBusinessResult(br);
						}
						else
						{
							DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.VersionOfficeNonCompatible"));
						}
					}
				}
				catch (IOException)
				{
					// An IOException anywhere in the block is reported with the open-CSV message.
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierCSVOuvert"));
				}
			}
		}

		/// <summary>
		/// Gets the ApercuCommand Property.
		/// </summary>
		/// <value>The ApercuCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> ApercuCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"ApercuCommand",
				ApercuCommandProperty_Execute);

		#endregion

		#region Imprimer Envoyer

		/// <summary>
		/// Gets the ImprimerEnvoyerCommand attached to this module instance.
		/// </summary>
		/// <value>The ImprimerEnvoyerCommand attached to this module instance.</value>
		public ViewCommand ImprimerEnvoyerCommand
		{
			get
			{
				return GetValue(ImprimerEnvoyerCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the ImprimerEnvoyer command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void ImprimerEnvoyerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Runs the document step on the selected row: Word and OpenOffice files are merged,
			// printed, mailed or opened; the export row writes the CSV to a chosen folder; any
			// other row opens label printing for the recipients' codes. Afterwards a GRC relation
			// may be recorded if br is still successful.
			var br = new BusinessResult();

			// Document rows are told apart by name, the export row by TypeCourrier; every other
			// row falls through to label printing.
			if (e.EntityView.CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord) || e.EntityView.CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionOpenOffice))
			{
				try
				{
					e.EntityView.ChargerListeClientFournisseur();
					CourrierMailingUIRules.ExportFichierCSV(e.EntityView.ListeTiersPublipostage, string.Empty);
					// With Word configured, only Word-named files are handled and
					// TypeDocumentCourantEstMessageElectronique picks mail or print; when that
					// flag is null nothing is merged. With any other processor the file is simply
					// opened by it.
					if (e.EntityView.ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 || e.EntityView.ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007)
					{
						if (e.EntityView.CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord))
						{

							var cheminFichierCSVFusion = Path.Combine(ProgicielApplication.Current.ProgramPath, Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport) + GestionComCst.CourrierMailing.NomFichierFusionCSV;
							if (e.EntityView.TypeDocumentCourantEstMessageElectronique != null)
							{
								if (e.EntityView.TypeDocumentCourantEstMessageElectronique.Value)
								{
									// E-mail path: Word opens the document against the CSV, then
									// the recipients are mailed using the column named by the
									// e-mail resource and the document name without its extension.
									using (var mergeWord = new MergeWord(true))
									{
										if (mergeWord.VerifierVersionOffice())
										{
											mergeWord.EditModel(e.EntityView.CurrentItem.ListeDocument.CurrentItem.Chemin, Path.Combine(ProgicielApplication.Current.ProgramPath, Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport) +
																							 GestionComCst.CourrierMailing.NomFichierFusionCSV, out br);
											if (e.EntityView.CheckBusinessResult(br))
											{
												mergeWord.InternalSendMail(e.EntityView.ListeTiersPublipostage, ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.EMail"), br, Path.GetFileNameWithoutExtension(e.EntityView.CurrentItem.ListeDocument.CurrentItem.Nom));
												e.EntityView.CheckBusinessResult(br);
											}
										}
										else
										{
											DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.VersionOfficeNonCompatible"));
										}
									}
								}
								else
								{
									// Print path: the document is merged with the CSV, then the
									// merged result is printed.
									using (var mergeWord = new MergeWord(false))
									{
										if (mergeWord.VerifierVersionOffice())
										{
											// The new PrintDocument serves only to read the
											// default printer's name, which is passed to Word.
											using (var pd = new System.Drawing.Printing.PrintDocument())
											{
												mergeWord.Merge(e.EntityView.CurrentItem.ListeDocument.CurrentItem.Chemin, cheminFichierCSVFusion, out br);
												if (e.EntityView.CheckBusinessResult(br))
												{
													mergeWord.Print(pd.PrinterSettings.PrinterName, out br);
													// Word is closed without saving, so the merged
													// result is not written back to the document file.
													QuitterWord(mergeWord);
												}
											}
										}
										else
										{
											DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.VersionOfficeNonCompatible"));
										}
									}
								}
							}
						}
					}
					else
					{
						// The configured program is started with the quoted file path as its only
						// argument; on this path nothing is merged, only the CSV export above
						// runs.
						var processCourrierMailing = new Process();
						var startInfoProcessCourrierMailing = new ProcessStartInfo
						{
							FileName = e.EntityView.ParametreCourrierMailing.CheminDuTraitementDeTexte,
							Arguments =
								"\"" + e.EntityView.CurrentItem.ListeDocument.CurrentItem.Chemin + "\""
						};
						processCourrierMailing.StartInfo = startInfoProcessCourrierMailing;
						processCourrierMailing.Start();
					}
				}
				catch (IOException)
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierCSVOuvert"));
				}
			}
			else if (e.EntityView.CurrentItem.ListeDocument.CurrentItem.TypeCourrier == TypeCourrierEnum.ExportFichierFusion)
			{
				// The export ends by closing the window, but the GRC step below still runs, with
				// br unchanged.
				TraiterExportFichierFusion(e);
			}
			else if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
			{
				// Label printing receives the recipients' codes, so ListeTiersPublipostage must
				// have been loaded when entering the document step.
				TiersInteropServiceProxy.Instance.OuvrirMaillingEtiquetteListeClient(e.EntityView.ListeTiersPublipostage.Select(x => x.Code));
			}
			else
			{
				TiersInteropServiceProxy.Instance.OuvrirMaillingEtiquetteListeFournisseur(e.EntityView.ListeTiersPublipostage.Select(x => x.Code));
			}

			// The relation is considered only when no earlier step failed; br is only set by the
			// Word calls above.
			if (e.EntityView.CheckBusinessResult(br))
			{
				br.Merge(e.EntityView.AutoriserCreationRelationGRCCourrierMailing(e.EntityView.GenereRelationEstSelectionne, e.EntityView.CreerActionCommercialeEstSelectionne, e.EntityView.ActionCommercialePeriodeId));
				e.EntityView.CheckBusinessResult(br);
			}
		}

		/// <summary>
		/// Méthode de traitement de l'export fichier fusion
		/// </summary>
		/// <param name="e"></param>
		private static void TraiterExportFichierFusion(ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Asks for a folder; on success writes the CSV there, tells the user, opens the folder
			// through the shell and closes the window. A null folder value does nothing.
			var folder = FileDialog.SelectFolder();
			if (e.EntityView.CheckBusinessResult(folder))
			{
				if (folder.Value != null)
				{
					e.EntityView.ChargerListeClientFournisseur();
					CourrierMailingUIRules.ExportFichierCSV(e.EntityView.ListeTiersPublipostage, folder.Value.FullName);

					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierGenere", folder.Value.FullName), MessageBoxButton.OK);

					Process.Start(folder.Value.FullName);
					UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.FermerFenetre();
				}
			}
		}

		/// <summary>
		/// Méthode de fermeture de process Word
		/// </summary>
		/// <param name="mergeDocumentWord">Document word en cours</param>
		private static void QuitterWord(MergeWord mergeDocumentWord)
		{
			// Closes Word without saving changes, leaving the document file as it was before the
			// merge.
			mergeDocumentWord.Quit(WdSaveOptions.wdDoNotSaveChanges);
		}

		/// <summary>
		/// Gets the ImprimerEnvoyerCommand Property.
		/// </summary>
		/// <value>The ImprimerEnvoyerCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> ImprimerEnvoyerCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"ImprimerEnvoyerCommand",
				ImprimerEnvoyerCommandProperty_Execute);

		/// <summary>
		/// Méthode de création  de l'action commercial
		/// </summary>
		/// <returns></returns>
		private BusinessResult AutoriserCreationRelationGRCCourrierMailing(bool genererRelationGRC, bool creerActionCommercialeEstSelectionne, Guid? actionCommercialePeriodeId)
		{
			// Creates the GRC relation only when the toggle is on. If a commercial action was
			// requested without a period, the user is told and nothing is created, and the
			// returned result stays successful.
			var br = new BusinessResult();
			if (genererRelationGRC)
			{
				if (creerActionCommercialeEstSelectionne && !actionCommercialePeriodeId.HasValue)
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ActionCommercialeNonSelectionne"));
				}
				else
				{
					br.Merge(CreerRelationGRCCourrierMailing());
				}
			}

			return br;
		}

		#endregion

		#region Chercher traitement de texte installé

		/// <summary>
		/// Gets the ChercherTraitementDeTexteCommand attached to this module instance.
		/// </summary>
		/// <value>The ChercherTraitementDeTexteCommand attached to this module instance.</value>
		public ViewCommand ChercherTraitementDeTexteCommand
		{
			get
			{
				return GetValue(ChercherTraitementDeTexteCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the ChercherTraitementDeTexte command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void ChercherTraitementDeTexteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Forcing opens the settings dialog even when exactly one program is found.
			e.EntityView.ChercherTraitementDeTexte(true);
			// Two rows or fewer means only fixed rows or nothing were listed, so the folder is
			// read again with the new program.
			if (e.EntityView.CurrentItem.ListeDocument.Count <= 2)
			{
				e.EntityView.RecupererFichiers();
			}
		}

		/// <summary>
		/// Gets the ChercherTraitementDeTexteCommand Property.
		/// </summary>
		/// <value>The ChercherTraitementDeTexteCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> ChercherTraitementDeTexteCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"ChercherTraitementDeTexteCommand",
				ChercherTraitementDeTexteCommandProperty_Execute);
		#endregion

		#region Charger Document

		/// <summary>
		/// Gets the ChargerDocumentCommand attached to this module instance.
		/// </summary>
		/// <value>The ChargerDocumentCommand attached to this module instance.</value>
		public ViewCommand ChargerDocumentCommand
		{
			get
			{
				return GetValue(ChargerDocumentCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the ChargerDocument command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void ChargerDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// Files are picked starting in the shared documents folder; each Word or OpenOffice
			// file is copied into the letters folder and listed, and any other file leads to one
			// message after the loop.
			var selectionFichiers = FileDialog.SelectFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), true, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieParamTraitementDeTexteCourrierMailingForm.SelectionTraitementDeTexte"));
			if (e.EntityView.CheckBusinessResult(selectionFichiers) && selectionFichiers.Value != null)
			{
				var typeCourierNonReconnu = true;
				var documentChargee = false;
				foreach (var cheminFichier in selectionFichiers.Value)
				{
					if (cheminFichier.Contains(GestionComCst.CourrierMailing.ExtensionWord) || cheminFichier.Contains(GestionComCst.CourrierMailing.ExtensionOpenOffice))
					{
						var file = new FileInfo(cheminFichier);
						// The target is the letters folder derived from the application path, the
						// same one RecupererFichiers lists.
						var chemin = ProgicielApplication.Current.ApplicationPath.Replace(GestionComCst.CourrierMailing.Client, GestionComCst.CourrierMailing.Lettres) + "\\" + file.Name;
						// A new name gets a row at once; an existing name is overwritten only
						// after a Yes, and no row is added because one already exists.
						if (!File.Exists(chemin))
						{
							File.Copy(cheminFichier, chemin);
							var newFile = new FileInfo(chemin);
							e.EntityView.CurrentItem.ListeDocument.AddEntity(ConvertirFileInfoEnInformationsDocument(newFile, TypeCourrierEnum.DocumentOuvertureExterne, e.EntityView.NomIconeLogicielExterne));
						}
						else
						{
							if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.MessageFichierExistant", file.Name), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
							{
								File.Delete(chemin);
								File.Copy(cheminFichier, chemin);
							}
						}
						documentChargee = true;
					}
					else
					{
						// Set to false when a picked file is neither Word nor OpenOffice; the
						// check after the loop shows the message when it is false.
						typeCourierNonReconnu = false;
					}
				}

				if (!typeCourierNonReconnu)
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.DocumentNonReconnu"));
				}
				// The view is refreshed when at least one document file was handled, a refused
				// overwrite included.
				if (documentChargee)
				{
					e.EntityView.EndEdit();
					e.EntityView.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets the ChargerDocumentCommand Property.
		/// </summary>
		/// <value>The ChargerDocumentCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> ChargerDocumentCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"ChargerDocumentCommand",
				ChargerDocumentCommandProperty_Execute);

		#endregion

		#region Création de document

		/// <summary>
		/// Gets the CreationDocumentCommand attached to this module instance.
		/// </summary>
		/// <value>The CreationDocumentCommand attached to this module instance.</value>
		public ViewCommand CreationDocumentCommand
		{
			get
			{
				return GetValue(CreationDocumentCommandProperty);
			}
		}

		/// <summary>
		/// Execution of the CreationDocument command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private static void CreationDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCourrierMailingModule> e)
		{
			// The dialog starts from the saved processor and an empty name; the type chosen there
			// drives the branch below for this document only.
			var paramModeleCourrierMailingUi = new ParamDocumentCourrierMailingUI
			{
				TypeTraitementDeTexte = e.EntityView.ParametreCourrierMailing.TypeTraitementDeTexte,
				NomDocument = string.Empty
			};
			// New documents go to the letters folder under ProgramPath.
			var cheminFichier = Path.Combine(ProgicielApplication.Current.ProgramPath, GestionComCst.CourrierMailing.Lettres) + @"\";
			if (UIFormProxy<SaisieParamModeleCourrierMailingProxy>.Instance.ShowDialog(paramModeleCourrierMailingUi) == DialogResult.Ok)
			{
				// Recipients are resolved as soon as the dialog returns Ok, even when no program
				// is chosen.
				e.EntityView.ChargerListeClientFournisseur();
				if (paramModeleCourrierMailingUi.TypeTraitementDeTexte != TypeTraitementDeTexteEnum.Aucun)
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.InformationNouveauDocument"));
					try
					{
						CourrierMailingUIRules.ExportFichierCSV(e.EntityView.ListeTiersPublipostage, string.Empty);
						// Stops when the model is missing or the name is taken; both cases have
						// already shown a message.
						if (!e.EntityView.CopierFichierModeleMailing(cheminFichier, paramModeleCourrierMailingUi.NomDocument))
							return;

						// Word opens the copy with the merge CSV attached; any other choice opens
						// it with the configured program, which is the saved path rather than the
						// one picked in the dialog.
						if (paramModeleCourrierMailingUi.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 ||
							paramModeleCourrierMailingUi.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007)
						{
							using (var mergeWord = new MergeWord(true))
							{
								if (mergeWord.VerifierVersionOffice())
								{
									BusinessResult br;
									mergeWord.EditModel(cheminFichier + paramModeleCourrierMailingUi.NomDocument + GestionComCst.CourrierMailing.ExtensionWordx,
													 Path.Combine(ProgicielApplication.Current.ProgramPath, Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport) + GestionComCst.CourrierMailing.NomFichierFusionCSV, out br);
									e.EntityView.CheckBusinessResult(br);
								}
								else
								{
									DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.VersionOfficeNonCompatible"));
								}
							}
						}
						else
						{
							using (var processCourrierMailing = new Process())
							{
								var startInfoProcessCourrierMailing = new ProcessStartInfo
								{
									FileName = e.EntityView.ParametreCourrierMailing.CheminDuTraitementDeTexte,
									Arguments = "\"" + cheminFichier + paramModeleCourrierMailingUi.NomDocument + GestionComCst.CourrierMailing.ExtensionWordx + "\""
								};
								processCourrierMailing.StartInfo = startInfoProcessCourrierMailing;
								processCourrierMailing.Start();
							}
						}
					}
					catch (IOException)
					{
						DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierCSVOuvert"));
					}
				}
			}
		}

		/// <summary>
		/// Gets the CreationDocumentCommand Property.
		/// </summary>
		/// <value>The CreationDocumentCommand Property.</value>
		public static readonly new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule> CreationDocumentCommandProperty = new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewCommandProperty<SaisieCourrierMailingModule>(
				"CreationDocumentCommand",
				CreationDocumentCommandProperty_Execute);

		#endregion

		#region Modifier Document

		/// <summary>
		/// Gets the ModifierDocumentCommand Property.
		/// </summary>
		/// <value>The ModifierDocumentCommand Property.</value>
		public static readonly RoutedCommand ModifierDocumentCommand = new RoutedCommand("ModifierDocumentCommand", typeof(Lanlavik.Windows.Input.Primitives.ActionBase));

		/// <summary>
		/// Execution of the ModifierDocument command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void ModifierDocumentCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// The row is read before recipients are loaded; rows that are neither Word nor
			// OpenOffice still cause the recipient load but nothing else.
			InformationsCourrierUI doc = CurrentItem.ListeDocument.CurrentItem.Entity;
			ChargerListeClientFournisseur();

			if (doc.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord) || doc.Nom.Contains(GestionComCst.CourrierMailing.ExtensionOpenOffice))
			{
				try
				{
					CourrierMailingUIRules.ExportFichierCSV(ListeTiersPublipostage, string.Empty);
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ModificationCourrierExterne"));
					// Word editing with the merge CSV happens only when a Word file meets a Word
					// setting; any other combination opens the file with the configured program.
					if (doc.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord) &&
						(ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 || ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007))
					{
						using (var mergeWord = new MergeWord(true))
						{
							if (mergeWord.VerifierVersionOffice())
							{
								BusinessResult br;
								mergeWord.EditModel(doc.Chemin, Path.Combine(ProgicielApplication.Current.ProgramPath, Lanlavik.GC.Common.CommonCst.DossierExport.NomDossierRacineExport) + GestionComCst.CourrierMailing.NomFichierFusionCSV, out br);
								CheckBusinessResult(br);
							}
							else
							{
								DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.VersionOfficeNonCompatible"));
							}
						}
					}
					else
					{

						using (var processCourrierMailing = new Process())
						{
							var startInfoProcessCourrierMailing = new ProcessStartInfo
							{
								FileName = ParametreCourrierMailing.CheminDuTraitementDeTexte,
								Arguments = "\"" + doc.Chemin + "\""
							};
							processCourrierMailing.StartInfo = startInfoProcessCourrierMailing;
							processCourrierMailing.Start();
						}
					}
				}
				catch (IOException)
				{
					DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierCSVOuvert"));
				}
			}
		}

		#endregion

		#region Dupliquer Document

		/// <summary>
		/// Gets the DupliquerDocumentCommand Property.
		/// </summary>
		/// <value>The DupliquerDocumentCommand Property.</value>
		public static readonly RoutedCommand DupliquerDocumentCommand = new RoutedCommand("DupliquerDocumentCommand", typeof(Lanlavik.Windows.Input.Primitives.ActionBase));

		/// <summary>
		/// Execution of the DupliquerDocument command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void DupliquerDocumentCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Duplicates a Word document under a new name in the letters folder under ProgramPath,
			// with the original name shown in the dialog. Non-Word rows are ignored after the
			// dialog, and an existing target name makes File.Copy throw.
			var paramDuplicationCourrierUi = new ParamDuplicationCourrierUI();
			paramDuplicationCourrierUi.NomFichierOrigine = CurrentItem.ListeDocument.CurrentItem.Nom;
			if (UIFormProxy<SaisieDuplicationCourrierFormProxy>.Instance.ShowDialog(paramDuplicationCourrierUi) == DialogResult.Ok)
			{
				var chemin = Path.Combine(ProgicielApplication.Current.ProgramPath, GestionComCst.CourrierMailing.Lettres) + @"\";
				if (CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord))
				{
					File.Copy(CurrentItem.ListeDocument.CurrentItem.Chemin, chemin + paramDuplicationCourrierUi.NomNouveauFichier + GestionComCst.CourrierMailing.ExtensionWord);
					var file = new FileInfo(chemin + paramDuplicationCourrierUi.NomNouveauFichier + GestionComCst.CourrierMailing.ExtensionWord);
					CurrentItem.ListeDocument.AddEntity(ConvertirFileInfoEnInformationsDocument(file, TypeCourrierEnum.DocumentOuvertureExterne, NomIconeLogicielExterne));
				}
			}
		}

		#endregion

		#region Supprimer Document

		/// <summary>
		/// Gets the SupprimerDocumentCommand Property.
		/// </summary>
		/// <value>The SupprimerDocumentCommand Property.</value>
		public static readonly RoutedCommand SupprimerDocumentCommand = new RoutedCommand("SupprimerDocumentCommand", typeof(Lanlavik.Windows.Input.Primitives.ActionBase));

		/// <summary>
		/// Execution of the SupprimerDocument command.
		/// </summary>
		/// <param name="sender">IGNORE</param>
		/// <param name="e">Paramêtre de l'évènement</param>
		private void SupprimerDocumentCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// After confirmation the file is deleted from disk before its row is removed inside a
			// BeginEdit/EndEdit pair on the list.
			if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.ConfirmationSuppression", CurrentItem.ListeDocument.CurrentItem.Nom), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
			{
				File.Delete(CurrentItem.ListeDocument.CurrentItem.Chemin);
				CurrentItem.ListeDocument.BeginEdit();
				CurrentItem.ListeDocument.Remove(CurrentItem.ListeDocument.CurrentItem);
				CurrentItem.ListeDocument.EndEdit();
			}
		} 
		#endregion


		#region NomsEtapesCourrierMailling : dictionnaire qui lie nom des étapes (affichés dans le fil d'ariane) aux valeurs d'ornementation et différe s'il s'agit d'un client ou d'un fournisseur

		/// <summary>
		/// Gets NomsEtapesCourrierMailling Property.
		/// </summary>
		/// <value>NomsEtapesCourrierMailling Property.</value>
		private Dictionary<int, string> nomsEtapesCourrierMaillingProperty = new Dictionary<int, string>();

		/// <summary>
		/// Gets or sets NomsEtapesCourrierMailling Property.
		/// </summary>
		/// <value>NomsEtapesCourrierMailling Property.</value>
		public Dictionary<int, string> NomsEtapesCourrierMailling
		{
			get
			{
				// Holds the step names shown in the breadcrumb; InitialiserCourrierMailing
				// replaces it with names chosen from the GRC module state and TypeTiers.
				return nomsEtapesCourrierMaillingProperty;
			}
			set
			{
				nomsEtapesCourrierMaillingProperty = value;
			}
		}
		#endregion

		#region CourrierMailingSection

		/// <summary>
		/// Interface d'edition fiche
		/// </summary>
		public CourrierMailingSectionEnum CourrierMailingSection
		{
			get
			{
				return GetValue(CourrierMailingSectionProperty);
			}
			set
			{
				SetValue(CourrierMailingSectionProperty, value);
			}
		}

		/// <summary>
		/// CourrierMailingSection Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, CourrierMailingSectionEnum> CourrierMailingSectionProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, CourrierMailingSectionEnum>(
				"CourrierMailingSection");
		#endregion

		#region EtapeFilAriane

		/// <summary>
		/// Etape dans le Fil d'Ariane
		/// </summary>
		public EtapeFilArianeEnum EtapeFilAriane
		{
			get
			{
				return GetValue(EtapeFilArianeProperty);
			}
			set
			{
				SetValue(EtapeFilArianeProperty, value);
			}
		}

		/// <summary>
		/// EtapeFilAriane Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, EtapeFilArianeEnum> EtapeFilArianeProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, EtapeFilArianeEnum>(
				"EtapeFilAriane");
		#endregion

		#region TravauxClientModule

		/// <summary>
		/// Module client
		/// </summary>
		public Lanlavik.GC.GestionCom.Tiers.TravauxClientModule TravauxClientModule
		{
			get
			{
				return GetValue(TravauxClientModuleProperty);
			}
			set
			{
				SetValue(TravauxClientModuleProperty, value);
			}
		}

		/// <summary>
		/// TravauxClientModule Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Lanlavik.GC.GestionCom.Tiers.TravauxClientModule> TravauxClientModuleProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Lanlavik.GC.GestionCom.Tiers.TravauxClientModule>(
				"TravauxClientModule");
		#endregion

		#region TravauxFournisseurModule

		/// <summary>
		/// Module fournisseur
		/// </summary>
		public Lanlavik.GC.GestionCom.Tiers.TravauxFournisseurModule TravauxFournisseurModule
		{
			get
			{
				return GetValue(TravauxFournisseurModuleProperty);
			}
			set
			{
				SetValue(TravauxFournisseurModuleProperty, value);
			}
		}

		/// <summary>
		/// TravauxFournisseurModule Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Lanlavik.GC.GestionCom.Tiers.TravauxFournisseurModule> TravauxFournisseurModuleProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Lanlavik.GC.GestionCom.Tiers.TravauxFournisseurModule>(
				"TravauxFournisseurModule");
		#endregion

		#region TypeTiers

		/// <summary>
		/// Fournisseur ou client
		/// </summary>
		public Tiers.TypeTiersEnum TypeTiers
		{
			get
			{
				return GetValue(TypeTiersProperty);
			}
			set
			{
				SetValue(TypeTiersProperty, value);
			}
		}

		/// <summary>
		/// TypeTiers Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Tiers.TypeTiersEnum> TypeTiersProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Tiers.TypeTiersEnum>(
				"TypeTiers");
		#endregion

		#region OuvertureDepuisRuban

		/// <summary>
		/// Permet de savoir si la ui est ouverte depuis le ruban
		/// </summary>
		public bool OuvertureDepuisRuban
		{
			get
			{
				return GetValue(OuvertureDepuisRubanProperty);
			}
			set
			{
				SetValue(OuvertureDepuisRubanProperty, value);
			}
		}

		/// <summary>
		/// OuvertureDepuisRuban Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool> OuvertureDepuisRubanProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool>(
				"OuvertureDepuisRuban");
		#endregion

		#region FormEtiquetteEnveloppe

		/// <summary>
		/// Nom de la form des enveloppes
		/// </summary>
		public string FormEtiquetteEnveloppe
		{
			get
			{
				return GetValue(FormEtiquetteEnveloppeProperty);
			}
			set
			{
				SetValue(FormEtiquetteEnveloppeProperty, value);
			}
		}

		/// <summary>
		/// FormEtiquetteEnveloppe Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string> FormEtiquetteEnveloppeProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string>(
				"FormEtiquetteEnveloppe");
		#endregion

		#region LigneEtiquetteEnveloppeSelectionne

		/// <summary>
		/// Permet de savoir si la ligne etiquette enveloppe est sélectionné
		/// </summary>
		[DependOn("CurrentItem.ListeDocument.CurrentPosition")]
		public Rights.RightType LigneEtiquetteEnveloppeSelectionne
		{
			get
			{
				// Editable only while the current row's name equals, by ordinal comparison, the
				// envelope/label resource text that LectureFichiers gives that row; any other row
				// makes the envelope fields merely Visible.
				if (!string.Equals(CurrentItem.ListeDocument.CurrentItem.Nom, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.EtiquetteEnveloppe"), StringComparison.Ordinal))
				{
					return RightType.Visible;
				}
				return RightType.Editable;
			}
		}

		/// <summary>
		/// LigneEtiquetteEnveloppeSelectionne Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Rights.RightType> LigneEtiquetteEnveloppeSelectionneProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Rights.RightType>(
			"LigneEtiquetteEnveloppeSelectionne");

		#endregion


		#region ParamTraitementDeTexte

		/// <summary>
		/// Paramètre du traitement de texte
		/// </summary>
		public ParamTypeTraitementDeTexteUI ParamTraitementDeTexte
		{
			get
			{
				return GetValue(ParamTraitementDeTexteProperty);
			}
			set
			{
				SetValue(ParamTraitementDeTexteProperty, value);
			}
		}

		/// <summary>
		/// ParamTraitementDeTexte Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, ParamTypeTraitementDeTexteUI> ParamTraitementDeTexteProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, ParamTypeTraitementDeTexteUI>(
				"ParamTraitementDeTexte");
		#endregion

		#region ParametreCourrierMailing

		/// <summary>
		/// Le paramêtre des courriers mailings
		/// </summary>
		public ParamCourrierMailing ParametreCourrierMailing
		{
			get
			{
				return GetValue(ParametreCourrierMailingProperty);
			}
			set
			{
				SetValue(ParametreCourrierMailingProperty, value);
			}
		}

		/// <summary>
		/// ParametreCourrierMailing Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, ParamCourrierMailing> ParametreCourrierMailingProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, ParamCourrierMailing>(
				"ParametreCourrierMailing");
		#endregion

		#region ListeTiersPublipostage

		/// <summary>
		/// Liste des tiers de publipostage de la sélection en cours
		/// </summary>
		public List<TiersPublipostage> ListeTiersPublipostage
		{
			get
			{
				return GetValue(ListeTiersPublipostageProperty);
			}
			set
			{
				SetValue(ListeTiersPublipostageProperty, value);
			}
		}

		/// <summary>
		/// ListeTiersPublipostage Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Collections.Generic.List<TiersPublipostage>> ListeTiersPublipostageProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Collections.Generic.List<TiersPublipostage>>(
				"ListeTiersPublipostage");
		#endregion

		#region ListeIdClientFournisseur

		/// <summary>
		/// Liste des identifiants des tiers de publipostage de la sélection en cours
		/// </summary>
		public List<Guid> ListeIdClientFournisseur
		{
			get
			{
				// No setter: callers clear and refill this list in place, and each refill is
				// followed by setting ListeTiersPublipostageEstAJour to false.
				return GetValue(ListeIdClientFournisseurProperty);
			}
		}

		/// <summary>
		/// ListeIdClientFournisseur Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Collections.Generic.List<Guid>> ListeIdClientFournisseurProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Collections.Generic.List<Guid>>(
				"ListeIdClientFournisseur", new List<Guid>());
		#endregion

		#region ListeAJour

		/// <summary>
		/// Permet de savoir si la liste des tiers de publipostages est à jour
		/// </summary>
		public bool ListeTiersPublipostageEstAJour
		{
			// Starts true; it turns false when the id list is refilled, and true again after a
			// successful record load or a contact opening.
			get
			{
				return GetValue(ListeTiersPublipostageEstAJourProperty);
			}
			set
			{
				SetValue(ListeTiersPublipostageEstAJourProperty, value);
			}
		}

		/// <summary>
		/// ListeTiersPublipostageEstAJour Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool> ListeTiersPublipostageEstAJourProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool>(
				"ListeTiersPublipostageEstAJour", true);
		#endregion

		#region VisibiliteBoutonPrecedant

		/// <summary>
		/// Permet de gèrer la visibilité du bouton précédant
		/// </summary>
		[DependOn("EtapeFilAriane")]
		public Visibility VisibiliteBoutonPrecedant
		{
			get
			{
				// Hidden on the search step and for any other step value; shown on the recipient
				// and document steps.
				switch (EtapeFilAriane)
				{
					case EtapeFilArianeEnum.Recherche:
						return Visibility.Hidden;

					case EtapeFilArianeEnum.SelectionTiers:
						return Visibility.Visible;

					case EtapeFilArianeEnum.SelectionDocument:
						return Visibility.Visible;

					default:
						return Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// VisibiliteBoutonPrecedant Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility> VisibiliteBoutonPrecedantProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility>(
			"VisibiliteBoutonPrecedant");
		#endregion

		#region VisibiliteBoutonSuivant

		/// <summary>
		/// Permet de gèrer la visibilité du bouton suivant
		/// </summary>
		[DependOn("EtapeFilAriane")]
		public Visibility VisibiliteBoutonSuivant
		{
			get
			{
				// Shown on the search and recipient steps; hidden on the document step and for any
				// other step value.
				switch (EtapeFilAriane)
				{
					case EtapeFilArianeEnum.Recherche:
						return Visibility.Visible;

					case EtapeFilArianeEnum.SelectionTiers:
						return Visibility.Visible;

					case EtapeFilArianeEnum.SelectionDocument:
						return Visibility.Hidden;

					default:
						return Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// VisibiliteBoutonSuivant Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility> VisibiliteBoutonSuivantProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility>(
			"VisibiliteBoutonSuivant");
		#endregion

		#region VisibiliteBoutonImprimerEnvoyer

		/// <summary>
		/// Permet de gèrer la visibilité du bouton imprimer/envoyer
		/// </summary>
		[DependOn("EtapeFilAriane")]
		public Visibility VisibiliteBoutonImprimerEnvoyer
		{
			get
			{
				// Hidden on the first two steps; the document step and any other step value show
				// it.
				switch (EtapeFilAriane)
				{
					case EtapeFilArianeEnum.Recherche:
						return Visibility.Hidden;

					case EtapeFilArianeEnum.SelectionTiers:
						return Visibility.Hidden;

					case EtapeFilArianeEnum.SelectionDocument:
						return Visibility.Visible;

					default:
						return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// VisibiliteBoutonImprimerEnvoyer Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility> VisibiliteBoutonImprimerEnvoyerProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility>(
			"VisibiliteBoutonImprimerEnvoyer");
		#endregion

		#region VisibiliteBoutonApercu

		/// <summary>
		/// Permet de gèrer la visibilité du bouton aperçu
		/// </summary>
		[DependOn("EtapeFilAriane")]
		[DependOn("ParametreCourrierMailing.TypeTraitementDeTexte")]
		public Visibility VisibiliteBoutonApercu
		{
			get
			{
				// Shown only with a Word setting or no program, on the document step with a
				// Word-named row selected; the switch's default branch also shows it. Any other
				// processor, or no settings yet, hides it.
				if (ParametreCourrierMailing != null)
				{
					if (ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2007 ||
						 ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Word2003 ||
						 ParametreCourrierMailing.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.Aucun)
					{
						switch (EtapeFilAriane)
						{
							case EtapeFilArianeEnum.Recherche:
								return Visibility.Hidden;

							case EtapeFilArianeEnum.SelectionTiers:
								return Visibility.Hidden;

							case EtapeFilArianeEnum.SelectionDocument:
								return CurrentItem.ListeDocument.CurrentItem != null && CurrentItem.ListeDocument.CurrentItem.Nom.Contains(GestionComCst.CourrierMailing.ExtensionWord) ? Visibility.Visible : Visibility.Hidden;

							default:
								return Visibility.Visible;
						}
					}
				}
				return Visibility.Hidden;
			}
		}

		/// <summary>
		/// VisibiliteBoutonApercu Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility> VisibiliteBoutonApercuProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, Visibility>(
			"VisibiliteBoutonApercu");
		#endregion

		#region TitreGRCGRF

		/// <summary>
		/// Titre du groupe de propriété Relations GRC
		/// </summary>
		public string TitreGRCGRF
		{
			get
			{
				// Joins the relation title with the client or supplier word; any TypeTiers other
				// than Client gets the supplier word.
				return
					ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.GestionRelation") +
					ApplicationResources.Instance.GetString(TypeTiers == Tiers.TypeTiersEnum.Client ? "GestionCom.GRC.SaisieCourrierMailing.Client" : "GestionCom.GRC.SaisieCourrierMailing.Fournisseur");
			}
		}
		#endregion

		#region LibelleGRC

		/// <summary>
		/// Libellé de la generation GRC
		/// </summary>
		public string LibelleGRC
		{
			get
			{
				// Same client/supplier choice as TitreGRCGRF, applied to the generation label.
				return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.GenererRelation") + ApplicationResources.Instance.GetString(TypeTiers == Tiers.TypeTiersEnum.Client ? "GestionCom.GRC.SaisieCourrierMailing.Client" : "GestionCom.GRC.SaisieCourrierMailing.Fournisseur");
			}
		}
		#endregion

		#region ActionCommercialePeriodeId

		/// <summary>
		/// La période de l'action commercial
		/// </summary>
		public Guid? ActionCommercialePeriodeId
		{
			get
			{
				return GetValue(ActionCommercialePeriodeIdProperty);
			}
			set
			{
				SetValue(ActionCommercialePeriodeIdProperty, value);
			}
		}

		/// <summary>
		/// ActionCommercialePeriodeId Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Nullable<System.Guid>> ActionCommercialePeriodeIdProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, System.Nullable<System.Guid>>(
				"ActionCommercialePeriodeId");
		#endregion

		#region GenereRelationEstSelectionne

		/// <summary>
		/// Permet de savoir si le toogle relation GRC est activé
		/// </summary>
		public bool GenereRelationEstSelectionne
		{
			get
			{
				return GetValue(GenereRelationEstSelectionneProperty);
			}
			set
			{
				SetValue(GenereRelationEstSelectionneProperty, value);
			}
		}

		/// <summary>
		/// GenereRelationEstSelectionne Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool> GenereRelationEstSelectionneProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool>(
				"GenereRelationEstSelectionne");

		#endregion

		#region GenererRelationRightType

		/// <summary>
		/// Permet de savoir si le groupe des relations GRC doit être grisé en fonction du booléen GenereRelationEstSelectionne
		/// </summary>
		[DependOn("GenereRelationEstSelectionne")]
		public Rights.RightType GenererRelationRightType
		{
			get
			{
				// While the relation toggle is off the group is only Visible; ticking it makes the
				// group Editable.
				if (!GenereRelationEstSelectionne)
				{
					return RightType.Visible;
				}
				return RightType.Editable;
			}
		}
		#endregion

		#region VisibiliteGenerationRelationClient

		/// <summary>
		/// Permet de savoir si la génération de relation client doit être visible à l'utilisateur
		/// </summary>
		public Visibility VisibiliteGenerationRelationClient
		{
			get
			{
				// Follows the GRC module flag of the dossier context; without the module the
				// relation fields are collapsed and take no layout space.
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleGRCActif)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}
		#endregion

		#region NomRelation

		/// <summary>
		/// Nom de la relation GRC
		/// </summary>
		public string NomRelation
		{
			get
			{
				return GetValue(NomRelationProperty);
			}
			set
			{
				SetValue(NomRelationProperty, value);
			}
		}

		/// <summary>
		/// NomRelation Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string> NomRelationProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string>(
				"NomRelation");
		#endregion

		#region CreerActionCommercialeEstSelectionne

		/// <summary>
		/// Le choix de création d'une action commerciale
		/// </summary>
		public bool CreerActionCommercialeEstSelectionne
		{
			get
			{
				return GetValue(CreerActionCommercialeEstSelectionneProperty);
			}
			set
			{
				SetValue(CreerActionCommercialeEstSelectionneProperty, value);
			}
		}

		/// <summary>
		/// CreerActionCommercialeEstSelectionne Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool> CreerActionCommercialeEstSelectionneProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool>(
				"CreerActionCommercialeEstSelectionne");
		#endregion

		#region NomIconeLogicielExterne

		/// <summary>
		/// Nom de l'icone du logiciel externe qu'on veut ouvrir
		/// </summary>
		public string NomIconeLogicielExterne
		{
			get
			{
				return GetValue(NomIconeLogicielExterneProperty);
			}
			set
			{
				SetValue(NomIconeLogicielExterneProperty, value);
			}
		}

		/// <summary>
		/// NomIconeLogicielExterne Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string> NomIconeLogicielExterneProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, string>(
				"NomIconeLogicielExterne");
		#endregion

		#region CreerActionCommercialeRightType

		/// <summary>
		/// Methode pour savoir si les champs de création d'une action commerciale sont actif
		/// </summary>
		[DependOn("CreerActionCommercialeEstSelectionne")]
		public Rights.RightType CreerActionCommercialeRightType
		{
			get
			{
				// Same rule as GenererRelationRightType, driven by the commercial-action toggle.
				if (!CreerActionCommercialeEstSelectionne)
				{
					return RightType.Visible;
				}
				return RightType.Editable;
			}
		}
		#endregion

		#region EstSauvegardeFormatStateAutoriser
		/// <summary>
		/// Permet de savoir si la sauvegarde du format d'état est autorisée
		/// </summary>
		private bool EstSauvegardeFormatStateAutoriser { get; set; }
		#endregion

		#region TypeDocumentCourantEstMessageElectronique
		/// <summary>
		/// Booléen permettant de déterminer si un document word est un mail ou un document lambda
		/// </summary>
		public bool? TypeDocumentCourantEstMessageElectronique
		{
			get
			{
				return GetValue(TypeDocumentCourantEstMessageElectroniqueProperty);
			}
			set
			{
				SetValue(TypeDocumentCourantEstMessageElectroniqueProperty, value);
			}
		}

		/// <summary>
		/// TypeDocumentCourantEstMessageElectronique Property.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool?> TypeDocumentCourantEstMessageElectroniqueProperty =
			new ViewBase<ItemOfEntity<CourrierMailingUI>>.ViewValueProperty<SaisieCourrierMailingModule, bool?>(
				"TypeDocumentCourantEstMessageElectronique");
		/// <summary>
		/// Icone du bouton suivant le type de document
		/// </summary>
		[DependOn("TypeDocumentCourantEstMessageElectronique")]
		public object IconeImprimerEnvoyer
		{
			get
			{
				// Null, as before any document was classified, shows the print icon, just like
				// false.
				if (TypeDocumentCourantEstMessageElectronique != null)
				{
					if (!TypeDocumentCourantEstMessageElectronique.Value)
					{
						return Application.Current.Resources["IconeImprimer"];
					}

					return Application.Current.Resources["IconeEnvoyerMail"];

				}
				return Application.Current.Resources["IconeImprimer"];
			}
		}

		/// <summary>
		/// Libelle du bouton suivant le type de document et l'étape en cours
		/// </summary>
		[DependOn("TypeDocumentCourantEstMessageElectronique")]
		[DependOn("EtapeFilAriane")]
		public string LibelleImprimerEnvoyer
		{
			get
			{
				// Send takes precedence; otherwise the export row gets the export label and every
				// other case the print label. The null checks cover the time before the document
				// list is filled.
				if (TypeDocumentCourantEstMessageElectronique != null)
				{
					if (TypeDocumentCourantEstMessageElectronique.Value)
					{
						return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Envoyer");
					}

				}
				if (CurrentItem != null && CurrentItem.ListeDocument != null && CurrentItem.ListeDocument.CurrentItem != null)
				{
					if (CurrentItem.ListeDocument.CurrentItem.TypeCourrier == TypeCourrierEnum.ExportFichierFusion)
					{
						return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Exporter");
					}
				}

				return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.Imprimer");
			}
		}
		#endregion

		/// <summary>
		/// All four permission codes follow one rule: the client mailing/label code for Client, the
		/// supplier one for any other TypeTiers.
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get
			{
				if (TypeTiers == TypeTiersEnum.Client)
				{
					return IdentifiantsFonctionnalites.General.TravauxClientMailingEtiquette;
				}
				return IdentifiantsFonctionnalites.Achats.TravauxFournisseurMailingEtiquette;
			}
		}

		public override string CodeFonctionnaliteModification
		{
			get
			{
				if (TypeTiers == TypeTiersEnum.Client)
				{
					return IdentifiantsFonctionnalites.General.TravauxClientMailingEtiquette;
				}
				return IdentifiantsFonctionnalites.Achats.TravauxFournisseurMailingEtiquette;
			}
		}

		public override string CodeFonctionnaliteSuppression
		{
			get
			{
				if (TypeTiers == TypeTiersEnum.Client)
				{
					return IdentifiantsFonctionnalites.General.TravauxClientMailingEtiquette;
				}
				return IdentifiantsFonctionnalites.Achats.TravauxFournisseurMailingEtiquette;
			}
		}

		public override string CodeFonctionnaliteConsultation
		{
			get
			{
				if (TypeTiers == TypeTiersEnum.Client)
				{
					return IdentifiantsFonctionnalites.General.TravauxClientMailingEtiquette;
				}
				return IdentifiantsFonctionnalites.Achats.TravauxFournisseurMailingEtiquette;
			}
		}
	}
}
