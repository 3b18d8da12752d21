using Lanlavik.GC.Common;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Form de saisie d'une catégorie GRC
    /// </summary>
    public partial class SaisieCategorieGRCForm:SaisieCodeLibelleFormBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieCategorieGRCForm()
        {
            InitializeComponent();
        }

        #region Overrides de SaisieCodeLibelleFormBase
        /// <summary>
        /// Le titre de la fenêtre.
        /// </summary>
        protected override string TitreFenetre
        {
            get { return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCategorieGRCForm.Titre"); }
        }

        /// <summary>
        /// Force l'invalidation du service pour entrainer le rafraichissement du cache 
        /// </summary>
        public override void ViderCachesCodesLibelles()
        {
            // Invalidates the shared category list held by the CategorielUIService instance, so
            // the next read reloads it and shows codes or labels just saved here.
            this.Module.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription).InvaliderListe();
        }

        /// <summary>
        /// Initialise le visuel
        /// </summary>
        protected override void InitialiserVisuel()
        {
            // The group box declared in XAML starts empty; the editor is set as its content here.
            xGroupBox.Content = new CodeLibelleControl();
        }

        /// <summary>
        /// Force l'hauteur de a fenetre à 'auto' pour que le ScrollViewer soit ignoré le temps du rendu
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Returning false turns off the default ScrollViewer while the window is drawn,
            // letting the window size itself to the code and label editor.
            get { return false; }
        }
        #endregion
    }
}
