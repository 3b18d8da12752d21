/*
 * Builds a read-only summary of how many Italian export documents will be generated, for this user
 * in their own name or as a representative, and how many are not handled. When the control loads,
 * it copies five counts from the summary of the bound module's current item into its own
 * properties. It then builds a bulleted flow document from those properties and puts it in the
 * group box. The properties must be filled before the summary is built, because the builder reads
 * only them.
 */
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Interaction logic for ParamDocItalieGenerationXmlControl.xaml.
    /// </summary>
    public partial class ParamDocItalieGenerationXmlControl : UIControl
    {

        /// <summary>
        /// Nb de documents déjà générés en mon nom
        /// </summary>
        public int NbDejaGenererEnMonNom { get; set; }

        /// <summary>
        /// Nb de documents déjà générés en tant que mandataire
        /// </summary>
        public int NbDejaGenererMandataire { get; set; }

        /// <summary>
        /// Nb de documents à générer en tant que mandataire
        /// </summary>
        public int NbAGenererMandataire { get; set; }

        /// <summary>
        /// Nb de documents à générer en mon nom
        /// </summary>
        public int NbAGenererEnMonNom { get; set; }

        /// <summary>
        /// Nb Documents non gérés
        /// </summary>
        public int NbNonGere { get; set; }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ParamDocItalieGenerationXmlControl()
        {
            InitializeComponent();
            // The counts come from DataContext, so they are read when the control is loaded rather
            // than in the constructor.
            Loaded += ParamDocItalieGenerationXmlControl_Loaded;

        }

        /// <summary>
        /// ParamDocItalieGenerationXmlControl_Loaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ParamDocItalieGenerationXmlControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if DataContext is not a SaisieParamsDocItalieModule, and each .Value
            // below is read without a check.
            SaisieParamsDocItalieModule model = (SaisieParamsDocItalieModule)DataContext;
            NbAGenererEnMonNom = model.CurrentItem.ParamDocItalieResume.NbAGenererEnMonNom.Value;
            NbDejaGenererEnMonNom = model.CurrentItem.ParamDocItalieResume.NbDejaGenererEnMonNom.Value;
            NbAGenererMandataire = model.CurrentItem.ParamDocItalieResume.NbAGenererMandataire.Value;
            NbDejaGenererMandataire = model.CurrentItem.ParamDocItalieResume.NbDejaGenererMandataire.Value;
            NbNonGere = model.CurrentItem.ParamDocItalieResume.NbNonGere.Value;

            // on ajoute le flowdoc resume
            GenererFlowDocumentResume();
        }

        /// <summary>
        /// Génère le flow doc resume
        /// </summary>
        public void GenererFlowDocumentResume()
        {
            // Each call creates a new viewer, and the assignment to the group box at the end
            // replaces any earlier one, so calling this again rebuilds the summary instead of
            // appending to it.
            FlowDocumentScrollViewer flowDocResume = new FlowDocumentScrollViewer();
            flowDocResume.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            FlowDocument flowDocument = new FlowDocument();
            flowDocument.FontFamily = new FontFamily("Batang");
            flowDocument.FontSize = 12;


            // If every count is zero, this list stays empty and an empty document is still shown.
            List list = new List();

            // The already-generated count is nested under the to-generate entry, so it is shown
            // only when the to-generate count is positive. For example, 3 to generate and 1
            // already generated gives one bullet with a sub-bullet, while 0 and 1 gives nothing.
            if (NbAGenererEnMonNom>0)
            {
                ListItem item = new ListItem();
                // Each entry is a localized resource string that takes the count as its argument.
                item.Blocks.Add(new Paragraph(new Run(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ResumeNbDocAGenererEnMonNom", NbAGenererEnMonNom))));
                if (NbDejaGenererEnMonNom>0)
                {
                    item.Blocks.Add(new List(new ListItem(new Paragraph(new Run(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ResumeNbDocDejaGenerer", NbDejaGenererEnMonNom))))));
                }
                list.ListItems.Add(item);
            }
            if( NbAGenererMandataire>0)
            {
                ListItem item = new ListItem();
                item.Blocks.Add(new Paragraph(new Run(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ResumeNbDocAGenererMandataire", NbAGenererMandataire))));
                if (NbDejaGenererMandataire > 0)
                {
                    // Both branches use the same already-generated resource key, and only the
                    // count passed differs.
                    item.Blocks.Add(new List(new ListItem(new Paragraph(new Run(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ResumeNbDocDejaGenerer", NbDejaGenererMandataire))))));
                }
                list.ListItems.Add(item);
            }

            // Unhandled documents get a single bullet with no nested sub-list.
            if (NbNonGere > 0)
            {
                ListItem item = new ListItem();
                item.Blocks.Add(new Paragraph(new Run(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ResumeNbDocNonGere", NbNonGere))));
                list.ListItems.Add(item);
            }

            flowDocument.Blocks.Add(list);
            flowDocResume.Document = flowDocument;
            xGroupBoxFlowDocument.Content = flowDocResume;
        }

    }
}
