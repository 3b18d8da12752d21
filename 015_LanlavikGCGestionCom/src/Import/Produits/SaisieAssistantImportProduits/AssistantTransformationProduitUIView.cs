/*
 * Backs the product step of the import wizard with two view-only visibility values and a reference
 * to the nested file transformation. The transformation-step value starts Visible and the
 * result-step value starts Collapsed. Each new view takes over two static subscriptions from the
 * previous one. The first is the column lookup's Initialize event, which fills the lookup with the
 * source columns read by the import engine. The second is the source file name's Changed event,
 * which empties the destination column list.
 */
using System.Collections.Generic;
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
    public class AssistantTransformationProduitUIView : EntityViewBase<AssistantTransformationProduitUI>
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
        /// View-only values with defaults: the transformation step starts Visible and the result
        /// step Collapsed, until set through the properties above.
        /// </summary>
        public static readonly ViewBase<AssistantTransformationProduitUI>.ViewValueProperty<AssistantTransformationProduitUIView, Visibility> EtapeTransformationRightTypeProperty = new ViewBase<AssistantTransformationProduitUI>.ViewValueProperty<AssistantTransformationProduitUIView, Visibility>("EtapeTransformationRightType", Visibility.Visible);

        public static readonly ViewBase<AssistantTransformationProduitUI>.ViewValueProperty<AssistantTransformationProduitUIView, Visibility> EtapeResultatRightTypeProperty = new ViewBase<AssistantTransformationProduitUI>.ViewValueProperty<AssistantTransformationProduitUIView, Visibility>("EtapeResultatRightType", Visibility.Collapsed);

        public static readonly EntityInstanceProperty<AssistantTransformationProduitUI, AssistantTransformationProduitUIView> AssistantTransformationProduitUIViewInstance = new EntityInstanceProperty<AssistantTransformationProduitUI, AssistantTransformationProduitUIView>();

        public static readonly EntityReferenceProperty<AssistantTransformationProduitUI, AssistantTransformationProduitUIView, AssistantTransformationFichierUI, AssistantTransformationFichierUIView> AssistantTransformationFichierProperty = new EntityReferenceProperty<AssistantTransformationProduitUI, AssistantTransformationProduitUIView, AssistantTransformationFichierUI, AssistantTransformationFichierUIView>("AssistantTransformationFichier");

        #endregion

        #region Déclenchement évènements

        // Only the most recently created view stays subscribed to the static events.
        private static AssistantTransformationProduitUIView _instanceAbonnee;

        /// <summary>
        /// The previous view's handlers must be removed before _instanceAbonnee is overwritten,
        /// because after that the old delegates could no longer be reached to detach them. On the
        /// first construction the field is null and there is nothing to remove.
        /// </summary>
        public AssistantTransformationProduitUIView()
        {            
            if (_instanceAbonnee != null)
            {
                UILookupModuleBase<ColonneUILookupModule, ColonneUI, EntityViewBase<ColonneUI>, string, ColonneUILookupModuleParam, EntityViewBase<ColonneUILookupModuleParam>>.LookupEvents[ColonneUIView.MappingColonneFichierSourceProperty].Initialize -= _instanceAbonnee.AssistantTransformationProduitUIView_Initialize;
                FichierSourceUIView.NameProperty.Changed -= _instanceAbonnee.NameProperty_Changed;
            }
            _instanceAbonnee = this;
            // Both events are static and the handlers take no account of the sender, so whatever
            // raises them is handled by this view rather than by the view that owns the lookup or
            // file.
            UILookupModuleBase<ColonneUILookupModule, ColonneUI, EntityViewBase<ColonneUI>, string, ColonneUILookupModuleParam, EntityViewBase<ColonneUILookupModuleParam>>.LookupEvents[ColonneUIView.MappingColonneFichierSourceProperty].Initialize += AssistantTransformationProduitUIView_Initialize;
            FichierSourceUIView.NameProperty.Changed += NameProperty_Changed;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Empties the destination column list when a source file name changes, so columns set up
        /// for the previous file are not kept.
        /// </summary>
        void NameProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FichierSourceUI, FichierSourceUIView, string> e)
        {
            this.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();
        }

        /// <summary>
        /// Module must implement IAssistantMoteurImport, or the as-cast yields null and the call
        /// throws. The engine's source columns are converted to UI columns and appended to the
        /// lookup's ColonnesAAfficher, which supplies the choices the lookup shows.
        /// </summary>
        void AssistantTransformationProduitUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ColonneUILookupModuleParam> e)
        {
            ImportDonneesManager ImportDonneesManager = (this.Module as IAssistantMoteurImport).MoteurImport();
            e.Params.ColonnesAAfficher.AddRange(ImportHelper.ConvertirListeColonnesSourceMoteurVersUI(ImportDonneesManager.ListColumnSource));
        }

        #endregion
    }
}
