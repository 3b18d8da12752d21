/*
 * Declares part of the expedition entry module: the commands and values its view binds to, the
 * feature codes it returns for consultation, creation and modification, and the window id used for
 * its window state. Each ViewCommandProperty links a command name to a static handler. The palette
 * creation, palette modification and auto-palletisation commands also get a can-execute check.
 * Private boolean flags, all starting false, track tab changes, next/previous navigation,
 * selection, and pending refreshes of the package sort and of the palette grid after an SSCC
 * change. The class also implements the select-all notification for the package list by raising
 * OnSelectOrUnSelectAllColisage from CheckSelectOrUnSelectAllColisage.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	#region Références

	using System;
	using System.Runtime.InteropServices;
	

	// Lanlavik.Windows
	using Lanlavik.Windows.Base;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PathAccessor;
	using Lanlavik.Windows.Forms;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Mvc;
	// Lanlavik.Common
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Droits;
	using Lanlavik.GC.Common.Entities;
	using Lanlavik.GC.Common.Forms;
	using Lanlavik.GC.Common.UI;
	using IECommon = Lanlavik.GC.Common;
	using IESMUI = GC.GestionCom.UIEntities;
	// Lanlavik.Entities
	using IE = GC.GestionCom.Entities;
	using IP.Data;
	using IP.Entities;
	using IP.Client;
	using CFGIP.General.Entities;
	using CFGENT = GC.GestionCom.Entities;
	using CO.ExternalEntities;
	using GC.Common.UI;
	using GC.Cuverie.Client;
	using GC.Cuverie.Entities;
	using GC.GestionCom.Client;
	using GC.GestionCom.Client.ServiceContracts;
	using GC.GestionCom.Entities;
	using GC.GestionCom.Rules;
	using IW.WPFVisifire.Charts;
	using IW.Reporting.UI.VForm;
	using IW.Reporting.Windows;
	using GC.GestionCom.Lookup.SaisieExpedition.SaisieCommandeALivrer;
	using Lanlavik.GC.Common.Client;
	using Lanlavik.GC.Common.Duplique;
	using Lanlavik.GC.Common.Navigation.Internal;
	using Lanlavik.Windows.Media;
	using System.Windows;
	using Irm = IW.Reporting.Data.Model;
	using IW.Reporting.Data;
	using IW.Reporting.Data.Model;


	#endregion

	[Guid("C9A293D1-F37B-48AE-B739-2F3CBA0881C0")]
	public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
	{
		#region variables
		#region interface INotifySelectAllChanginOnColisage

		/// <summary>
		/// In this class the event is raised only from CheckSelectOrUnSelectAllColisage, with this
		/// module as the sender, so a subscriber can tell which module instance changed its package
		/// selection.
		/// </summary>
		public event OnSelectOrUnSelectAllColisageEventHandler OnSelectOrUnSelectAllColisage;

		/// <summary>
		/// Déclenche l'evenement de validation d'un changement de cocher tout ou indéterminé de la liste des colis
		/// </summary>
		/// <param name="e">Contient l'etat de la validation</param>
		public void CheckSelectOrUnSelectAllColisage(OnSelectOrUnSelectAllColisageEventArgs e)
		{
			// The null check skips the raise when nobody has subscribed; invoking the unassigned
			// delegate would throw a NullReferenceException.
			if (this.OnSelectOrUnSelectAllColisage != null)
			{
				// Subscribers run synchronously, in the order they subscribed, before this method
				// returns. Any state they write into e is therefore visible to the caller as soon
				// as the call ends.
				OnSelectOrUnSelectAllColisage(this, e);
			}
		}

		#endregion

		#region Constantes ressources

		/// <summary>
		/// A private const in a partial class, so every part of SaisieExpeditionModule can read
		/// this resource set name.
		/// </summary>
		private const string SAISIEEXPEDITIONFORM_RESX = "GestionCom.Expeditions.SaisieExpeditionForm";

		#endregion

		#region Variables champs privés

		/// <summary>
		/// Indique si on est en cours de changement d'onglet
		/// </summary>
		private bool _estChangementOngletEnCours = false;

		/// <summary>
		/// Indique si on doit rafraichir toute la grille colis palette
		/// suite à l'enregistrement d'un changement de SSCC 
		/// </summary>
		private bool _doitRafraichirPourSSCC = false;

		/// <summary>
		/// id de l'entity pour le lookup Expédition
		/// </summary>
		public static readonly ViewValueProperty<SaisieExpeditionModule, Guid> ExpeditionLookupIdProperty = new ViewValueProperty<SaisieExpeditionModule, Guid>("ExpeditionLookupId");

		/// <summary>
		/// Indique si on doit forcer le rafraichissement du tri si on est dans l'onglet colisage. Dans ce cas on est 
		/// dans la gestion des multi colis et on a ajouté ou supprimé un colis.
		/// On ne rafraichit que lorsque que l'on quitte tout les onglets
		/// </summary>
		private bool _doitRafraichirTriColisage = false;

		/// <summary>
		/// Indique si on est en cours de navigation (next / previous)
		/// </summary>
		private bool _estEnCourDeNavigation = false;

		/// <summary>
		/// Indique si on est en cours de sélection
		/// </summary>
		private bool _estEnCoursDeSelection = false;

		#endregion

		#region Commandes

		/// <summary>
		/// Registers the name the view binds to and the static handler. No can-execute delegate is
		/// passed, so this registration adds no availability check of its own.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> SupprimerPaletteCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("SupprimerPaletteCommand", SupprimerPaletteCommandProperty_Executed);

		/// <summary>
		/// Palette creation and palette modification share one executed handler,
		/// SaisirPaletteCommandProperty_Executed, and differ only in their can-execute checks. Any
		/// difference in what they do beyond availability therefore has to come from inside that
		/// shared handler.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> CreerPaletteCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("CreerPaletteCommand", SaisirPaletteCommandProperty_Executed, CreerPaletteCommand_CanExecute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ModifierPaletteCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ModifierPaletteCommand", SaisirPaletteCommandProperty_Executed, ModifierPaletteCommand_CanExecute);
		/// <summary>
		/// Like the two palette commands above, this one passes a third delegate,
		/// PalettisationAutoCommand_CanExecute, to decide when it is available.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> PalettisationAutoCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("PalettisationAutoCommand", PalettisationAutoCommandProperty_Executed, PalettisationAutoCommand_CanExecute);
		/// <summary>
		/// No can-execute delegate is passed, so this registration adds no availability check of
		/// its own.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> VoirDetailNrSSCCCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("VoirDetailNrSSCCCommand", VoirDetailNrSSCCCommandProperty_Executed);

		/// <summary>
		/// The remaining registrations follow the same name-plus-handler pattern. Handler names mix
		/// the _Executed, _Execute and Command_Executed suffixes, so search for the exact delegate
		/// name when tracing one.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> RepartitionFraisPortCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("RepartitionFraisPortCommand", RepartitionFraisPortCommandProperty_Executed);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> RepartitionRemiseQuantitativeCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("RepartitionRemiseQuantitativeCommand", RepartitionRemiseQuantitativeCommandProperty_Executed);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> EtiquettesColisCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("EtiquettesColisCommand", EtiquettesColisCommandProperty_Executed);
		/// <summary>
		/// The handler name ends in _Execute, not _Executed as in the colis label command just
		/// above.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> EtiquettesPaletteCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("EtiquettesPaletteCommand", EtiquettesPaletteCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> EtiquettesArticlesCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("EtiquettesArticlesCommand", EtiquettesArticlesCommand_Executed);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> PreparationProduitsCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("PreparationProduitsCommand", PreparationProduitsCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> PropositionColisageCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("PropositionColisageCommand", PropositionColisageCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> BordereauExpeditionCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("BordereauExpeditionCommand", BordereauExpeditionCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> PackingListCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("PackingListCommand", PackingListCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> AvisExpeditionMailCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("AvisExpeditionMailCommand", AvisExpeditionMailCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> AvisExpeditionCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("AvisExpeditionCommand", AvisExpeditionCommandProperty_Execute);
		/// <summary>
		/// This handler is named ChangerTiersLivreCommand_Executed, without the Property infix that
		/// most handlers in this region carry.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ChangerTiersLivreCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ChangerTiersLivreCommand", ChangerTiersLivreCommand_Executed);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ImprimerBonTransportCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ImprimerBonTransportCommand", ImprimerBonTransportCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ImpressionGroupeeCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ImpressionGroupeeCommand", ImpressionGroupeeCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> AjouterDocumentCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("AjouterDocumentCommand", AjouterDocumentCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> TitreMvtCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("TitreMvtCommand", TitreMvtCommandProperty_Execute);
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ImprimerTitreCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ImprimerTitreCommand", ImprimerTitreCommandProperty_Execute);
		/// <summary>
		/// The command name is ModifierFactureCommand and its handler is
		/// ModifierFactureCommandProperty_Execute.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieExpeditionModule> ModifierFactureCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ModifierFactureCommand", ModifierFactureCommandProperty_Execute);

        /// <summary>
        /// commande de panachage
        /// </summary>
        public static readonly ViewCommandProperty<SaisieExpeditionModule> PanacherCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("PanacherCommand", PanacherCommandProperty_Execute);

        /// <summary>
        /// commande de colisage auto
        /// </summary>
        public static readonly ViewCommandProperty<SaisieExpeditionModule> ColisageAutoCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("ColisageAutoCommand", ColisageAutoCommandProperty_Execute);

        /// <summary>
        /// commande d'ouverture du lookup
        /// </summary>
        public static readonly ViewCommandProperty<SaisieExpeditionModule> OuvertureLookupExpeditionCommandProperty = new ViewCommandProperty<SaisieExpeditionModule>("OuvertureLookupExpeditionCommand", OuvertureLookupExpeditionCommandProperty_Execute);
      

		#endregion

		#region Constantes fenêtre

		/// <summary>
		/// Like the creation and modification overrides below, this returns a fixed constant from
		/// IdentifiantsFonctionnalites.Expedition and does not depend on the current record.
		/// </summary>
		public override string CodeFonctionnaliteConsultation
		{
			get {  return IdentifiantsFonctionnalites.Expedition.ExpeditionConsultation; }
		}

		/// <summary>
		/// Returns the creation code from the same Expedition constants group as consultation.
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get {  return IdentifiantsFonctionnalites.Expedition.ExpeditionCreation; }
		}

		/// <summary>
		/// Returns the modification code, again a fixed constant that does not change with the
		/// record shown.
		/// </summary>
		public override string CodeFonctionnaliteModification
		{
			get {  return IdentifiantsFonctionnalites.Expedition.ExpeditionModification; }
		}

		/// <summary>
		/// Unlike the other three codes, this returns string.Empty instead of an identifier, so no
		/// deletion feature code is supplied for this window.
		/// </summary>
		public override string CodeFonctionnaliteSuppression
		{
			get {  return string.Empty; }
		}

		/// <summary>
		/// A new EtatFenetre is built on every read, with only FenetreId set, so two reads never
		/// return the same instance.
		/// </summary>
		protected override EtatFenetre GetInfosEtatFenetre
		{
			get { return new EtatFenetre { FenetreId = CommonCst.Fenetre.SaisieExpedition }; }
		}

		#endregion

		#endregion

		#region Méthodes propriété

        /// <summary>
        /// Bindable boolean registered under the name EstPossibleTrierColisNonPal. Like
        /// ExpeditionLookupId, its value is held by the view property system rather than in a
        /// private field.
        /// </summary>
        public static readonly ViewValueProperty<SaisieExpeditionModule, bool> EstPossibleTrierColisNonPalProperty = new ViewValueProperty<SaisieExpeditionModule, bool>("EstPossibleTrierColisNonPal");

		/// <summary>
		/// id de l'entity pour l'ouverture de la fiche Expédition s'il n'y a pas d'instance 
		/// permet de gérer les instances de fenêtre multiple
		/// </summary>
		public Guid ExpeditionLookupId
		{
			// Reads through GetValue on the static property object, so this accessor and any
			// binding on ExpeditionLookupId work on the same stored value.
			get { return GetValue(ExpeditionLookupIdProperty); }
			// Writes through SetValue on the same property object the getter reads, which keeps
			// the two in step. Guid.Empty is stored like any other Guid, since the setter does no
			// check.
			set { SetValue(ExpeditionLookupIdProperty, value); }
		}

		#region NrExped

		/// <summary>
		/// The type is int? so the number can be absent (null). FilterChar lists the characters +,
		/// -, %, * and /, and FilterCharMode.IncludeExclude sets how the view's input filter treats
		/// them.
		/// </summary>
		public static readonly ViewValueProperty<SaisieExpeditionModule, int?> NrExpedProperty = new ViewValueProperty<SaisieExpeditionModule, int?>("NrExped")
		{
			FilterChar = "+-%*/",
			FilterCharMode = FilterCharMode.IncludeExclude
		};

		#endregion

		#endregion Méthodes propriété
	}
}
