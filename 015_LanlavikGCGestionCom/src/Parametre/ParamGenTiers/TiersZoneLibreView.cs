using System;
using Lanlavik.Data;
using Lanlavik.Data.Entities;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.SchemaDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    /// <summary>
    /// Représente la vue d'une Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre,qui contient uniquement les propriétés nécessaires pour chaque présentation.
    /// </summary>
    public class TiersZoneLibreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre>
    {
        #region Commands

        /// <summary>
        /// Commande ouvrir la fenêtre de validation des valeurs de la liste
        /// </summary>
        public static readonly ViewCommandProperty<TiersZoneLibreView>
            OuvrirListeValeursCommandProperty
            = new ViewCommandProperty<TiersZoneLibreView>(
            "OuvrirListeValeursCommand",
            OuvrirListeValeursCommandProperty_Execute);

        // <summary>
        // Retourne la commande associée.
        // </summary>
        public ViewCommand OuvrirListeValeursCommand
        {
            get
            {
                return GetValue(OuvrirListeValeursCommandProperty);
            }
        }

        private static void OuvrirListeValeursCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<TiersZoneLibreView> e)
        {
            BusinessResult result = ParamGenTiersRules.ValiderUnLibelleZoneLibre(
                e.EntityView.UpdatingEntity);

            e.EntityView.CheckBusinessResult(result);

            //on sauvegarde la zone libre avant d'ouvrir la fenêtre de l'afficheur de valeur, 
            //au cas où ce ont des valeurs associées à cette zone
            if (e.EntityView.IsAdded || e.EntityView.IsAdding)
            {
                e.EntityView.Module.Manager.SaveExecutedDefault(e.EntityView.UpdatingEntity);
            }

            if (result.IsSuccess)
            {
                //Affichage de la liste des valeurs d'une zone libre
                UIFormProxy<ParamGenTiersZoneLibreListeValeurProxy>.Instance.ShowModal(e.EntityView.Id, e.EntityView.Libelle);
            }
        }
        #endregion
        #region Static properties

        static TiersZoneLibreView()
        {
            ((ValuePropertyDescriptor<TiersZoneLibre, TiersZoneLibreView, string>)LibelleProperty).MaxLength =
                CommonCst.TailleDonnees.LIBELLE_ZONESLIBRES_TIERS;
            
            TiersZoneLibreViewInstance.SetDefaultValues += TiersZoneLibreViewInstance_SetDefaultValues;
        }

        private static void TiersZoneLibreViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TiersZoneLibre, TiersZoneLibreView> e)
        {
            if (Lanlavik.GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
        }

        #endregion


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return GetValue(LibelleProperty);
            }
            set
            {
                SetValue(LibelleProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? Ordre
        {
            get
            {
                return GetValue(OrdreProperty);
            }
            set
            {
                SetValue(OrdreProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum TypeTiers
        {
            get
            {
                return GetValue(TypeTiersProperty);
            }
            set
            {
                SetValue(TypeTiersProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum TypeZoneLibre
        {
            get
            {
                return GetValue(TypeZoneLibreProperty);
            }
            set
            {
                SetValue(TypeZoneLibreProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreListeValeurView> ValeurZoneLibre
        {
            get
            {
                return GetValue(ValeurZoneLibreProperty);
            }
        }






        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> TiersZoneLibreViewInstance
         = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.Guid> IdProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.String> LibelleProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.String>("Libelle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.Nullable<int>> OrdreProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, System.Nullable<int>>("Ordre");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum> TypeTiersProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum>("TypeTiers");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum> TypeZoneLibreProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TypeZoneLibreTiersEnum>("TypeZoneLibre");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView> ValeurZoneLibreProperty
            = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView>("ValeurZoneLibre");



    }
}
