// Missing from the first commit, written from its callers (ParamGenCaisseUIView, SaisieParamGenCaisseModule,
// ParamTPVUIRules): the view of a till's general settings (ParamGenCaisse), with the members they read and write.
using System;
using Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels;
using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using ModeReglement = Lanlavik.GC.GestionCom.Reglements.ModeReglement;
using ProduitPreferentiel = Lanlavik.GC.GestionCom.Produits.ProduitPreferentiel;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public class ParamGenCaisseView : EntityViewBase<ParamGenCaisse>
    {
        public static readonly EntityInstanceProperty<ParamGenCaisse, ParamGenCaisseView> ParamGenCaisseViewInstance = new EntityInstanceProperty<ParamGenCaisse, ParamGenCaisseView>();

        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid> IdProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid>("Id");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid> SiteIdProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid>("SiteId");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, bool?> InutilisableProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, bool?>("Inutilisable");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid?> CommentaireIdProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, Guid?>("CommentaireId");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, bool?> EstCodeBarreInfoMultUtiliseProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, bool?>("EstCodeBarreInfoMultUtilise");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, ModeAffichageArticleRapideEnum> ArticleRapideModeAffichageProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, ModeAffichageArticleRapideEnum>("ArticleRapideModeAffichage");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string> ArticleRapideTypeCaracBaseProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string>("ArticleRapideTypeCaracBase");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string> FormeImpressionCodeProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string>("FormeImpressionCode");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string> FormeImpressionFactCodeProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string>("FormeImpressionFactCode");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string> FormeImpressionCodeBalanceProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string>("FormeImpressionCodeBalance");
        public static readonly EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string> FormeImpressionFactCodeBalanceProperty = new EntityValueProperty<ParamGenCaisse, ParamGenCaisseView, string>("FormeImpressionFactCodeBalance");

        public static readonly EntityListProperty<ParamGenCaisse, ParamGenCaisseView, ModeReglement, ModeReglementView> ModesReglementsProperty = new EntityListProperty<ParamGenCaisse, ParamGenCaisseView, ModeReglement, ModeReglementView>("ModesReglements");
        public static readonly EntityListProperty<ParamGenCaisse, ParamGenCaisseView, TPVCompositionCode, TPVCompositionCodeView> TPVCompositionsCodesProperty = new EntityListProperty<ParamGenCaisse, ParamGenCaisseView, TPVCompositionCode, TPVCompositionCodeView>("TPVCompositionsCodes");
        public static readonly EntityListProperty<ParamGenCaisse, ParamGenCaisseView, ProduitPreferentiel, ProduitPreferentielView> ProduitsPreferentielsProperty = new EntityListProperty<ParamGenCaisse, ParamGenCaisseView, ProduitPreferentiel, ProduitPreferentielView>("ProduitsPreferentiels");
        public static readonly EntityListProperty<ParamGenCaisse, ParamGenCaisseView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceProperty = new EntityListProperty<ParamGenCaisse, ParamGenCaisseView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspece");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public Guid SiteId
        {
            get { return GetValue(SiteIdProperty); }
            set { SetValue(SiteIdProperty, value); }
        }

        public bool? Inutilisable
        {
            get { return GetValue(InutilisableProperty); }
            set { SetValue(InutilisableProperty, value); }
        }

        public Guid? CommentaireId
        {
            get { return GetValue(CommentaireIdProperty); }
            set { SetValue(CommentaireIdProperty, value); }
        }

        public bool? EstCodeBarreInfoMultUtilise
        {
            get { return GetValue(EstCodeBarreInfoMultUtiliseProperty); }
            set { SetValue(EstCodeBarreInfoMultUtiliseProperty, value); }
        }

        public ModeAffichageArticleRapideEnum ArticleRapideModeAffichage
        {
            get { return GetValue(ArticleRapideModeAffichageProperty); }
            set { SetValue(ArticleRapideModeAffichageProperty, value); }
        }

        public string ArticleRapideTypeCaracBase
        {
            get { return GetValue(ArticleRapideTypeCaracBaseProperty); }
            set { SetValue(ArticleRapideTypeCaracBaseProperty, value); }
        }

        public string FormeImpressionCode
        {
            get { return GetValue(FormeImpressionCodeProperty); }
            set { SetValue(FormeImpressionCodeProperty, value); }
        }

        public string FormeImpressionFactCode
        {
            get { return GetValue(FormeImpressionFactCodeProperty); }
            set { SetValue(FormeImpressionFactCodeProperty, value); }
        }

        public string FormeImpressionCodeBalance
        {
            get { return GetValue(FormeImpressionCodeBalanceProperty); }
            set { SetValue(FormeImpressionCodeBalanceProperty, value); }
        }

        public string FormeImpressionFactCodeBalance
        {
            get { return GetValue(FormeImpressionFactCodeBalanceProperty); }
            set { SetValue(FormeImpressionFactCodeBalanceProperty, value); }
        }

        public ListView<ModeReglementView> ModesReglements
        {
            get { return GetValue(ModesReglementsProperty); }
        }

        public ListView<TPVCompositionCodeView> TPVCompositionsCodes
        {
            get { return GetValue(TPVCompositionsCodesProperty); }
        }

        public ListView<ProduitPreferentielView> ProduitsPreferentiels
        {
            get { return GetValue(ProduitsPreferentielsProperty); }
        }

        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspece
        {
            get { return GetValue(ListeCategorieMvtEspeceProperty); }
        }
    }
}
