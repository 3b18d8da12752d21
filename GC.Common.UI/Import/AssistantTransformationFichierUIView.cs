// GC's own view (Lanlavik GC client), written from the import wizards of part 015: a file transformation, its source
// file and destination, the transformations that can be put on a column, and its result: the destination lines that
// the mapping gives (shown as a table, with a hidden _Guid_ column) and the errors of the lines in error.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Import
{
    public class AssistantTransformationFichierUIView : EntityViewBase<AssistantTransformationFichierUI>
    {
        public static readonly EntityInstanceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView> AssistantTransformationFichierUIViewInstance = new EntityInstanceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView>();
        public static readonly EntityReferenceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, FichierSourceUI, FichierSourceUIView> FichierSourceProperty = new EntityReferenceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, FichierSourceUI, FichierSourceUIView>("FichierSource");
        public static readonly EntityReferenceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, FichierDestinationUI, FichierDestinationUIView> FichierDestinationProperty = new EntityReferenceProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, FichierDestinationUI, FichierDestinationUIView>("FichierDestination");
        public static readonly EntityListProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, TransformationUI, EntityViewBase<TransformationUI>> ListTransformationPossibleProperty = new EntityListProperty<AssistantTransformationFichierUI, AssistantTransformationFichierUIView, TransformationUI, EntityViewBase<TransformationUI>>("ListTransformationPossible");
        public static readonly ViewValueProperty<AssistantTransformationFichierUIView, DataTable> ResultatTransformationProperty = new ViewValueProperty<AssistantTransformationFichierUIView, DataTable>("ResultatTransformation");
        public static readonly ViewValueProperty<AssistantTransformationFichierUIView, ObservableCollection<ErreurImport>> ListErreursImportProperty = new ViewValueProperty<AssistantTransformationFichierUIView, ObservableCollection<ErreurImport>>("ListErreursImport");

        public FichierSourceUIView FichierSource
        {
            get { return GetValue(FichierSourceProperty); }
        }

        public FichierDestinationUIView FichierDestination
        {
            get { return GetValue(FichierDestinationProperty); }
        }

        public ListView<EntityViewBase<TransformationUI>> ListTransformationPossible
        {
            get { return GetValue(ListTransformationPossibleProperty); }
        }

        /// <summary>The destination lines of the last result.</summary>
        public DataTable ResultatTransformation
        {
            get { return GetValue(ResultatTransformationProperty); }
            private set { SetValue(ResultatTransformationProperty, value); }
        }

        /// <summary>The errors of the lines of the last result.</summary>
        public ObservableCollection<ErreurImport> ListErreursImport
        {
            get
            {
                ObservableCollection<ErreurImport> erreurs = GetValue(ListErreursImportProperty);
                if (erreurs == null)
                {
                    erreurs = new ObservableCollection<ErreurImport>();
                    SetValue(ListErreursImportProperty, erreurs);
                }
                return erreurs;
            }
        }

        /// <summary>Forgets the last result.</summary>
        public void RAZResultat()
        {
            ResultatTransformation = null;
            ListErreursImport.Clear();
        }

        /// <summary>
        /// Gives the engine the destination columns' mapping, transforms the source lines that it read, shows the
        /// destination lines and the lines in error, and writes the destination file when asked.
        /// </summary>
        public void AfficherResultat(bool ecrireFichierDestination, ImportDonneesManager moteurImport)
        {
            RAZResultat();
            if (moteurImport == null) return;
            if (Entity.FichierDestination != null)
                ImportHelper.AppliquerCorrespondances(moteurImport, Entity.FichierDestination.ListColonne);
            moteurImport.TransformerLignes();

            DataTable table = new DataTable("ResultatTransformation");
            table.Columns.Add("_Guid_", typeof(Guid));
            foreach (ColumnDest colonne in moteurImport.ListColumnDest)
            {
                string nom = colonne.Name;
                for (int i = 2; table.Columns.Contains(nom); i++) nom = colonne.Name + i;
                table.Columns.Add(nom, typeof(string));
            }
            foreach (string[] ligne in moteurImport.LignesResultat)
            {
                table.Rows.Add(new object[] { Guid.NewGuid() }.Concat(ligne.Cast<object>()).ToArray());
            }
            ResultatTransformation = table;
            foreach (ErreurImport erreur in moteurImport.ListErreursImport)
            {
                ListErreursImport.Add(erreur);
            }

            if (ecrireFichierDestination)
            {
                BusinessResult ecriture = moteurImport.EcrireFichierDestination();
                if (!ecriture.IsSuccess)
                {
                    CheckBusinessResult(ecriture);
                }
            }
        }
    }
}
