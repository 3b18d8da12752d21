using Lanlavik.Data;
using Lanlavik.Data.QueryModels;
using Lanlavik.Entities;
using Lanlavik.GC.Cave.Historique;
using Lanlavik.GC.Cave.Historique.Hors;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Entities.Erreurs;
using Lanlavik.GC.Common.Reporting;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.DepotTemporaire;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.Consultations;
using Lanlavik.GC.Contracts.Cuverie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Groupes.Export.Edition;
using Lanlavik.GC.GestionCom.Historique;
using Lanlavik.GC.GestionCom.Produits.Inventaires;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.Principal.UI.Exchange;
using Lanlavik.GC.ProfilUtilisateur;
using Lanlavik.IP.FileTransfer;
using Lanlavik.Windows.BusinessModule;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Object;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.GC.ComptaMat.Declarations
{
	#region code d'origine
	/// <summary>
	/// Gestion de l'impression des DRM
	/// </summary>
	public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
	{
		#region code d'origine

		#region Command properties

		/// <summary>
		/// Choisir le répertoire dans lequel les fichiers des dématérialisations doivent être mis
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> SelectionnerRepertoireFichierDematDRMCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("SelectionnerRepertoireFichierDematDRMCommand",
			SelectionnerRepertoireFichierDematDRMCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Ouvrir l'aide sur le site du support
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("EnSavoirPlusCommand",
			EnSavoirPlusCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Modifier le modèle de DRM que l'utilisateur va pouvoir utiliser pour l'impression
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> ModifierFormeImpressionCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("ModifierFormeImpressionCommand",
			ModifierFormeImpressionCommandProperty_Execute, ModifierFormeImpressionCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Clore les DRMs précédentes
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> CloturerAncienMoisCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("CloturerAncienMoisCommand",
			CloturerAncienMoisCommandProperty_Execute, CloturerAncienMoisCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Ouvrir la fenêtre permettant d'annualiser
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> MajAnnualisationCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("MajAnnualisationCommand",
			MajAnnualisationCommandProperty_Execute, MajAnnualisationCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Ouvrir l'aide DRM
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> ImprimerAideDRMCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("ImprimerAideDRMCommand",
			ImprimerAideDRMCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Imprimer les différentes déclarations liées à la DRM
		/// </summary>
        public static RoutedCommand ImprimerDeclarationsCommand = new RoutedCommand("ImprimerDeclarations", typeof(ImpressionDRMModule));

		/// <summary>
		/// Commande permettant d'imprimer les DRM historiques renseignés dans la liste
		/// </summary>
        public static RoutedCommand ImprimerDRMHistoCommand = new RoutedCommand("ImprimerDRMHistoCommand", typeof(ImpressionDRMModule));

		/// <summary>
		/// Commande permettant de rouvrir une DRM
		/// </summary>
        public static RoutedCommand DecloturerCommand = new RoutedCommand("DecloturerCommand", typeof(ImpressionDRMModule));

		/// <summary>
		/// Cloturer une DRM sans passer par le webservice et permettant de clore un mois derriere le mois en cours a un autre mois
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> CloturerHorsWebServiceCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("CloturerHorsWebServiceCommand",
			CloturerHorsWebServiceCommandProperty_Execute, CloturerHorsWebServiceCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Modifier le libellé CIEL des lignes de mouvements (résumé CIEL)
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> ModifierLibelleCielCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("ModifierLibelleCielCommand",
			ModifierLibelleCielCommandProperty_Execute, ModifierLibelleCielCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Recharge la DRM en cours d'édition avec le fichier source
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> RechargerFichierCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("RechargerFichierCommand",
			RechargerFichierCommandProperty_Execute, RechargerFichierCommandProperty_CanExecute, new IExtendedInputGesture[] { });

		#endregion Command properties

		#region Entity properties

		/// <summary>
		/// Instance class ImpressionDRMUI
		/// </summary>
		public static readonly EntityInstanceProperty<ImpressionDRMUI, ImpressionDRMModule> ImpressionDRMUIViewInstance = new EntityInstanceProperty<ImpressionDRMUI, ImpressionDRMModule>();

		/// <summary>
		/// Propriété exprimant le type d'édition de la DRM (PDF Définitif / Créer une Edition / Visualisation)
		/// </summary>
		public static readonly EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, DeclarationCst.TypeEditionDRMEnum> TypeEditionProperty = new EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, DeclarationCst.TypeEditionDRMEnum>("TypeEdition");

		/// <summary>
		/// Propriété représentant la date de fin de période de la DRM en cours de constitution
		/// </summary>
		public static readonly EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, System.DateTime> DtFinDeclarationProperty = new EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, System.DateTime>("DtFinDeclaration");

		/// <summary>
		/// La DRM éditée par l'utilisateur
		/// </summary>
		public static readonly EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, DRM, DRMView> DRMEditeProperty = new EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, DRM, DRMView>("DRMEdite");

		/// <summary>
		/// Propriété exprimant le registre Agriculture correspondant à la DRM en cours de constitution
		/// </summary>
		public static readonly EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView> RegistreAgriProperty = new EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView>("RegistreAgri");

		/// <summary>
		/// Propriété exprimant le registre Douane correspondant à la DRM en cours de constitution
		/// </summary>
		public static readonly EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView> RegistreDouaneProperty = new EntityReferenceProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView>("RegistreDouane");

		/// <summary>
		/// Liste Mois Histo
		/// </summary>
		public static readonly EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView> ListeMoisHistoProperty = new EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView>("ListeMoisHisto");

		/// <summary>
		/// Liste Mode Circulations
		/// </summary>
		public static readonly EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView> ListeModeCircuProperty = new EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView>("ListeModeCircu");

		/// <summary>
		/// Liste VIN ALC
		/// </summary>
		public static readonly EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView> ListeVinAlcProperty = new EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView>("ListeVinAlc");

		/// <summary>
		/// Identifiant de l'édition
		/// </summary>
		public static readonly EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, Guid?> EditeLeIdProperty = new EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, Guid?>("EditeLeId");

		/// <summary>
		/// Histo des éditions
		/// </summary>
		public static readonly EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView> EditionHistoProperty = new EntityListProperty<ImpressionDRMUI, ImpressionDRMModule, ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView>("EditionHisto");

		#endregion Entity properties

		#region View properties

		/// <summary>
		/// Répertoire où le fichier de dématérialisation doit être placé
		/// </summary>
		public static readonly EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, string> RepertoireFichierDematDRMProperty = new EntityValueProperty<ImpressionDRMUI, ImpressionDRMModule, string>("RepertoireFichierDematDRM");

		/// <summary>
		/// Date de fin de déclaration Agriculture en édition espèces
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, DateTime> DtFinDeclarationAgriEspProperty = new ViewValueProperty<ImpressionDRMModule, DateTime>("DtFinDeclarationAgriEsp");

		/// <summary>
		/// Date de fin de déclaration DOUANE en édition espèces
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, DateTime> DtFinDeclarationDouaneEspProperty = new ViewValueProperty<ImpressionDRMModule, DateTime>("DtFinDeclarationDouaneEsp");

		/// <summary>
		/// Exporter les espèces Douane vers le dossier spécifié
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> DouaneExporterVersCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("DouaneExporterVersCommand", DouaneExporterVersCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Exporter les espèces Agri vers le dossier spécifié
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> AgriExporterVersCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("AgriExporterVersCommand", AgriExporterVersCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Ouvre la fenêtre de paramétrage
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionDRMModule> ParametrerCommandProperty = new ViewCommandProperty<ImpressionDRMModule>("ParametrerCommand", ParametrerCommandProperty_Execute, new IExtendedInputGesture[] { });

		/// <summary>
		/// Indique si la démat est disponible
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstDRMDematProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstDRMDemat");

		/// <summary>
		/// Indique si l'édition balance est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EditBalanceProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EditBalance");

		/// <summary>
		/// Indique si l'édition balance archivé depuis l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, bool> EditBalanceDematProperty = new ViewValueProperty<ImpressionDRMModule, bool>("EditBalanceDemat");

		/// <summary>
		/// Portail de la demat de ce mois
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, ParametreCst.TypeDRMPortailDemat> PortailEditionDematDRMProperty = new ViewValueProperty<ImpressionDRMModule, ParametreCst.TypeDRMPortailDemat>("PortailEditionDematDRM");

		/// <summary>
		/// Indique si l'édition balance de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> HistoEditBalanceProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("HistoEditBalance");

		/// <summary>
		/// Indique si la demat est envoyé depuis l'histo
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, bool> HistoEnvoiDematDRMProperty = new ViewValueProperty<ImpressionDRMModule, bool>("HistoEnvoiDematDRM");

		/// <summary>
		/// Indique si la demat est envoyé depuis l'histo PAR WEBSERVICE
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMModule, bool> HistoEnvoiDematDRMParWebServiceProperty = new ViewValueProperty<ImpressionDRMModule, bool>("HistoEnvoiDematDRMParWebService", false);

		/// <summary>
		/// Liste des informations de la balance dans une chaine de caratcère
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string> HistoArchiveBalanceProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string>("HistoArchiveBalance");

		/// <summary>
		/// Indique si l'édition registre ES de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> HistoEditRegistreESProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("HistoEditRegistreES");

		/// <summary>
		/// Indique si l'édition de la liste dao/dsa de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> HistoEditListeDAADSAProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("HistoEditListeDAADSA");

		/// <summary>
		/// Liste des informations de la liste dao/dsa dans une chaine de caratcère
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string> HistoArchiveListeDAADSAProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string>("HistoArchiveListeDAADSA");

		/// <summary>
		/// Indique si l'édition ANTVIN de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> HistoEditANIVINProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("HistoEditANIVIN");

		/// <summary>
		/// Indique si l'édition dai de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> HistoEditDAIProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("HistoEditDAI");

		/// <summary>
		/// Liste des informations de la liste dai dans une chaine de caratcère
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string> HistoArchiveDAIProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string>("HistoArchiveDAI");

		/// <summary>
		/// Liste des informations de la liste anivin dans une chaine de caratcère
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string> HistoArchiveANIVINProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, string>("HistoArchiveANIVIN");

		/// <summary>
		/// Indique si l'export du Registre Maquettes de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegAgriMiseEnBoutProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegAgriMiseEnBout");

		/// <summary>
		/// Indique si l'export du Registre Entrées et Sorties de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegAgriESProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegAgriES");

		/// <summary>
		/// Indique si l'export du Registre Pratique Oeno de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegAgriPratOenoProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegAgriPratOeno");

		/// <summary>
		/// Indique si l'export du Registre de Matières premières de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegDouaneMatProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegDouaneMat");

		/// <summary>
		/// Indique si l'export du Registre d'élabroation de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegistreElaborationProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegistreElaboration");

		/// <summary>
		/// Indique si l'export du Registre de Produit fini de l'histo est activée
		/// </summary>
		public static readonly ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool> EstHistoRegDouaneProdProperty = new ViewValueProperty<ImpressionDRMUI, ImpressionDRMModule, bool>("EstHistoRegDouaneProd");

		#endregion View properties
		#endregion code d'origine
	}
	#endregion
}
