using System;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// What the till ticket hands to the quick catalogue (the customer's company and price category, the code typed, the
    /// filter to open on) and what it reads back: the product chosen.
    /// </summary>
    public class ParamCatalogueRapideUI
    {
        /// <summary>The caller's context, which holds the catalogue's module; none builds a module of its own.</summary>
        public IObjectProvider Contexte { get; set; }

        /// <summary>The description of the catalogue's module in the caller's context.</summary>
        public IObjectDescription DescriptionModuleCatalogue { get; set; }

        public Guid SiteId { get; set; }

        public Guid SocieteId { get; set; }

        public string CategorieTarifaire { get; set; }

        public string CodeArticle { get; set; }

        public ProduitCst.CompoCodeNotion TypeFiltre { get; set; }

        public string CodeValeurFiltreCatalogue { get; set; }

        public Guid? ProduitSelectionneId { get; set; }
    }
}
