/*
 * Backs the price step of the import wizard in the same way as the product step. It holds two
 * view-only visibility values, the transformation step starting Visible and the result step
 * Collapsed, plus the nested file transformation reached through a reference descriptor. The
 * constructor hands the static column-lookup Initialize subscription and the source-file-name
 * Changed subscription from the previous view to the new one. The newest view therefore fills the
 * lookup with the import engine's source columns and clears its own destination columns when a
 * source file is renamed.
 */
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Import.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits
{
    public class AssistantTransformationTarifUIView : EntityViewBase<AssistantTransformationTarifUI>
    {
        #region Redéfinition propriétés partielles

        public Visibility EtapeTransformationRightType
        {
            get
            {
                return GetValue<Visibility>(EtapeTransformationRightTypeProperty);
            }
            set
            {
                SetValue<Visibility>(EtapeTransformationRightTypeProperty, value);
            }
        }

        public Visibility EtapeResultatRightType
        {
            get
            {
                return GetValue<Visibility>(EtapeResultatRightTypeProperty);
            }
            set
            {
                SetValue<Visibility>(EtapeResultatRightTypeProperty, value);
            }
        }

        #endregion

        #region Propriétés

        public AssistantTransformationFichierUIView AssistantTransformationFichier
        {
            get
            {
                return GetValue<AssistantTransformationFichierUIView>(AssistantTransformationFichierProperty);
            }
        }

        #endregion

        #region Descripteurs

        /// <summary>
        /// Defaults apply until the properties above are set: the transformation step shows at
        /// first, and the result step is collapsed and takes no layout space.
        /// </summary>
        public static readonly ViewBase<AssistantTransformationTarifUI>.ViewValueProperty<AssistantTransformationTarifUIView, Visibility> EtapeTransformationRightTypeProperty = new ViewBase<AssistantTransformationTarifUI>.ViewValueProperty<AssistantTransformationTarifUIView, Visibility>("EtapeTransformationRightType", Visibility.Visible);

        public static readonly ViewBase<AssistantTransformationTarifUI>.ViewValueProperty<AssistantTransformationTarifUIView, Visibility> EtapeResultatRightTypeProperty = new ViewBase<AssistantTransformationTarifUI>.ViewValueProperty<AssistantTransformationTarifUIView, Visibility>("EtapeResultatRightType", Visibility.Collapsed);

        public static readonly EntityInstanceProperty<AssistantTransformationTarifUI, AssistantTransformationTarifUIView> AssistantTransformationTarifUIViewInstance = new EntityInstanceProperty<AssistantTransformationTarifUI, AssistantTransformationTarifUIView>();

        public static readonly EntityReferenceProperty<AssistantTransformationTarifUI, AssistantTransformationTarifUIView, AssistantTransformationFichierUI, AssistantTransformationFichierUIView> AssistantTransformationFichierProperty = new EntityReferenceProperty<AssistantTransformationTarifUI, AssistantTransformationTarifUIView, AssistantTransformationFichierUI, AssistantTransformationFichierUIView>("AssistantTransformationFichier");

        #endregion

        #region Déclenchement évènements

        // Only the most recently created view stays subscribed to the static events.
        private static AssistantTransformationTarifUIView _instanceAbonnee;
        
        /// <summary>
        /// Detaching must use the old instance held in _instanceAbonnee, and it must happen before
        /// that field is reassigned, or the old handlers stay attached with no way left to remove
        /// them. On the first view the field is null, so nothing is detached.
        /// </summary>
        public AssistantTransformationTarifUIView()
        {
            if (_instanceAbonnee != null)
            {
                UILookupModuleBase<ColonneUILookupModule, ColonneUI, EntityViewBase<ColonneUI>, string, ColonneUILookupModuleParam, EntityViewBase<ColonneUILookupModuleParam>>.LookupEvents[ColonneUIView.MappingColonneFichierSourceProperty].Initialize -= _instanceAbonnee.AssistantTransformationTarifUIView_Initialize;
                FichierSourceUIView.NameProperty.Changed -= _instanceAbonnee.NameProperty_Changed;
            }
            _instanceAbonnee = this;
            // These events are static and neither handler checks the sender, so this view answers
            // every raise of them until a newer view takes over.
            UILookupModuleBase<ColonneUILookupModule, ColonneUI, EntityViewBase<ColonneUI>, string, ColonneUILookupModuleParam, EntityViewBase<ColonneUILookupModuleParam>>.LookupEvents[ColonneUIView.MappingColonneFichierSourceProperty].Initialize += AssistantTransformationTarifUIView_Initialize;
            FichierSourceUIView.NameProperty.Changed += NameProperty_Changed;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Empties the destination column list of this view's file transformation when a source
        /// file name changes, so columns built for the earlier file do not linger.
        /// </summary>
        void NameProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FichierSourceUI, FichierSourceUIView, string> e)
        {
            this.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();
        }

        /// <summary>
        /// The hosting Module has to implement IAssistantMoteurImport, otherwise the as-cast gives
        /// null and the call throws. The engine's source column list is converted for the UI and
        /// appended to ColonnesAAfficher, which fills the lookup's choices.
        /// </summary>
        void AssistantTransformationTarifUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ColonneUILookupModuleParam> e)
        {
            ImportDonneesManager ImportDonneesManager = (this.Module as IAssistantMoteurImport).MoteurImport();
            e.Params.ColonnesAAfficher.AddRange(ImportHelper.ConvertirListeColonnesSourceMoteurVersUI(ImportDonneesManager.ListColumnSource));
        }

        #endregion
    }
}
