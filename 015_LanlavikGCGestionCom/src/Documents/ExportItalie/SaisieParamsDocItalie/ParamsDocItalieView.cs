namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.Entity;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;


    public class ParamsDocItalieView : EntityViewBase<ParamsDocItalie> {
        public ParamsDocItalieView() {
            ParamDocItalieSocieteView.EstInscritRegistreSocieteProperty.Changed += EstInscritRegistreSocieteProperty_Changed;
            ParamDocItalieMandataireView.MandataireIdSelectionneProperty.Changed += MandataireIdSelectionneProperty_Changed;
        }

        private void MandataireIdSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamDocItalieMandataire, ParamDocItalieMandataireView, Guid> e) {
            if (!ReferenceEquals(e.EntityView.ParentView, this)) {
                return;
            }
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue)) {
                ParamDocItalieMandataire paramDocItalieMandataireView = e.EntityView.UpdatingEntity;
                paramDocItalieMandataireView.MandataireId = ListeParamDocItalieSociete.First(x => GuidHelper.IsEqual(x.ClientId, e.CurrentValue)).Id;
                paramDocItalieMandataireView.NrSection = ListeParamDocItalieSociete.First(x => GuidHelper.IsEqual(x.ClientId, e.CurrentValue)).NrSectionDefaut;
                e.EntityView.SetValues(paramDocItalieMandataireView, false);
            }
        }

        /// <summary>
        /// Méthode déclenchée par la modification de la propriété EstInscritRegistreSocieteProperty d'une société
        /// Modifie la valeur de la variable EstAuMoinsUneSocieteInscriteRegistreSociete
        /// </summary>
        private void EstInscritRegistreSocieteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?> e) {
            if (!ReferenceEquals(e.EntityView.ParentView, this)) {
                return;
            }
            // Refresh la property indiquant s'il y a bien une entreprise inscrite dans le registre des sociétés
            EstAuMoinsUneSocieteInscriteRegistreSociete = ParamsDocItalieRules.VerifierSiAuMoinsUneSocieteInscriteRegistre(UpdatingEntity.ListeParamDocItalieSociete);
        }

        /// <summary>
        /// Trie le paramètrage de la vue paramètrage pour garder l'affichage du sorting par défaut
        /// </summary>
        public void TrierParametrage() {
            if (!ListeParamDocItalieSociete.IsNullOrEmpty()) {
                TrierParamSociete();
            }

            if (!ListeParamDocItalieClient.IsNullOrEmpty()) {
                TrierParamClient();
            }

            if (!ListeParamDocItalieArticle.IsNullOrEmpty()) {
                TrierParamArticleCommentaire();
            }

            if (!ListeParamDocItalieReglement.IsNullOrEmpty()) {
                TrierParamReglement();
            }

            if (!ListeParamDocItalieMandataire.IsNullOrEmpty()) {
                TrierParamMandataire();
            }
        }

        public void TrierParamSociete() {
            if (ListeParamDocItalieSociete.IsEditing) {
                ListeParamDocItalieSociete.EndEdit();
            }

            using (ListeParamDocItalieSociete.DeferRefresh()) {
                ListeParamDocItalieSociete.SortDescriptions.Clear();
                ListeParamDocItalieSociete.SortDescriptions.Add(new System.ComponentModel.SortDescription("CodeSociete", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        public void TrierParamClient() {
            if (ListeParamDocItalieClient.IsEditing) {
                ListeParamDocItalieClient.EndEdit();
            }

            using (ListeParamDocItalieClient.DeferRefresh()) {
                ListeParamDocItalieClient.SortDescriptions.Clear();
                ListeParamDocItalieClient.SortDescriptions.Add(new System.ComponentModel.SortDescription("ClientCourant.Code", System.ComponentModel.ListSortDirection.Ascending));
                ListeParamDocItalieClient.SortDescriptions.Add(new System.ComponentModel.SortDescription("ClientCourant.Nom", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        private void TrierParamArticleCommentaire() {
            if (ListeParamDocItalieArticle.IsEditing) {
                ListeParamDocItalieArticle.EndEdit();
            }

            using (ListeParamDocItalieArticle.DeferRefresh()) {
                ListeParamDocItalieArticle.SortDescriptions.Clear();
                ListeParamDocItalieArticle.SortDescriptions.Add(new System.ComponentModel.SortDescription("CodeCommentaire", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        private void TrierParamReglement() {
            if (ListeParamDocItalieReglement.IsEditing) {
                ListeParamDocItalieReglement.EndEdit();
            }

            using (ListeParamDocItalieReglement.DeferRefresh()) {
                ListeParamDocItalieReglement.SortDescriptions.Clear();
                ListeParamDocItalieReglement.SortDescriptions.Add(new System.ComponentModel.SortDescription("CodeModeReglement", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        public void TrierParamMandataire() {
            if (ListeParamDocItalieMandataire.IsEditing) {
                ListeParamDocItalieMandataire.EndEdit();
            }

            using (ListeParamDocItalieMandataire.DeferRefresh()) {
                ListeParamDocItalieMandataire.SortDescriptions.Clear();
                ListeParamDocItalieMandataire.SortDescriptions.Add(new System.ComponentModel.SortDescription("Document.NrDocument", System.ComponentModel.ListSortDirection.Ascending));
                ListeParamDocItalieMandataire.SortDescriptions.Add(new System.ComponentModel.SortDescription("Document.Dt", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        public void MettreAJourVisibiliteColonneSocieteTVA() {
            int compteurParamSociete = 0;
            foreach (ParamDocItalieSociete paramDocItalieSocieteCourant in Entity.ListeParamDocItalieSociete) {
                if (ParamsDocItalieRules.EstSocietePourExportItalie(paramDocItalieSocieteCourant)) {
                    compteurParamSociete++;
                }
                if (compteurParamSociete == 2) {
                    break;
                }
            }

            if (compteurParamSociete > 1) {
                VisibiliteColonneSocieteTVA = Visibility.Visible;
            } else {
                VisibiliteColonneSocieteTVA = Visibility.Collapsed;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamsDocItalie, ParamsDocItalieView> ParamsDocItalieViewInstance =
            new EntityInstanceProperty<ParamsDocItalie, ParamsDocItalieView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamsDocItalie, ParamsDocItalieView, Guid> IdProperty =
            new EntityValueProperty<ParamsDocItalie, ParamsDocItalieView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamsDocItalie, ParamsDocItalieView, string> RepertoireDestinationProperty =
            new EntityValueProperty<ParamsDocItalie, ParamsDocItalieView, string>("RepertoireDestination");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieDocument, ParamDocItalieDocumentView> ListeParamDocItalieDocumentProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieDocument, ParamDocItalieDocumentView>("ListeParamDocItalieDocument");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieClient, ParamDocItalieClientView> ListeParamDocItalieClientProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieClient, ParamDocItalieClientView>("ListeParamDocItalieClient");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieArticle, ParamDocItalieArticleView> ListeParamDocItalieArticleProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieArticle, ParamDocItalieArticleView>("ListeParamDocItalieArticle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieTVA, ParamDocItalieTVAView> ListParamDocItalieTVAProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieTVA, ParamDocItalieTVAView>("ListParamDocItalieTVA");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieSociete, ParamDocItalieSocieteView> ListeParamDocItalieSocieteProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieSociete, ParamDocItalieSocieteView>("ListeParamDocItalieSociete");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieReglement, ParamDocItalieReglementView> ListeParamDocItalieReglementProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieReglement, ParamDocItalieReglementView>("ListeParamDocItalieReglement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieTaxe, ParamDocItalieTaxeView> ListeParamDocItalieTaxeProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieTaxe, ParamDocItalieTaxeView>("ListeParamDocItalieTaxe");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieMandataire, ParamDocItalieMandataireView> ListeParamDocItalieMandataireProperty =
            new EntityListProperty<ParamsDocItalie, ParamsDocItalieView, ParamDocItalieMandataire, ParamDocItalieMandataireView>("ListeParamDocItalieMandataire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id {
            get {
                return GetValue(IdProperty);
            }

            set {
                SetValue(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RepertoireDestination {
            get {
                return GetValue(RepertoireDestinationProperty);
            }

            set {
                SetValue(RepertoireDestinationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieDocumentView> ListeParamDocItalieDocument {
            get {
                return GetValue<ListView<ParamDocItalieDocumentView>>(ListeParamDocItalieDocumentProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieClientView> ListeParamDocItalieClient {
            get {
                return GetValue<ListView<ParamDocItalieClientView>>(ListeParamDocItalieClientProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieArticleView> ListeParamDocItalieArticle {
            get {
                return GetValue<ListView<ParamDocItalieArticleView>>(ListeParamDocItalieArticleProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieTVAView> ListParamDocItalieTVA {
            get {
                return GetValue<ListView<ParamDocItalieTVAView>>(ListParamDocItalieTVAProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieSocieteView> ListeParamDocItalieSociete {
            get {
                return GetValue<ListView<ParamDocItalieSocieteView>>(ListeParamDocItalieSocieteProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieReglementView> ListeParamDocItalieReglement {
            get {
                return GetValue<ListView<ParamDocItalieReglementView>>(ListeParamDocItalieReglementProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieTaxeView> ListeParamDocItalieTaxe {
            get {
                return GetValue<ListView<ParamDocItalieTaxeView>>(ListeParamDocItalieTaxeProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ParamDocItalieMandataireView> ListeParamDocItalieMandataire {
            get {
                return GetValue<ListView<ParamDocItalieMandataireView>>(ListeParamDocItalieMandataireProperty);
            }
        }

        public static readonly ViewValueProperty<ParamsDocItalieView, bool> EstAuMoinsUneSocieteInscriteRegistreSocieteProperty = new ViewValueProperty<ParamsDocItalieView, bool>("EstAuMoinsUneSocieteInscriteRegistreSociete", false);
        public bool EstAuMoinsUneSocieteInscriteRegistreSociete {
            get {
                return GetValue(EstAuMoinsUneSocieteInscriteRegistreSocieteProperty);
            }

            set {
                SetValue(EstAuMoinsUneSocieteInscriteRegistreSocieteProperty, value);
            }
        }

        [DependOn("EstAuMoinsUneSocieteInscriteRegistreSociete")]
        public Visibility VisibiliteTableauRegistreSociete {
            get {
                if (EstAuMoinsUneSocieteInscriteRegistreSociete == true) {
                    return Visibility.Visible;
                } else {
                    return Visibility.Collapsed;
                }
            }
        }

        public static readonly ViewValueProperty<ParamsDocItalieView, Guid> ClientIdSelectionneProperty = new ViewValueProperty<ParamsDocItalieView, Guid>("ClientIdSelectionne");
        public Guid ClientIdSelectionne {
            get {
                return GetValue(ClientIdSelectionneProperty);
            }

            set {
                SetValue(ClientIdSelectionneProperty, value);
            }
        }

        public static readonly ViewValueProperty<ParamsDocItalieView, bool> EstAuMoinsUnClientExistantProperty = new ViewValueProperty<ParamsDocItalieView, bool>("EstAuMoinsUnClientExistant", false);
        public bool EstAuMoinsUnClientExistant {
            get {
                return GetValue(EstAuMoinsUnClientExistantProperty);
            }

            set {
                SetValue(EstAuMoinsUnClientExistantProperty, value);
            }
        }
        
        [DependOn("EstAuMoinsUnClientExistant")]
        public Visibility VisibiliteTableauClient {
            get {
                if (EstAuMoinsUnClientExistant == true) {
                    return Visibility.Visible;
                } else {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("EstAuMoinsUnClientExistant")]
        public Visibility VisibiliteMessageAucunClient {
            get {
                if (EstAuMoinsUnClientExistant == false) {
                    return Visibility.Visible;
                } else {
                    return Visibility.Collapsed;
                }
            }
        }
        
        public static readonly ViewValueProperty<ParamsDocItalieView, Visibility> VisibiliteColonneSocieteTVAProperty = new ViewValueProperty<ParamsDocItalieView, Visibility>("VisibiliteColonneSocieteTVA");
        public Visibility VisibiliteColonneSocieteTVA {
            get {
                return GetValue(VisibiliteColonneSocieteTVAProperty);
            }

            set {
                SetValue(VisibiliteColonneSocieteTVAProperty, value);
            }
        }

        public static readonly ViewValueProperty<ParamsDocItalieView, Visibility> VisibiliteTableauArticleCommentaireProperty = new ViewValueProperty<ParamsDocItalieView, Visibility>("VisibiliteTableauArticleCommentaire");
        public Visibility VisibiliteTableauArticleCommentaire {
            get {
                return GetValue(VisibiliteTableauArticleCommentaireProperty);
            }

            set {
                SetValue(VisibiliteTableauArticleCommentaireProperty, value);
            }
        }

        public Visibility VisibiliteTableauReglement { get; set; }

        public Visibility VisibiliteTextePasModeReglement { get; set; }

        public static readonly ViewValueProperty<ParamsDocItalieView, bool> EstAuMoinsUneTaxeExistanteProperty = new ViewValueProperty<ParamsDocItalieView, bool>("EstAuMoinsUneTaxeExistante", false);
        public bool EstAuMoinsUneTaxeExistante {
            get {
                return GetValue(EstAuMoinsUneTaxeExistanteProperty);
            }

            set {
                SetValue(EstAuMoinsUneTaxeExistanteProperty, value);
            }
        }

        [DependOn("EstAuMoinsUneTaxeExistante")]
        public Visibility VisibiliteTableauTaxe {
            get {
                return BoolToVisibility(EstAuMoinsUneTaxeExistante);
            }
        }

        [DependOn("EstAuMoinsUneTaxeExistante")]
        public Visibility VisibiliteMessageAucuneTaxe {
            get {
                return BoolToVisibility(!EstAuMoinsUneTaxeExistante);
            }
        }

        public Visibility VisibiliteTableauMandataire { get; set; }

        public Visibility VisibiliteTextePasDocAGenererAuNomMandataire { get; set; }
    }
}
