using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.Internal;


namespace Lanlavik.GC.GestionCom.Produits
{
    using ParamGenCaisse = Lanlavik.GC.GestionCom.TPV.ParamGenCaisse;
    /// <summary>
    /// UIRules abstratines de CodeBarreInfoMult
    /// Les sous-classes sont : CodeBarreInfoMultUIRulesForUI pour une utilisation
    /// de l'IHM et des dictionnaires ListeUICodeBarreInfoMultDescription
    /// et
    /// CodeBarreInfoMultUIRulesForTpv pour une utilisation en externe
    /// et des d'une liste de CodeBarreInfoMultDescription
    /// </summary>
    public abstract class CodeBarreInfoMultUIRules
    {
        //Pour chercher le format à partir d'une chaine de codes à barres saisi
        private Dictionary<CodeBarreInfoMultLongueurPrefixe, IEnumerable<CodeBarreInfoMultElementDescription>> _formatsCodesBarresVariables;
        /// <summary>
        /// Keyed by length and prefix together, so two formats can share a prefix when their
        /// lengths differ.
        /// </summary>
        protected Dictionary<CodeBarreInfoMultLongueurPrefixe, IEnumerable<CodeBarreInfoMultElementDescription>> FormatsCodesBarresVariables
        {
            get { return _formatsCodesBarresVariables; }
            private set { _formatsCodesBarresVariables = value; }
        }

        //Pour chercher chercher le CodeBarreInfoMultLongueurPrefixe à partir d'une chaine en deux étapes
        //1 - regarder la longueur de la chaine, puis les différentes tailles de préfixe
        //2 - vérifier si on trouve un CodeBarreInfoMultLongueurPrefixe dans FormatsCodesBarresVariables pour cette chaine
        private Dictionary<int, List<int>> _dicTaillesPrefixesParLongeur;
        /// <summary>
        /// Maps a barcode length to the prefix sizes used by formats of that length, e.g. length 6
        /// may list sizes 2 and 3.
        /// </summary>
        protected Dictionary<int, List<int>> DicTaillesPrefixesParLongeur
        {
            get { return _dicTaillesPrefixesParLongeur; }
            private set { _dicTaillesPrefixesParLongeur = value; }
        }

        //le IObjectProvider pour accéder au cache pour les données contextuelles du site
        private IObjectProvider _contexte;
        protected IObjectProvider Contexte
        {
            get { return _contexte; }
            private set { _contexte = value; }
        }

        //une liste de CodeBarreInfoMultDescription pour les multiples descriptions
        //utilisée à la fois en provenance des écrans de config unitaire des codes à barres infos multiples
        //et à la fois pour la config unitaire par site en édition du paramétrage de la caisse
        private List<CodeBarreInfoMultDescription> _listeTravailCodeBarreInfoMulDescriptions;
        protected List<CodeBarreInfoMultDescription> ListeTravailCodeBarreInfoMulDescriptions
        {
            get { return _listeTravailCodeBarreInfoMulDescriptions; }
            private set { _listeTravailCodeBarreInfoMulDescriptions = value; }
        }

        //le site pour lequel on souhaite les données
        private Guid _siteId;

        /// <summary>
        /// Ajoute une description de code à barre au moteur après avoir vérifier
        /// que cela ne provoque des conflits (on ne peut pas avoir interprétation juste en faisant toutes les combinaisons possibles
        /// Par exemple si 21 = Toto de début 3 et qu'on a 2221 = 2 section de 2 = 22 réf de 21 (cela ne fonctionne pas)
        /// En fait on vérifie meme la possibilité d'interprétation du scanner en scannant par exemple juste la suite "2221" qui pourrait être lue par exemple.
        /// En revanche on peut avoir une description 212 où la section de 2 est avant le début de 3 dans la liste et cela fonctionne.
        /// </summary>
        /// <param name="codeBarreInfoMultDescription">La description de code à barres multi informations </param>
        /// <returns></returns>
        public bool AjouterDescriptionAuMoteurSiPasChevauchement(CodeBarreInfoMultDescription codeBarreInfoMultDescription)
        {
            bool result = false;
            // With no working list the formats come from the site's cash register settings, so
            // nothing can be added and the result stays false.
            if (ListeTravailCodeBarreInfoMulDescriptions != null)
            {
                string chaine = CodeBarreInfoMultRules.CreerChaineCodeBarrePourDescription(codeBarreInfoMultDescription);
                // Accepted only when the generated string decodes to no known format; a null
                // result (length unknown) or an empty list both count as free, so any existing
                // format matching the sample string blocks the addition.
                if (!string.IsNullOrEmpty(chaine) && DonnerListeCodeBarreInfoMultElementDescriptionParChaine(chaine).IsNullOrEmpty())
                {
                    // The description is added to the working list before the rebuild, so the new
                    // format becomes visible to later lookups only after
                    // InitialiserDonneesInternes regenerates both dictionaries.
                    ListeTravailCodeBarreInfoMulDescriptions.Add(codeBarreInfoMultDescription);
                    BusinessResult brInit;
                    // Errors from the rebuild are discarded here; the method still returns true
                    // once the description is in the list.
                    InitialiserDonneesInternes(out brInit);
                    result = true;
                }
            }
            return result;
        }

        #region Constructeur

        /// <summary>
        /// Constructeur (pour les UI)
        /// </summary>
        /// <param name="contexte">Le contexte d usage</param>
        /// <param name="siteId">Le site pour lequel on souhaite disposer de ces données</param>
        /// <param name="br">Les erreurs rencontrés</param>
        protected CodeBarreInfoMultUIRules(MIBEVIOModule contexte, Guid siteId, BusinessResult br)
        {
            Contexte = contexte;
            _siteId = siteId;
            BusinessResult brInit;
            InitialiserDonneesInternes(out brInit);
            br.Merge(brInit);
        }

        /// <summary>
        /// Constructeur (pour les UIEntity)
        /// </summary>
        /// <param name="listeCodeBarreInfoMulDescriptions">Une liste de description des multiples codes à barres</param>
        /// <param name="siteId">Le site pour lequel on souhaite disposer de ces données</param>
        /// <param name="br">Les erreurs rencontrés</param>
        protected CodeBarreInfoMultUIRules(IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMulDescriptions, Guid siteId, BusinessResult br)
        {
            _siteId = siteId;
            if (listeCodeBarreInfoMulDescriptions != null)
            {
                // A List argument is kept as is rather than copied, so descriptions added later
                // through this class also show up in the caller's list.
                if (listeCodeBarreInfoMulDescriptions is List<CodeBarreInfoMultDescription>)
                {
                    ListeTravailCodeBarreInfoMulDescriptions = (List<CodeBarreInfoMultDescription>)listeCodeBarreInfoMulDescriptions;
                }
                else
                {
                    ListeTravailCodeBarreInfoMulDescriptions = listeCodeBarreInfoMulDescriptions.ToList();
                }
            }
            else
            {
                // An empty list, not null, keeps the rules in list mode:
                // InitialiserDonneesInternes then builds from this list and never reads the site
                // settings.
                ListeTravailCodeBarreInfoMulDescriptions = new List<CodeBarreInfoMultDescription>();
            }

            BusinessResult brInit;
            InitialiserDonneesInternes(out brInit);
            br.Merge(brInit);
        }


        #endregion

        #region Méthodes protégées d'accès aux données internes
        /// <summary>
        /// Lookup runs in two steps: the length selects the candidate prefix sizes, then each
        /// prefix is tried against the indexed formats.
        /// </summary>
        protected IEnumerable<CodeBarreInfoMultElementDescription> DonnerListeCodeBarreInfoMultElementDescriptionParChaine(string chaineCodeBarres)
        {
            List<CodeBarreInfoMultElementDescription> listResult = null;
            // Null is returned when the length has no known format, while an empty list means the
            // length is known but no prefix matched; callers can tell the two apart.
            if (!string.IsNullOrEmpty(chaineCodeBarres) && DicTaillesPrefixesParLongeur.ContainsKey(chaineCodeBarres.Length))
            {
                listResult = new List<CodeBarreInfoMultElementDescription>();
                CodeBarreInfoMultLongueurPrefixe codeBarreInfoMultLongeurPrefixe = DonnerCodeBarreInfoMultLongeurPrefixeParChaine(chaineCodeBarres);
                // A copy of the stored element list is returned, so callers can change it without
                // touching the indexed formats.
                if (codeBarreInfoMultLongeurPrefixe != null) listResult = new List<CodeBarreInfoMultElementDescription>(_formatsCodesBarresVariables[codeBarreInfoMultLongeurPrefixe]);                
            }
            return listResult;           
        }

        /// <summary>
        /// Returns null when the string is empty, its length is unknown, or no prefix size yields a
        /// known format.
        /// </summary>
        protected CodeBarreInfoMultLongueurPrefixe DonnerCodeBarreInfoMultLongeurPrefixeParChaine(string chaineCodeBarres)
        {
            CodeBarreInfoMultLongueurPrefixe codeBarreInfoMultLongeurPrefixeResult = null;
            // Substring below cannot overflow as long as every prefix size recorded for a length
            // is no larger than that length.
            if (!string.IsNullOrEmpty(chaineCodeBarres) && DicTaillesPrefixesParLongeur.ContainsKey(chaineCodeBarres.Length))
            {
                CodeBarreInfoMultLongueurPrefixe codeBarreInfoMultLongeurPrefixeCle = new CodeBarreInfoMultLongueurPrefixe();
                codeBarreInfoMultLongeurPrefixeCle.Longeur = chaineCodeBarres.Length;
                //On peut avoir plusieurs tailles de préfixes pour une même taille codes à barres :
                //par exemple un code de 6 caractères peut avoir un préfixe de 2 caractères ou de 3 caractères
                //ici on vérifie maintenant si chaque taille de préfixe trouvée est associée à un format qui
                //permet de décoder la chaine envoyée
                foreach (int tailleCodesAbragabe in _dicTaillesPrefixesParLongeur[chaineCodeBarres.Length])
                {
                    // The same key object is mutated on each pass; the dictionary lookup relies on
                    // equality of length and prefix values, not on reference.
                    codeBarreInfoMultLongeurPrefixeCle.Prefixe = chaineCodeBarres.Substring(0, tailleCodesAbragabe);
                    if (FormatsCodesBarresVariables.ContainsKey(codeBarreInfoMultLongeurPrefixeCle))
                    {
                        codeBarreInfoMultLongeurPrefixeResult = codeBarreInfoMultLongeurPrefixeCle;
                        // Prefix sizes are tried in the order stored in the list, and the first
                        // size whose prefix matches a format wins; later sizes are never tested.
                        break;
                    }
                }
            }
            return codeBarreInfoMultLongeurPrefixeResult;
        }
        #endregion

        #region  Maj et méthodes privées
        /// <summary>
        /// Charge les données si périmées
        /// </summary>
        /// <param name="br">Contient les éventuelles erreurs rencontrées</param>
        protected void MajDonneesInternesSiPerimees(out BusinessResult br)
        {
            br = new BusinessResult();
            // Rebuilds only for rules built with a context; rules built from a list of
            // descriptions are never refreshed from the cache.
            if (Contexte != null && this.Contexte.InstanceFor<ParamGenCaisseUIService>(UIAncServiceCacheBase<ParamGenCaisseUIService, EntityKey, ParamGenCaisse>.DefaultDescription).CacheInvalide)
            {
                BusinessResult brInit;
                InitialiserDonneesInternes(out brInit);
                br.Merge(brInit);
            }
        }

        /// <summary>
        /// Rebuilds FormatsCodesBarresVariables and DicTaillesPrefixesParLongeur together, since
        /// the lookup methods use both and they must describe the same formats.
        /// </summary>
        private void InitialiserDonneesInternes(out BusinessResult br)
        {
            br = new BusinessResult();
            //rechargement des dictionnaires FormatsCodesBarresVariables et leurs donnees associées à Lanlavik.GC.Produits.UI.CodeBarreInfoMultUIService
            //uniquement si le site en paramètre est configuré avec cette fonctionnalité
            if (ListeTravailCodeBarreInfoMulDescriptions != null)
            {
                //s'il y a des codesBarresInfoMultiDescription envoyés dans la liste, on les recharge
                FormatsCodesBarresVariables = CodeBarreInfoMultRules.InitialiserDictionnairesFormatCodeBarreInfoMultParDescriptions(ListeTravailCodeBarreInfoMulDescriptions, out _dicTaillesPrefixesParLongeur);
            }
            else
            {
                //On change l'ancien appel qui dépendait de Produits.UI quand on utilisait aussi ce code pour la génération des étiquettes
                //du lookup des produits. Mais on ne veut pas de dépendance de Produits vers TPV. De plus, il cherchait le paramétrage codes
                //à barres variables au premier site qu'il trouvait, ce qui est incohérent avec le reste des fonctionnements du noyau des
                //codes à barres variables.
                if (Contexte != null)
                {
                    // Reads the settings of the given site only, so each site decodes variable
                    // barcodes with its own formats.
                    BusinessResult<ParamGenCaisse> brParamGenCaisse = this.Contexte.InstanceFor<ParamGenCaisseUIService>(UIAncServiceCacheBase<ParamGenCaisseUIService, EntityKey, ParamGenCaisse>.DefaultDescription).DonnerElementParSiteId(this._siteId);
                    br.Merge(brParamGenCaisse);
                    // A failed read, missing settings, or the feature switched off all clear the
                    // formats.
                    if (br.IsSuccess && brParamGenCaisse.Value != null && brParamGenCaisse.Value.EstCodeBarreInfoMultUtilise)
                    {
                       FormatsCodesBarresVariables = CodeBarreInfoMultRules.InitialiserDictionnairesFormatCodeBarreInfoMultParDescriptions(brParamGenCaisse.Value.CodesBarresInfoMultDescriptions, out _dicTaillesPrefixesParLongeur);
                    }
                    else
                    {
                        // DicTaillesPrefixesParLongeur is emptied here, so lookups fail its length
                        // test and never index a null FormatsCodesBarresVariables.
                        FormatsCodesBarresVariables = null;
                        DicTaillesPrefixesParLongeur = new Dictionary<int, List<int>>();
                    }
                    
                }
            }            
        }
        #endregion
    }
}
