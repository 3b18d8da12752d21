namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    using System;
    using System.Text;
    using System.Windows;

    using Lanlavik.Data;
    using Lanlavik.GC.Menus;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Cette classe est le composant View associé au composant Data <see cref="FicheInfoClient"/>
    /// </summary>
    /// <typeparam name="T">Le type du composant Data decrit par cette composant View. Toute sous-classe de "View" doit respecter cette signature.</typeparam>
    public class FicheInfoClientView<T> : FicheInfoClientFournisseurView<T> where T : FicheInfoClient
    {
        #region PROPERTIES

       
        /// <inheritdoc/>
        public override void OuvrirSaisieTiers(ParamClientFournisseurUI paramClientFournisseurUI)
        {
            SaisieClientFormProxy.Instance.Show(paramClientFournisseurUI);
        }
        /// <inheritdoc />
        public override void OuvrirHistorique(string codeTiers)
        {
            using (MenuInterop interop = new MenuInterop(true))
            {
                interop.OuvrirHistoriqueClientParTiers(codeTiers);
            }
        }

        /// <summary>
        /// Obtient le titre de la fiche
        /// </summary>
        public string FicheTiers
        {
            get { return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseurControl.FicheClient"); }
        }

        /// <summary>
        /// Obtient le libellé de l'article courant
        /// </summary>
        [DependOn("FicheInfoArticle.CurrentPosition")]
        public string LibelleArticle
        {
            get
            {
                if (FicheInfoArticle != null && FicheInfoArticle.CurrentItem != null && !string.IsNullOrEmpty(FicheInfoArticle.CurrentItem.LibelleCourt))
                {
                    return FicheInfoArticle.CurrentItem.LibelleCourt;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Obtient le titre du tableau des articles les plus vendus
        /// </summary>
        [DependOn("Id")]
        public string TitreTableauArticlesLesPlusVendus
        {
            get
            {
                if (DernierDocument != null && DernierDocument.DateDernierDocument.HasValue)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseurControl.Titre", DernierDocument.DateDernierDocument.Value.Year);
                }

                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseurControl.Titre", "");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Obtient la commande pour la propriété <see cref="OuvrirSaisieRelancesCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<FicheInfoClientView<T>> OuvrirSaisieRelancesCommandProperty = new ViewCommandProperty<FicheInfoClientView<T>>(
                nameof(OuvrirSaisieRelancesCommand),
                OuvrirSaisieRelancesCommandProperty_Execute);

        /// <summary>
        /// Obtient la commande d'ouverture de la saisie des relances
        /// </summary>
        public ViewCommand OuvrirSaisieRelancesCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(OuvrirSaisieRelancesCommandProperty);
            }
        }

        /// <summary>Exécute la commande de la propriété <see cref="OuvrirSaisieRelancesCommand"/></summary>
        /// <param name="sender">Instance de FicheInfoClient pour laquelle la commande a été invoquée.</param>
        /// <param name="e">Méta-données de la commande exécutées.</param>
        private static void OuvrirSaisieRelancesCommandProperty_Execute(Object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<FicheInfoClientView<T>> e)
        {
            using (var interopCOM = new MenuInterop(true))
            {
                interopCOM.OuvrirSaisieRelancesVentesSuivandCodeClient(e.EntityView.Code);
            }
        }

        /// <summary>
        /// Obtient la commande pour la propriété <see cref="OuvrirStatistiquesCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<FicheInfoClientView<T>> OuvrirStatistiquesCommandProperty = new ViewCommandProperty<FicheInfoClientView<T>>(
                nameof(OuvrirStatistiquesCommand),
                OuvrirStatistiquesCommandProperty_Execute);

        /// <summary>
        /// Obtient la commande d'ouverture des statistiques du client
        /// </summary>
        public ViewCommand OuvrirStatistiquesCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(OuvrirStatistiquesCommandProperty);
            }
        }

        /// <summary>Exécute la commande de la propriété <see cref="OuvrirStatistiquesCommand"/></summary>
        /// <param name="sender">Instance de la vue pour laquelle la commande a été invoquée.</param>
        /// <param name="e">Méta-données de la commande exécutée.</param>
        private static void OuvrirStatistiquesCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<FicheInfoClientView<T>> e)
        {
            using (var interopCOM = new MenuInterop(true))
            {
                interopCOM.OuvrirStatistiquesClientParTiers(e.EntityView.Code);
            }
        }
        #endregion

        #region ViewProperties

        /// <summary>
        /// Obtient la visibilité des statistiques
        /// </summary>
        public Visibility VisibiliteStatistiques
        {
            get
            {
                return this.BoolToVisibility(!EnumerableHelper.IsNullOrEmpty<FicheInfoClientArticleView>(FicheInfoArticle));
            }
        }

        /// <summary>
        /// Obtient la visibilité du message indiquant l'absence de vente
        /// </summary>
        public Visibility VisibiliteStatistiquesSansVente
        {
            get
            {
                return this.BoolToVisibility(EnumerableHelper.IsNullOrEmpty<FicheInfoClientArticleView>(FicheInfoArticle));
            }
        }

        /// <summary>
        /// Obtient la visibilité des informations sur la plus ancienne facture impayée
        /// </summary>
        public Visibility VisibiliteInfosDerniereFactureImpayee
        {
            get
            {
                if (FicheInfoFactureImpayee != null)
                {
                    return this.BoolToVisibility(!string.IsNullOrEmpty(FicheInfoFactureImpayee.NumeroPlusAncienneFacture));
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Obtient la visibilité du message indiquant l'absence de facture impayée
        /// </summary>
        public Visibility VisibilitePasDeFactureImpayee
        {
            get
            {
                if (FicheInfoFactureImpayee != null)
                {
                    return this.BoolToVisibility(string.IsNullOrEmpty(FicheInfoFactureImpayee.NumeroPlusAncienneFacture));
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Obtient la visibilité du total des factures impayées
        /// </summary>
        public Visibility VisibiliteInfosTotalFactureImpayee
        {
            get
            {
                if (FicheInfoFactureImpayee != null && FicheInfoFactureImpayee.NombreDeFactureImpayees > 1)
                {
                    return this.BoolToVisibility(!string.IsNullOrEmpty(FicheInfoFactureImpayee.NumeroPlusAncienneFacture));
                }

                return Visibility.Collapsed;
            }
        }

        #endregion

        #region GeneratedProperties
        /// <summary>
        /// Instance de <see cref="FicheInfoClientView{T}"/> décrite grâce à la propriété de dépendance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, FicheInfoClientView<T>> FicheInfoClientViewInstance =
             new EntityInstanceProperty<T, FicheInfoClientView<T>>();

        /// <summary>
        /// Obtient une vue de <see cref="FicheInfoClient.FicheInfoFactureImpayee"/> à l'aide d'une propriété de dépendance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<T, FicheInfoClientView<T>, FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView> FicheInfoFactureImpayeeProperty =
            new EntityReferenceProperty<T, FicheInfoClientView<T>, FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView>(nameof(FicheInfoFactureImpayee));

        /// <summary>
        /// Obtient la vue de <see cref="FicheInfoClient.FicheInfoFactureImpayee"/>
        /// <para>Obtient l'objet d'informations sur la facture la plus impayée du client. Cette propriété veut <see cref="FicheInfoClient.Document"/> peuplé (au besoin voir la méthode <see cref="FicheInfoClient.ObtenirInfoFactureImpayee"/> présente dans les contraintes).</para>
        /// <para>Cette propriété ne supporte pas l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FicheInfoClientFacturesImpayeesView FicheInfoFactureImpayee
        {
            get
            {
                return this.GetValue(FicheInfoFactureImpayeeProperty);
            }
        }

        /// <summary>
        /// Obtient une vue de <see cref="FicheInfoClient.FicheInfoArticle"/> à l'aide d'une propriété de dépendance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<T, FicheInfoClientView<T>, FicheInfoClientArticle, FicheInfoClientArticleView> FicheInfoArticleProperty =
            new EntityListProperty<T, FicheInfoClientView<T>, FicheInfoClientArticle, FicheInfoClientArticleView>(nameof(FicheInfoArticle));

        /// <summary>
        /// Obtient l'objet article décrit par l'objet d'information sur un article. <inheritdoc cref="FicheInfoClientArticle"/>
        /// <para>Cette propriété ne supporte pas l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<FicheInfoClientArticleView> FicheInfoArticle
        {
            get
            {
                return this.GetValue(FicheInfoArticleProperty);
            }
        }

        /// <summary>
        /// Obtient une vue de <see cref="FicheInfoClient.FicheInfoClientStatCA"/> à l'aide d'une propriété de dépendance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<T, FicheInfoClientView<T>, FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView> FicheInfoClientStatCAProperty =
            new EntityListProperty<T, FicheInfoClientView<T>, FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView>(nameof(FicheInfoClientStatCA));

        /// <summary>
        /// Obtient l'objet d'information liant le montant et la période à laquelle ce montant à eu lieue. <inheritdoc cref="FicheInfoClientStatCAHT"/>
        /// <para>Cette propriété ne supporte pas l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<FicheInfoClientStatCAHTView> FicheInfoClientStatCA
        {
            get
            {
                return this.GetValue(FicheInfoClientStatCAProperty);
            }
        }

        #endregion
    }
}
