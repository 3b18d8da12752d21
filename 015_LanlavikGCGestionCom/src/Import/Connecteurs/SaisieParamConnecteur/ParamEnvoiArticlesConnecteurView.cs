using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Modularity;
using Lanlavik.Data;
using Lanlavik.Data.Configuration;
using Lanlavik.Data.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Presentation;
using Lanlavik.Windows.Telerik.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
    public class ParamEnvoiArticlesConnecteurView : EntityViewBase<ParamEnvoiArticlesConnecteur>
    {
        #region Static Field

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView> ParamEnvoiArticlesConnecteurViewInstance = new EntityInstanceProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string> CategorieTarifaireProperty = new EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string>("CategorieTarifaire");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string> CodeFiltreProperty = new EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string>("CodeFiltre");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, Guid?> DepotIdProperty = new EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, Guid?>("DepotId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string> UniteProperty = new EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, string>("Unite");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, TypeSelectionEnvoiConnecteurEnum> SelectionArticlesProperty = new EntityValueProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, TypeSelectionEnvoiConnecteurEnum>("SelectionArticles");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, CorrespondanceProprieteArticleConnecteur, CorrespondanceProprieteArticleConnecteurView> CorrespondancesProprietesArticleConnecteurProperty = new EntityListProperty<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, CorrespondanceProprieteArticleConnecteur, CorrespondanceProprieteArticleConnecteurView>("CorrespondancesProprietesArticleConnecteur");

        #endregion

        #region Constructor

        public ParamEnvoiArticlesConnecteurView()
            : base()
        {
            ParamEnvoiArticlesConnecteurViewInstance.SetDefaultValues += this.ParamEnvoiArticlesConnecteurViewInstance_SetDefaultValues;

            CorrespondanceProprieteArticleConnecteurView.ProprieteArticleExterneConnecteurProperty.Changing += this.ProprieteArticleExterneConnecteurProperty_Changing;
            CorrespondanceProprieteArticleConnecteurView.EstSelectionneeProperty.Changed += this.EstSelectionneeProperty_Changed;

            SelectionArticlesProperty.Changed += this.SelectionArticlesProperty_Changed;
        }

        #endregion

        #region Evenements

        private void ParamEnvoiArticlesConnecteurViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView> e)
        {
            if (e.EntityView != this)
            {
                return;
            }

            e.NewEntity.SelectionArticles = TypeSelectionEnvoiConnecteurEnum.Tous;
            e.NewEntity.DepotId = ChargerDepotParDefaut();
        }

        private void ProprieteArticleExterneConnecteurProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CorrespondanceProprieteArticleConnecteur, CorrespondanceProprieteArticleConnecteurView, ProprieteArticleExterneConnecteurEnum?> e)
        {
            if (!this.CorrespondancesProprietesArticleConnecteur.Contains(e.EntityView))
            {
                return;
            }

            var result = new BusinessResult();
            foreach (CorrespondanceProprieteArticleConnecteurView item in this.CorrespondancesProprietesArticleConnecteur)
            {
                if (e.ProposedValue.HasValue && e.ProposedValue == item.ProprieteArticleExterneConnecteur)
                {
                    result.AddError(() => e.EntityView.ProprieteArticleExterneConnecteur, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.Connecteur.ProprieteArticleConnecteurExterneUnique);
                    e.EntityView.CheckBusinessResult(result);
                }
            }
        }

        private void EstSelectionneeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CorrespondanceProprieteArticleConnecteur, CorrespondanceProprieteArticleConnecteurView, bool?> e)
        {
            if (e.EntityView.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.StockDepot && this.CorrespondancesProprietesArticleConnecteur.Contains(e.EntityView))
            {
                if (e.EntityView.EstSelectionnee == false)
                {
                    this.DepotId = null;
                }
                else if (e.EntityView.EstSelectionnee == true)
                {
                    this.DepotId = ChargerDepotParDefaut();
                }
            }
        }

        private void SelectionArticlesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView, TypeSelectionEnvoiConnecteurEnum> e)
        {
            if (e.EntityView != this)
            {
                return;
            }

            if (e.EntityView.CodeFiltre != null && (e.CurrentValue != TypeSelectionEnvoiConnecteurEnum.Filtre))
            {
                e.EntityView.CodeFiltre = null;
            }

            if (e.CurrentValue == TypeSelectionEnvoiConnecteurEnum.Aucun)
            {
                e.EntityView.DepotId = null;
                e.EntityView.CategorieTarifaire = null;
                e.EntityView.Unite = null;
                foreach (CorrespondanceProprieteArticleConnecteurView item in e.EntityView.CorrespondancesProprietesArticleConnecteur.Where(corr => corr.ProprieteArticleConnecteur != ProprieteArticleConnecteurEnum.Titre))
                {
                    item.BeginEdit();
                    item.EstSelectionnee = false;
                    item.EndEdit();
                }
            }
            else if (GuidHelper.IsNullOrEmpty(e.EntityView.DepotId))
            {
                e.EntityView.BeginEdit();
                e.EntityView.DepotId = ChargerDepotParDefaut();
                e.EntityView.EndEdit();
            }
        }

        #endregion

        #region Méthode privée

        private Guid? ChargerDepotParDefaut()
        {
            Guid? value = null;

            BusinessResult<IEnumerable<Depot>> resDepots = Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerListeVisible();
            this.CheckBusinessResult(resDepots);

            if (!resDepots.Value.IsNullOrEmpty())
            {
                if (resDepots.Value.Count() == 1)
                {
                    Depot depot = resDepots.Value.FirstOrDefault();

                    value = depot.Id;
                }
                else if (resDepots.Value.Count() > 1)
                {
                    BusinessResult result;
                    InfosDomaine infos = Module.InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement(out result);
                    if (this.CheckBusinessResult(result))
                    {
                        if (infos != null)
                        {
                            if (!GuidHelper.IsNullOrEmpty(infos.DepotId))
                            {
                                value = infos.DepotId;
                            }
                        }
                    }
                }
            }

            return value;
        }

        #endregion

        #region Propriétés métiers

        /// <summary>Catégorie tarifaire sélectionnée dans l'export</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategorieTarifaire
        {
            get
            {
                return this.GetValue(CategorieTarifaireProperty);
            }
            set
            {
                this.SetValue(CategorieTarifaireProperty, value);
            }
        }

        /// <summary>Code Filtre </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeFiltre
        {
            get
            {
                return this.GetValue(CodeFiltreProperty);
            }
            set
            {
                this.SetValue(CodeFiltreProperty, value);
            }
        }

        /// <summary>Identifiant du dépôt à exporter</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DepotId
        {
            get
            {
                return this.GetValue(DepotIdProperty);
            }
            set
            {
                this.SetValue(DepotIdProperty, value);
            }
        }

        /// <summary>Unité sélectionnée dans l'export</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Unite
        {
            get
            {
                return this.GetValue(UniteProperty);
            }
            set
            {
                this.SetValue(UniteProperty, value);
            }
        }

        /// <summary>Méthodes de sélection des articles à exporter</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeSelectionEnvoiConnecteurEnum SelectionArticles
        {
            get
            {
                return this.GetValue(SelectionArticlesProperty);
            }
            set
            {
                this.SetValue(SelectionArticlesProperty, value);
            }
        }

        /// <summary>Correspondance propriétés Article Connecteur</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<CorrespondanceProprieteArticleConnecteurView> CorrespondancesProprietesArticleConnecteur
        {
            get
            {
                return this.GetValue(CorrespondancesProprietesArticleConnecteurProperty);
            }
        }

        #endregion

        #region Intalogues

        /// <summary>
        /// Obtient la visibilité du lookup Depot
        /// </summary>
        public Visibility LookupDepotVisibilite
        {
            get
            {
                BusinessResult<IEnumerable<Depot>> result = this.Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerListeVisible();
                if (this.CheckBusinessResult(result))
                {
                    if (!result.Value.IsNullOrEmpty() && result.Value.Count() > 1)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }

        #endregion
    }
}
