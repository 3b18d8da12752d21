using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// The till's reader of variable barcodes (the CodeBarreInfoMultUIRules subclass for outside use): finds the format
    /// of a scanned string by its length and prefix, among the formats of the till's site (built with a module) or of a
    /// given list (the settings screens), and decodes the product code, weight and price it carries.
    /// </summary>
    public class CodeBarreCodeArticlePoidsPrixUIRules : CodeBarreInfoMultUIRules
    {
        /// <summary>When false, the leading zeros of the decoded product code are not part of the code.</summary>
        private readonly bool _prendreEnCompteZerosPrecedents;

        /// <summary>Reads the formats of the site's till settings through the module's cache.</summary>
        public CodeBarreCodeArticlePoidsPrixUIRules(MIBEVIOModule contexte, bool prendreEnCompteZerosPrecedents, Guid siteId, BusinessResult br)
            : base(contexte, siteId, br)
        {
            _prendreEnCompteZerosPrecedents = prendreEnCompteZerosPrecedents;
        }

        /// <summary>Reads the formats of the given list (kept, so descriptions added later are read too).</summary>
        public CodeBarreCodeArticlePoidsPrixUIRules(IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMulDescriptions, bool prendreEnCompteZerosPrecedents, Guid siteId, BusinessResult br)
            : base(listeCodeBarreInfoMulDescriptions, siteId, br)
        {
            _prendreEnCompteZerosPrecedents = prendreEnCompteZerosPrecedents;
        }

        /// <summary>
        /// Decodes a scanned string: null when no format of this length and prefix is known (an ordinary code); the
        /// decoding errors (a weight or price that is not a number) come back in br.
        /// </summary>
        public CodeArticlePoidsPrix DonnerCodeArticlePoidsPrixParChaine(string chaineCodeBarres, Devise devise, out BusinessResult br)
        {
            MajDonneesInternesSiPerimees(out br);
            CodeArticlePoidsPrix resultat = null;
            if (br.IsSuccess && FormatsConnus)
            {
                IEnumerable<CodeBarreInfoMultElementDescription> elements = DonnerListeCodeBarreInfoMultElementDescriptionParChaine(chaineCodeBarres);
                if (elements != null && elements.Any())
                {
                    BusinessResult brDecodage;
                    resultat = CodeBarreInfoMultRules.DonnerCodeArticlePoidsPrixParChaineEtListeCodeBarreInfoMultElementDescription(chaineCodeBarres, devise, elements, out brDecodage);
                    br.Merge(brDecodage);
                    if (resultat != null && resultat.CodeArticle != null && !_prendreEnCompteZerosPrecedents)
                    {
                        resultat.CodeArticle = resultat.CodeArticle.TrimStart('0');
                    }
                    if (resultat != null && devise != null)
                    {
                        resultat.DeviseCode = devise.Code;
                    }
                }
            }
            return resultat;
        }

        /// <summary>The prefix of the format a scanned string follows; null when no format is known for it.</summary>
        public string DonnerPrefixeParChaine(string chaineCodeBarres, out BusinessResult br)
        {
            MajDonneesInternesSiPerimees(out br);
            if (!br.IsSuccess || !FormatsConnus)
            {
                return null;
            }
            CodeBarreInfoMultLongueurPrefixe longueurPrefixe = DonnerCodeBarreInfoMultLongeurPrefixeParChaine(chaineCodeBarres);
            return longueurPrefixe == null ? null : longueurPrefixe.Prefixe;
        }

        /// <summary>False when no format could be read (settings not loaded, the feature off, or two formats alike).</summary>
        private bool FormatsConnus
        {
            get { return FormatsCodesBarresVariables != null && DicTaillesPrefixesParLongeur != null; }
        }
    }
}
