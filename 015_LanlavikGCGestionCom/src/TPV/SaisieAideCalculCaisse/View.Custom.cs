/*
 * Keeps one row of quantity, unit value and amount, together with a label, resource, currency,
 * country code and resource type. A static constructor hooks two shared handlers onto the property
 * descriptors. One recomputes Mt from Qt and Valeur whenever Qt changes. The other runs when a
 * view instance is initialized: it sets the display formats of Mt and Qt from the current currency
 * and the quantity settings, fetched through CommonDataProvider. Only a change of Qt recomputes
 * Mt, so Mt reflects Valeur only when Valeur is set before Qt.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Entities;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Utilities;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse
{
    public class PieceUIView : EntityViewBase<PieceUI>
    {
        public static readonly EntityInstanceProperty<PieceUI, PieceUIView> PieceUIViewInstance = new EntityInstanceProperty<PieceUI, PieceUIView>();
        public static readonly EntityValueProperty<PieceUI,PieceUIView, Decimal> QtProperty = new EntityValueProperty<PieceUI,PieceUIView, Decimal>("Qt");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, Decimal> ValeurProperty = new EntityValueProperty<PieceUI,PieceUIView, Decimal>("Valeur");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, Decimal> MtProperty = new EntityValueProperty<PieceUI,PieceUIView, Decimal>("Mt");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, String> LibelleProperty = new EntityValueProperty<PieceUI,PieceUIView, String>("Libelle");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, String> RessourceProperty = new EntityValueProperty<PieceUI,PieceUIView, String>("Ressource");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, String> DeviseProperty = new EntityValueProperty<PieceUI,PieceUIView, String>("Devise");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, String> CodePaysProperty = new EntityValueProperty<PieceUI,PieceUIView, String>("CodePays");
        public static readonly EntityValueProperty<PieceUI,PieceUIView, GestionCom.Reglements.ReglementCst.TypeRessource> TypeRessourceIdProperty = new EntityValueProperty<PieceUI,PieceUIView, GestionCom.Reglements.ReglementCst.TypeRessource>("TypeRessourceId");

        static PieceUIView()
        {
            // The handlers are attached once to the static property descriptors and are shared
            // by every view.
            QtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<PieceUI, PieceUIView, decimal>>(QtProperty_Changed);
            PieceUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<PieceUI, PieceUIView>>(PieceUIViewInstance_Initialized);
        }
        /// <summary>
        /// This runs for each view's initialization but writes FormatText on the static
        /// descriptors, so the formats set last apply to every PieceUIView.
        /// </summary>
        private static void PieceUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PieceUI, PieceUIView> e)
        {
            BusinessResult res1;
            GC.Common.Devise dev = e.EntityView.CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out res1);
            // The Mt format is set only when the current currency was found.
            if (res1.IsSuccess)
                MtProperty.FormatText = GC.Common.StringFormatHelperGC.FormatTextMonetaire(dev, true);


            BusinessResult res2;
            GC.Common.ParamQuantite param = e.EntityView.CommonDataProvider.ParamQuantiteUIService.DonnerElement(out res2);
            // After the merge, res1 carries a failure from either lookup, so a failed currency
            // lookup also skips the Qt format below.
            res1.Merge(res2);
            if (res1.IsSuccess)
                QtProperty.FormatText = GC.Common.StringFormatHelperGC.FormatTextQuantite(param.QuantiteMonetaire, true);


            // The merged result is passed on only after both formats have been attempted, so when
            // only the quantity lookup fails, the Mt format is already in place.
            e.EntityView.ThrowBusinessResult(res1);

        }
        static void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PieceUI, PieceUIView, decimal> e)
        {
            // Mt is the new Qt times the current Valeur, for example Qt 4 and Valeur 2.50 give Mt
            // 10.00. Valeur has no handler of its own, so changing it does not refresh Mt.
            e.EntityView.Mt = e.CurrentValue * e.EntityView.Valeur;
            
        }


        #region GestionCom provider type sample
        public GC.Common.CommonDataProvider CommonDataProvider
        {
            get
            {
                // The provider is resolved from the module on every read, through IObjectProvider
                // with the default description. The view keeps no copy of it.
                return ((IObjectProvider)Module).InstanceFor<GC.Common.CommonDataProvider>(GC.Common.CommonDataProvider.DefaultDescription);
            }
        }
        #endregion
        #region Properties
        public Decimal Qt
        {
            get { return GetValue<Decimal>(QtProperty); }
            set { SetValue<Decimal>(QtProperty, value); }
        }
        public Decimal Valeur
        {
            get { return GetValue<Decimal>(ValeurProperty); }
            set { SetValue<Decimal>(ValeurProperty, value); }
        }
        /// <summary>
        /// Mt is written by QtProperty_Changed each time Qt changes, so a value set here directly
        /// lasts only until the next change of Qt.
        /// </summary>
        public Decimal Mt
        {
            get { return GetValue<Decimal>(MtProperty); }
            set { SetValue<Decimal>(MtProperty, value); }
        }
        public String Libelle
        {
            get { return GetValue<String>(LibelleProperty); }
            set { SetValue<String>(LibelleProperty, value); }
        }
        public String Ressource
        {
            get { return GetValue<String>(RessourceProperty); }
            set { SetValue<String>(RessourceProperty, value); }
        }
        public String Devise
        {
            get { return GetValue<String>(DeviseProperty); }
            set { SetValue<String>(DeviseProperty, value); }
        }
        public String CodePays
        {
            get { return GetValue<String>(CodePaysProperty); }
            set { SetValue<String>(CodePaysProperty, value); }
        }
        public Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeRessource TypeRessourceId
        {
            get { return GetValue<GestionCom.Reglements.ReglementCst.TypeRessource>(TypeRessourceIdProperty); }
            set { SetValue<GestionCom.Reglements.ReglementCst.TypeRessource>(TypeRessourceIdProperty, value); }
        }
        #endregion

    }
}
