#region Imports

using System;

#endregion

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Formulaire de choix du paramétrage des documents ITA présentant, permet de basculer vers la sélection des documents à générer.
    /// </summary>
    public partial class ChoixParamDocItalieDocumentActionForm
    {
        /// <summary>
        /// Constructeur par défaut de la classe <see cref="ChoixParamDocItalieDocumentActionForm"/>.
        /// </summary>
        public ChoixParamDocItalieDocumentActionForm()
        {
            this.InitializeComponent();
            // The form is its own binding source, so XAML bindings resolve against properties
            // declared here, such as ActionARealiserParDefaut.
            this.DataContext = this;
            // Each new form preselects the XML download action; callers can set
            // ActionARealiserParDefaut afterwards to preselect another action.
            ActionARealiserParDefaut = ITATypeActionARealiserEnum.TelechargerXML;
        }

        /// <summary>
        /// Obtient ou définit la valeur de l'action sélectionée par défaut pour la réalisation de la fonctionnalité.
        /// </summary>
        public ITATypeActionARealiserEnum ActionARealiserParDefaut { get; set; }
    }
}
