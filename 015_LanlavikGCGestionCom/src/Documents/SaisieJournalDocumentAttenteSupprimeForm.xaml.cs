using Lanlavik.GC.GestionCom.Documents.SaisieJournalDocumentAttenteSupprime;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Form <see cref="T:SaisieJournalDocumentAttenteSupprimeForm"/> du GC "Journal des documents en attente supprimés".
    /// </summary>
    public partial class SaisieJournalDocumentAttenteSupprimeForm : UIForm
    {
        private void InitializeModule()
        {
            // The module is created through the factory and held in the base class; Module casts
            // it back to this type.
            base.InternalModule = UIModuleFactory.CreateModule<SaisieJournalDocumentAttenteSupprimeModule>();
        }
        /// <summary>
        /// Propriété Module utilisée notamment par le ExportExcel.
        /// </summary>
        public SaisieJournalDocumentAttenteSupprimeModule Module
        {
            // The cast assumes InternalModule was set by InitializeModule; another module type
            // there would throw.
            get { return (SaisieJournalDocumentAttenteSupprimeModule)base.InternalModule; }
        }

        /// <summary>
        /// Initialisation du composant Form
        /// </summary>
        public SaisieJournalDocumentAttenteSupprimeForm()
        {
            // Required to initialize variables
            this.InitializeComponent();
            // Must run after InitializeComponent so the module exists before anything reads
            // Module.
            this.InitializeModule();
        }
    }
}
