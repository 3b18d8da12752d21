using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Base de requetes generiques Matiere
    /// </summary>
    public class ExpArticleAssocieBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom de la requete generique pour onglet RG dans Donnees Societe via l'archi .Net
        /// </summary>
        public override string Nom { get { return "ExpArticleAssocie"; } }

        /// <summary>
        /// Constructeur paramétré : Pour consititution des requetes generiques suivants les alias de tables
        /// </summary>
        /// <param name="alias">alias de la table </param>
        public ExpArticleAssocieBaseRGIteration(string alias)
        {
            // Every field below is built on this single table instance, so all columns of the
            // iteration share the alias passed by the caller.
            TableExpArticleAssocie table = new TableExpArticleAssocie(alias);

            RGChampBase champ = new RGChampBase
            {
                NomId = ExpArticleAssocieBaseRGChampCst.Code
            };
            // The field ids come from ExpArticleAssocieBaseRGChampCst, while the column names are
            // literal strings; the "Qte" column is exposed under the Quantite id.
            champ.ChampBDD = new FieldDescription("Code", table);
            Champs.Add(champ);
            champ = new RGChampBase
            {
                NomId = ExpArticleAssocieBaseRGChampCst.Sortie
            };
            champ.ChampBDD = new FieldDescription("Sortie", table);
            Champs.Add(champ);
            champ = new RGChampBase
            {
                NomId = ExpArticleAssocieBaseRGChampCst.Quantite,
                TypeValeur = typeof(double)
            };
            // Numeric columns set TypeParadox as well as TypeValeur, so the column and the exposed
            // value are both declared as double.
            champ.ChampBDD = new FieldDescription("Qte", table);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);
            champ = new RGChampBase
            {
                NomId = ExpArticleAssocieBaseRGChampCst.PrixUnitaireHT,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("PrixUnitaireHT", table);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);
            champ = new RGChampBase
            {
                NomId = ExpArticleAssocieBaseRGChampCst.PrixUnitaireTTC,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("PrixUnitaireTTC", table);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);

            // Comme la table ArticleAssocie se fait "flusher" par Article les informations de la fille
            //  ne sont plus obligatoires ici en cas de resynchro EDI mais sont necessaires pour impression
            ArticleBaseRGIteration ArticleFille = new ArticleBaseRGIteration(null);
            // The first Article, Produit and FamPdt children are added with no NomComplementId.
            // IterationArticle, IterationProduit and IterationFamPdt find them only by that empty
            // complement, so giving them one would hide them from those getters.
            FilleUnique.Add(ArticleFille);
            ProduitBaseRGIteration produitFille = new ProduitBaseRGIteration(null);
            FilleUnique.Add(produitFille);
            FamPdtBaseRGIteration famPdt = new FamPdtBaseRGIteration(null);
            FilleUnique.Add(famPdt);
            

            //Caractéristiques
            produitFille = new ProduitBaseRGIteration(null);
            // The CONDI and EMBAL children reuse ProduitBaseRGIteration and differ only by
            // NomComplementId. IterationCondi and IterationEmbal look them up by these exact
            // strings, so the literals must stay identical on both sides.
            produitFille.NomComplementId = "CONDI";
            FilleUnique.Add(produitFille);
            produitFille = new ProduitBaseRGIteration(null);
            produitFille.NomComplementId = "EMBAL";
            FilleUnique.Add(produitFille);
            //Pointage 1
            ProduitCaracteristiqueBaseRGIteration produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            // Characteristics 1 to 9 are keyed by their number as an invariant-culture string.
            // IterationProduitCaracteristiqueLibre matches on it, so any number outside 1 to 9
            // finds no child.
            produitCaracFille.NomComplementId = "1";
            FilleUnique.Add(produitCaracFille);
            // The renaming happens after Add on the same instance, so the child already in
            // FilleUnique gets the distinct label name. Each of the nine children gets its own
            // name, so their labels do not collide.
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib1");
            //Pointage 2
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "2";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib2");
            //Pointage 3
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "3";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib3");
            //Pointage 4
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "4";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib4");
            //Pointage 5
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "5";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib5");
            //Pointage 6
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "6";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib6");
            //Pointage 7
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "7";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib7");
            //Pointage 8
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "8";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib8");
            //Pointage 9
            produitCaracFille = new ProduitCaracteristiqueBaseRGIteration(null);
            produitCaracFille.NomComplementId = "9";
            FilleUnique.Add(produitCaracFille);
            produitCaracFille.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib9");

            //Zones Libres
            ArticleZoneLibreListeBaseRGIteration articleZoneLibreListe = new ArticleZoneLibreListeBaseRGIteration(null);
            // Free list zones 1 to 4 are keyed the same way as the characteristics.
            // IterationArticleZoneLibreListe returns null for any other number.
            articleZoneLibreListe.NomComplementId = "1";
            FilleUnique.Add(articleZoneLibreListe);
            articleZoneLibreListe = new ArticleZoneLibreListeBaseRGIteration(null);
            articleZoneLibreListe.NomComplementId = "2";
            FilleUnique.Add(articleZoneLibreListe);
            articleZoneLibreListe = new ArticleZoneLibreListeBaseRGIteration(null);
            articleZoneLibreListe.NomComplementId = "3";
            FilleUnique.Add(articleZoneLibreListe);
            articleZoneLibreListe = new ArticleZoneLibreListeBaseRGIteration(null);
            articleZoneLibreListe.NomComplementId = "4";
            FilleUnique.Add(articleZoneLibreListe);
        }

        /// <summary>
        /// Liste de champs de l'Article adapté au mode d'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs demandés de la Generique Article</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampsArticleInterop(List<string> nomChampRG)
        {
            // Returns null, not an empty list, when no Article child exists, so callers must test
            // for null.
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationArticle != null)
            {
                // The getter runs a list search each time it is read, once in the test and once
                // here. The other Champs*Interop methods also do the lookup twice.
                result = IterationArticle.ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration Article de la generique
        /// </summary>
        public ArticleBaseRGIteration IterationArticle
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // Find returns the first match in insertion order, so the unnamed Article
                    // child added in the constructor is the one returned.
                    return FilleUnique.Find(f => (f is ArticleBaseRGIteration) && String.IsNullOrEmpty(f.NomComplementId)) as ArticleBaseRGIteration;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Liste de champs du produit adapté au mode d'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs demandés de la Generique produit</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampsProduitInterop(List<string> nomChampRG)
        {
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationProduit != null)
            {
                result = IterationProduit.ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration produit de la generique
        /// </summary>
        public ProduitBaseRGIteration IterationProduit
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // The empty-complement test is what separates the main product from the CONDI
                    // and EMBAL children, which share the same type.
                    return FilleUnique.Find(f => (f is ProduitBaseRGIteration) && String.IsNullOrEmpty(f.NomComplementId)) as ProduitBaseRGIteration;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Liste de champs produit caractéristique LIBRE pour l'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs produit caractéristique LIBRE demandés de la Generique article associé </param>
        /// <param name="numeroCarac">Numéro de la caractéristique réclamée</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampsProduitCaracteristiqueLibreInterop(List<string> nomChampRG, int numeroCarac)
        {
            List<RGChampBase> result = null;
            // Returns null when numeroCarac matches no characteristic child.
            if (this.FilleUnique != null && this.IterationProduitCaracteristiqueLibre(numeroCarac) != null)
            {
                result = IterationProduitCaracteristiqueLibre(numeroCarac).ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation des iterations produit caracteristique de la generique
        /// </summary>
        /// <param name="numeroCarac"></param>
        public ProduitCaracteristiqueBaseRGIteration IterationProduitCaracteristiqueLibre(int numeroCarac)
        {
            if (this.FilleUnique != null)
            {
                // InvariantCulture keeps the key as plain digits whatever the thread culture is,
                // so it matches the "1".."9" literals.
                return FilleUnique.Find(f => (f is ProduitCaracteristiqueBaseRGIteration) && f.NomComplementId == numeroCarac.ToString(System.Globalization.CultureInfo.InvariantCulture)) as ProduitCaracteristiqueBaseRGIteration;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Liste de champs article zone libre de liste pour l'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs article zone libre de liste demandés de la Generique article associé </param>
        /// <param name="numeroZoneLibre">Numéro de la ZLI réclamée</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampsArticleZoneLibreListeInterop(List<string> nomChampRG, int numeroZoneLibre)
        {
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationArticleZoneLibreListe(numeroZoneLibre) != null)
            {
                result = IterationArticleZoneLibreListe(numeroZoneLibre).ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration de la zli dde l'article de la generique
        /// </summary>
        /// <param name="numeroZoneLibre"></param>
        public ArticleZoneLibreListeBaseRGIteration IterationArticleZoneLibreListe(int numeroZoneLibre)
        {
            if (this.FilleUnique != null)
            {
                return FilleUnique.Find(f => (f is ArticleZoneLibreListeBaseRGIteration) && f.NomComplementId == numeroZoneLibre.ToString(System.Globalization.CultureInfo.InvariantCulture)) as ArticleZoneLibreListeBaseRGIteration;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Liste de champs CONDI adapté au mode d'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs demandés de la Generique CONDI</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampCondiInterop(List<string> nomChampRG)
        {
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationCondi != null)
            {
                result = IterationCondi.ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration CONDI de la generique
        /// </summary>
        public ProduitBaseRGIteration IterationCondi
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    // The IsNullOrEmpty test is redundant given the equality check, but it is
                    // harmless. The match is case-sensitive.
                    return FilleUnique.Find(f => (f is ProduitBaseRGIteration) && !String.IsNullOrEmpty(f.NomComplementId) && f.NomComplementId == "CONDI") as ProduitBaseRGIteration;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Liste de champs EMBAL adapté au mode d'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs demandés de la Generique EMBAL</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampEmbalInterop(List<string> nomChampRG)
        {
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationEmbal != null)
            {
                result = IterationEmbal.ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration EMBAL de la generique
        /// </summary>
        public ProduitBaseRGIteration IterationEmbal
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    return FilleUnique.Find(f => (f is ProduitBaseRGIteration) && !String.IsNullOrEmpty(f.NomComplementId) && f.NomComplementId == "EMBAL") as ProduitBaseRGIteration;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Liste de champs FamPdt adapté au mode d'interopérabilité
        /// </summary>
        /// <param name="nomChampRG">Liste des noms d'alias des champs demandés de la Generique FamPdt</param>
        /// <returns>Retourne une liste de chmaps du modele de données (Les Viewers des RG étant nommés ainsi, on peut demander la suppression ou mutation comme
        /// resultat de la Gestion de persistance)</returns>
        public List<RGChampBase> ChampFamPdt(List<string> nomChampRG)
        {
            List<RGChampBase> result = null;
            if (this.FilleUnique != null && this.IterationFamPdt != null)
            {
                result = IterationFamPdt.ChampsImpression(nomChampRG);
            }
            return result;
        }

        /// <summary>
        /// Recuperation de l'iteration FamPdt de la generique
        /// </summary>
        public FamPdtBaseRGIteration IterationFamPdt
        {
            get
            {
                if (this.FilleUnique != null)
                {
                    return FilleUnique.Find(f => (f is FamPdtBaseRGIteration) && String.IsNullOrEmpty(f.NomComplementId)) as FamPdtBaseRGIteration;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
