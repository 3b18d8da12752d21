using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Presentation;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieCuvee;
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for SaisieCuveeForm.xaml
    /// </summary>
    public partial class SaisieCuveeForm : UIFormGC
    {
        #region Création du module
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Must run after InitializeComponent and before the title is set, because
            // NotionCuveeUIService resolves through Module.
            Module = new SaisieCuveeModule();
        }

        /// <summary>
        /// Module associé à la fenêtre courante
        /// </summary>
        /// <remarks>Surcharge de base</remarks>
        public new SaisieCuveeModule Module
        {
            get { return (SaisieCuveeModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
        #endregion

        /// <summary>
        /// Fonction appelée à l'ouverture de la fenêtre
        /// </summary>
        public SaisieCuveeForm()
        {
            InitializeComponent();
            InitializeModule();

            BusinessResult notionCuveeBusinessResult;
            // The title text depends on the file's cuvée notion setting; a failed lookup is raised
            // through the module after Title is assigned.
            Title = NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out notionCuveeBusinessResult);
            Module.ThrowBusinessResult(notionCuveeBusinessResult);
        }

        /// <summary>
        /// Récupération de l'UIService notion cuvee
        /// </summary>
        public NotionCuveeUIService NotionCuveeUIService
        {
            get
            {
                return Module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Scrollbar invisible
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // The form never scrolls by default.
                return false;
            }
        }
    }
}
