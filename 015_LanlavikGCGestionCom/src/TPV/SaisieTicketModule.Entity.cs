using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// The ticket's values as its value descriptors' delegates read them (item.Entity.X, item.X, item.EntityManager.Module):
    /// a module keeps its own values on its entity scope, so the ticket's entity scope gives the till's values of the module
    /// (held-ticket count, till company and seller, the document's amount and commercial action, the quick catalogue's mode).
    /// </summary>
    public partial class SaisieTicketModule
    {
        /// <summary>The ticket's own values (its entity scope).</summary>
        public new ValeursTicket Entity
        {
            get { return new ValeursTicket(this); }
        }

        /// <summary>What holds the ticket's values: the module itself.</summary>
        public GestionnaireValeursTicket EntityManager
        {
            get { return new GestionnaireValeursTicket(this); }
        }

        /// <summary>The right on the product code that a line's article is entered with.</summary>
        public RightType RightTypeArticleBase
        {
            get { return CodeProduitRightType; }
        }

        /// <summary>Whether the preferred products' label shows.</summary>
        public Visibility LibelleArticleFavoriVisibility
        {
            get { return LibelleArtPrefVisibilite; }
        }

        /// <summary>The operations recorded on the ticket (its history).</summary>
        public List<HistoriqueOperation> ListeHistoriqueOperation
        {
            get { return DocHistorique; }
        }

        /// <summary>How the quick buttons' grid shows: by category (characteristic or catalogue) rather than by preferred product.</summary>
        public ConteneurTouchesTicket ConteneurTouchesGrilles
        {
            get { return new ConteneurTouchesTicket(ModeAffichageArticle != ModeAffichageArticleRapideEnum.Preferentiel); }
        }

        /// <summary>The till's settings for the site of the till (null when they cannot be read).</summary>
        private ParamGenCaisse LireParamGenCaisse()
        {
            BusinessResult<ParamGenCaisse> br = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
            return br != null && br.IsSuccess ? br.Value : null;
        }

        /// <summary>The holder of the ticket's values.</summary>
        public sealed class GestionnaireValeursTicket
        {
            internal GestionnaireValeursTicket(SaisieTicketModule module) { Module = module; }

            public SaisieTicketModule Module { get; private set; }
        }

        /// <summary>How the quick buttons' grid shows.</summary>
        public sealed class ConteneurTouchesTicket
        {
            internal ConteneurTouchesTicket(bool isCategorieDefaultShow) { IsCategorieDefaultShow = isCategorieDefaultShow; }

            /// <summary>True when the grid opens on categories rather than on preferred products.</summary>
            public bool IsCategorieDefaultShow { get; private set; }
        }

        /// <summary>The ticket's values on its entity scope.</summary>
        public sealed class ValeursTicket
        {
            private readonly SaisieTicketModule _module;

            internal ValeursTicket(SaisieTicketModule module) { _module = module; }

            /// <summary>The number of held tickets of the till.</summary>
            public int NbDocumentsAtt
            {
                get { return _module.NbTicket ?? 0; }
                set { _module.NbTicket = value; }
            }

            /// <summary>The characteristic type that the till's quick buttons edit (its settings' base characteristic), null when none.</summary>
            public string TypeCaracteristiqueEdite
            {
                get
                {
                    var param = _module.LireParamGenCaisse();
                    return param == null || string.IsNullOrWhiteSpace(param.ArticleRapideTypeCaracBase) ? null : param.ArticleRapideTypeCaracBase;
                }
            }

            /// <summary>How the till's quick catalogue shows its articles (its settings).</summary>
            public ModeAffichageArticleRapideEnum TypeCatalogue
            {
                get
                {
                    var param = _module.LireParamGenCaisse();
                    return param == null ? _module.ModeAffichageArticle : param.ArticleRapideModeAffichage;
                }
            }

            /// <summary>Whether the ticket is an invoice (or an invoiced ticket).</summary>
            public bool EstFactureOuTicketFacture
            {
                get { return _module.EstFacture; }
            }

            /// <summary>The document's amount incl. tax.</summary>
            public decimal? MontantTTC
            {
                get { return _module.CurrentItem == null ? (decimal?)null : _module.CurrentItem.MontantTTC; }
            }

            /// <summary>The document's commercial action period.</summary>
            public Guid? ActionCommercialePeriodeId
            {
                get { return _module.CurrentItem == null ? null : _module.CurrentItem.ActionCommercialePeriodeId; }
            }

            /// <summary>The company of the till.</summary>
            public Guid SocieteIdCaisse
            {
                get { return _module.SocieteIdCaisse; }
            }

            /// <summary>The seller of the till.</summary>
            public Guid VendeurIdCaisse
            {
                get { return _module.VendeurIdCaisse; }
            }
        }
    }
}
