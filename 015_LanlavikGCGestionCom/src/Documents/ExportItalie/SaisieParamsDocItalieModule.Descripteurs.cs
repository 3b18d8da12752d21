namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Contracts;
    using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using System;

    /// <summary>
    /// Declaration du module de saisie des parametres complementaires à l'export d'un document en Italie
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        /// <summary>
        /// Permet de savoir sur quelle étape du fil d'Ariane on se trouve
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum> EtapeFilArianeProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum>(
              "EtapeFilAriane");

        /// <summary>
        /// Permet de connaitre l'étape de création dans laquelle on se trouve
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, Lanlavik.GC.GestionCom.Documents.ExportItalie.EtapeCreationParamDocItalieEnum> EtapeCreationParamDocItalieProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, Lanlavik.GC.GestionCom.Documents.ExportItalie.EtapeCreationParamDocItalieEnum>(
              "EtapeCreationParamDocItalie",
              Lanlavik.GC.GestionCom.Documents.ExportItalie.EtapeCreationParamDocItalieEnum.IDLE);

        /// <summary>
        /// Booléen utilisé uniquement pour recherche des documents
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, bool> EstSurFilArianeProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, bool>(
              "EstSurFilAriane",
              false);

        /// <summary>
        /// Permet de connaitre le numéro de génération de l'export fiscal en cours
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, int> NumeroGenerationProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewValueProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule, int>(
              "NumeroGeneration");

        /// <summary>
        /// Permet d'annuler les saisies en cours et de revenir au précédent écran de saisie
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> AnnulerCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "AnnulerCommand",
              AnnulerCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de revenir au précédent écran de saisie
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> PrecedentCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "PrecedentCommand",
              PrecedentCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de passer à l'écran de saisie suivant
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> SuivantCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "SuivantCommand",
              SuivantCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de terminer les saisies en cours
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> TerminerCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "TerminerCommand",
              TerminerCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de commencer les saisies des champs complémentaires à l'export du document en italie
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> CommencerCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "CommencerCommand",
              CommencerCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet d'acceder aux documents saisis dans les écrans suivants de saisie des paramètres complémentaires à l'export en italie
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> AccederListeDocumentCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "AccederListeDocumentCommand",
              AccederListeDocumentCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de sauvegarder les paramètres saisis pour la sortie en italie dans la bulle concernée
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> SauvegarderCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "SauvegarderCommand",
              SauvegarderCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Pour l'actualisation des données propres aux écrans de saisie dans le cadre de la liste des document
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> ActualiserCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "ActualiserCommand",
              ActualiserCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de lancer le filtrage de la liste des documents
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> FilterListeDocumentCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "FilterListeDocumentCommand",
              FilterListeDocumentCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de definir l'action donnée dans le cadre de l'export des documents en italie du document sélectionné ou de l'ensemble des documents dans la liste de façon globale
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> AttribuerActionParDefautCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "AttribuerActionParDefautCommand",
              AttribuerActionParDefautCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet d'annuler le filtre sur la liste des documents
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> AnnulerFilterListeDocumentCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "AnnulerFilterListeDocumentCommand",
              AnnulerFilterListeDocumentCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);

        /// <summary>
        /// Permet de choisir le chemin du répertoire dans lequel seront exportés les documents
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule> ChoixCheminDestinationCommandProperty =
              new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieUI>>.ViewCommandProperty<Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalieModule>(
              "ChoixCheminDestinationCommand",
              ChoixCheminDestinationCommandProperty_Execute,
              new Lanlavik.Windows.Input.IExtendedInputGesture[0]);
    }
}
