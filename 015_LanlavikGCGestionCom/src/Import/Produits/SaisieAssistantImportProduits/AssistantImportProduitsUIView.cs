/*
 * Builds the view over the product import wizard's entity. A type-wide default-value handler gives
 * each new entity two nested sub-wizards, one for products and one for prices, and each holds a
 * file transformation with its own source and destination file. The user's two choices,
 * ChoixImport and ChoixFichier, are stored values. Read-only computed properties turn them into a
 * standard-import flag and into the visibility of the file-type, file-info, article-file and
 * price-file areas. Every stored value and nested sub-wizard is read and written through the
 * static descriptors at the end of the class.
 */
using System.Windows;
using Lanlavik.GC.Common.Import;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits
{
    public class AssistantImportProduitsUIView : EntityViewBase<AssistantImportProduitsUI>
    {
        #region Déclenchement évènements

        static AssistantImportProduitsUIView()
        {
            // Both handlers are hooked once for the type; the descriptor they hang on is static, so
            // a single subscription serves every view.
            AssistantImportProduitsUIViewInstance.Initialized += AssistantImportProduitsUIViewInstance_Initialized;
            AssistantImportProduitsUIViewInstance.SetDefaultValues += AssistantImportProduitsUIViewInstance_SetDefaultValues;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Runs for each newly created entity and builds its whole object graph, so the nested
        /// views below never start on null references. Each parent is assigned before its children
        /// because every line reaches through the one above it. The product and price branches each
        /// get their own FichierSource and FichierDestination, so nothing is shared between them.
        /// </summary>
        static void AssistantImportProduitsUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AssistantImportProduitsUI, AssistantImportProduitsUIView> e)
        {
            e.NewEntity.AssistantTransformationProduit = new AssistantTransformationProduitUI();
            e.NewEntity.AssistantTransformationProduit.AssistantTransformationFichier = new AssistantTransformationFichierUI();
            e.NewEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource = new FichierSourceUI();
            e.NewEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination = new FichierDestinationUI();
            e.NewEntity.AssistantTransformationTarif = new AssistantTransformationTarifUI();
            e.NewEntity.AssistantTransformationTarif.AssistantTransformationFichier = new AssistantTransformationFichierUI();
            e.NewEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource = new FichierSourceUI();
            e.NewEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination = new FichierDestinationUI();
        }

        static void AssistantImportProduitsUIViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<AssistantImportProduitsUI, AssistantImportProduitsUIView> e)
        {
        }

        #endregion

		#region Redéfinition propriétés partielles

        /// <summary>
        /// True only for the two standard-wizard choices, products or prices; Undefined and every
        /// other choice give false. ChoixImport is the only stored value the getter reads, which is
        /// what the DependOn names.
        /// </summary>
        [DependOn("ChoixImport")]
	    public bool ImportFichierStandard
	    {
            get
            {
                if (ChoixImport != ImportCst.TypeChoixImport.Undefined)
                {
                    if (ChoixImport == ImportCst.TypeChoixImport.ImportProduitsAvecAssistantStandard
                      || ChoixImport == ImportCst.TypeChoixImport.ImportTarifsAvecAssistantStandard)
                    {
                        return true;
                    }
                }

                return false;
            }
	    }


        /// <summary>
        /// Visible only when a choice has been made and it is not one of the two standard-wizard
        /// choices. So it is the reverse of ImportFichierStandard, except for Undefined, where both
        /// are off. The off case uses Hidden rather than Collapsed, so the area keeps its layout
        /// space.
        /// </summary>
        [DependOn("ChoixImport")]
        public Visibility VisibilityTypeFichier
	    {
            get
            {
                if (ChoixImport != ImportCst.TypeChoixImport.Undefined)
                {
                    if (ChoixImport != ImportCst.TypeChoixImport.ImportProduitsAvecAssistantStandard && ChoixImport != ImportCst.TypeChoixImport.ImportTarifsAvecAssistantStandard)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Hidden;
            }
	    }


        /// <summary>
        /// Reads ChoixImport through ImportFichierStandard, which is why it depends on both
        /// properties. It is visible when the import is not standard and the file type is Excel or
        /// CSV. For example, ChoixImport Undefined with ChoixFichier TypeCSV gives Visible, since
        /// Undefined makes ImportFichierStandard false. Any standard choice gives Hidden, whatever
        /// the file type.
        /// </summary>
        [DependOn("ChoixFichier")]
        [DependOn("ChoixImport")]
        public Visibility VisibilityInfoFichier
	    {
            get
            {
                if (ImportFichierStandard == false)
                {
                    if (ChoixFichier == ImportCst.TypeChoixFichier.TypeExcel
                      || ChoixFichier == ImportCst.TypeChoixFichier.TypeCSV)
                    {
                      return Visibility.Visible;
                    }
                }
                return Visibility.Hidden;                
            }
	    }


        /// <summary>
        /// Shown only for the non-standard product wizard choice; otherwise Collapsed, so the area
        /// takes no layout space, unlike the Hidden used above.
        /// </summary>
        [DependOn("ChoixImport")]
        public Visibility VisibilityFichierArticle
	    {
            get
            {
                if (ChoixImport == ImportCst.TypeChoixImport.ImportProduitsAvecAssistant)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
	    }


        /// <summary>
        /// Counterpart of VisibilityFichierArticle for the non-standard price wizard choice. The
        /// two are never visible together, since they test different values of the same property.
        /// </summary>
        [DependOn("ChoixImport")]
        public Visibility VisibilityFichierTarif
	    {
            get
            {
                if (ChoixImport == ImportCst.TypeChoixImport.ImportTarifsAvecAssistant)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
	    }

        #endregion

        #region Propriétés

        /// <summary>
        /// Getter only: the nested product sub-wizard is created on the entity by the default-value
        /// handler and read back here as its view through the reference descriptor.
        /// </summary>
        public AssistantTransformationProduitUIView AssistantTransformationProduit
        {
            get
            {
                return GetValue<AssistantTransformationProduitUIView>(AssistantTransformationProduitProperty);
            }
        }

        public AssistantTransformationTarifUIView AssistantTransformationTarif
        {
            get
            {
                return GetValue<AssistantTransformationTarifUIView>(AssistantTransformationTarifProperty);
            }
        }

        public ImportCst.TypeChoixFichier ChoixFichier
        {
            get
            {
                return GetValue<ImportCst.TypeChoixFichier>(ChoixFichierProperty);
            }
            set
            {
                SetValue<ImportCst.TypeChoixFichier>(ChoixFichierProperty, value);
            }
        }

        public ImportCst.TypeChoixImport ChoixImport
        {
            get
            {
                return GetValue<ImportCst.TypeChoixImport>(ChoixImportProperty);
            }
            set
            {
                SetValue<ImportCst.TypeChoixImport>(ChoixImportProperty, value);
            }
        }

        /// <summary>
        /// Nullable, so it has a third state, null, besides true and false, and code reading it
        /// must handle that case.
        /// </summary>
        public bool? FichierAvecEnTete
        {
            get
            {
                return GetValue<bool?>(FichierAvecEnTeteProperty);
            }
            set
            {
                SetValue<bool?>(FichierAvecEnTeteProperty, value);
            }
        }

        #endregion

        #region Descripteurs

        /// <summary>
        /// Instance descriptor whose Initialized and SetDefaultValues events the static constructor
        /// subscribes to.
        /// </summary>
        public static readonly EntityInstanceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView> AssistantImportProduitsUIViewInstance = new EntityInstanceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView>();

        /// <summary>
        /// The string given to each descriptor is the name of the property it backs, so the two
        /// must be kept in step when renaming.
        /// </summary>
        public static readonly EntityReferenceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, AssistantTransformationProduitUI, AssistantTransformationProduitUIView> AssistantTransformationProduitProperty = new EntityReferenceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, AssistantTransformationProduitUI, AssistantTransformationProduitUIView>("AssistantTransformationProduit");

        public static readonly EntityReferenceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, AssistantTransformationTarifUI, AssistantTransformationTarifUIView> AssistantTransformationTarifProperty = new EntityReferenceProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, AssistantTransformationTarifUI, AssistantTransformationTarifUIView>("AssistantTransformationTarif");

        public static readonly EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, ImportCst.TypeChoixFichier> ChoixFichierProperty = new EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, ImportCst.TypeChoixFichier>("ChoixFichier");

        public static readonly EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, ImportCst.TypeChoixImport> ChoixImportProperty = new EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, ImportCst.TypeChoixImport>("ChoixImport");

        public static readonly EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, bool?> FichierAvecEnTeteProperty = new EntityValueProperty<AssistantImportProduitsUI, AssistantImportProduitsUIView, bool?>("FichierAvecEnTete");

        #endregion
    }
}
