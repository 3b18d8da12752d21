using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Documents;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Contrat;
using Lanlavik.GC.ComptaMat.Parametre.Cuverie;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Data.Query;
using Lanlavik.GC.GestionCom.Gl;
using Lanlavik.GC.ComptaMat.UI.Produits;
using Lanlavik.GC.GestionCom.cat;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Gl.Common;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.GestionCom.cat.Common;


namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    /// <summary>
    /// Classe correspondant à la fabrique de generation
    /// d'une balance DRM en RG
    /// </summary>
    public partial class DRMBalanceRG : ImpressionComptaMatRGBase
    {
        #region Balan TriDRMNegoceCouleur

        /// <summary>
        /// Donne le type d'alcool pour une ligne de balance
        /// </summary>
        private static TypeAlcoolVADRMParCouleur DonnerDRMParCouleurTypeAlcool(ElementVADRMParCouleur element)
        {
            // Here only still and sparkling wines are graded by quality. All other products are
            // classified by their first true type flag, in the order tested below.
            if (element.TypeVinTranquille || element.TypeVinEffervescent) 
            {
                // on sait que ce produit est un vin
                // sans rentrer dans le détail de la classification, on va regarder si c'est un produit AOP, IG ou autres
                if (!String.Equals(element.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal) 
                    && !String.Equals(element.Couleur, ParametreCst.CouleurCode.Blanc, StringComparison.Ordinal) 
                    && !String.Equals(element.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
                {
                    // A colour other than red, white or rosé makes the product wine-like, whatever
                    // its quality code.
                    return TypeAlcoolVADRMParCouleur.AutreAssimileAuVin;
                }
                else if (String.Equals(element.QualiteAlcoolCode, ParametreCst.QualitesAlcCode.AOP, StringComparison.Ordinal))
                {
                    // Inside this branch the product is still or sparkling, so "not still" means
                    // sparkling.
                    if (!element.TypeVinTranquille) 
                    {
                        return TypeAlcoolVADRMParCouleur.VinEffervescentAOP;
                    }
                    else 
                    {
                        return TypeAlcoolVADRMParCouleur.VinTranquilleAOP;
                    }
                }
                else if (String.Equals(element.QualiteAlcoolCode, ParametreCst.QualitesAlcCode.IGP, StringComparison.Ordinal))
                {
                    if (!element.TypeVinTranquille)
                    {
                        return TypeAlcoolVADRMParCouleur.VinEffervescentIGP;
                    }
                    else
                    {
                        return TypeAlcoolVADRMParCouleur.VinTranquilleIGP;
                    }
                }
                else if (String.Equals(element.QualiteAlcoolCode, ParametreCst.QualitesAlcCode.VDT, StringComparison.Ordinal))
                {
                    if (!element.TypeVinTranquille)
                    {
                        return TypeAlcoolVADRMParCouleur.VinEffervescentSansIG;
                    }
                    else
                    {
                        return TypeAlcoolVADRMParCouleur.VinTranquilleSansIG;
                    }
                }
                else 
                {
                    // A quality code other than AOP, IGP or VDT is also classed as wine-like.
                    return TypeAlcoolVADRMParCouleur.AutreAssimileAuVin;
                }
            }
            else if (element.TypeCPH)
            {
                return TypeAlcoolVADRMParCouleur.CPH;
            }
            else if (element.TypeVDN)
            {
                return TypeAlcoolVADRMParCouleur.VDN;
            }
            else if (element.TypeProduitIntermediaire)
            {
                return TypeAlcoolVADRMParCouleur.ProduitIntermediaire;
            }
            else if (element.TypeRhum)
            {
                return TypeAlcoolVADRMParCouleur.RhumAntilles;
            }
            else if (element.TypeAlcool)
            {
                return TypeAlcoolVADRMParCouleur.Alcool;
            }
            else if (element.TypeBiereInf2_8)
            {
                return TypeAlcoolVADRMParCouleur.BiereInf2_8;
            }
            else if (element.TypeBiereSup2_8)
            {
                return TypeAlcoolVADRMParCouleur.BiereSup2_8;
            }
            return TypeAlcoolVADRMParCouleur.Inconnu;
        }

        /// <summary>
        /// Compare deux lignes de balance sur la couleur pour les VA
        /// </summary>
        private static int ComparerDRMParCouleurCouleurVA(ElementVADRMParCouleur element1, ElementVADRMParCouleur element2)
        {
            if (element1.TypeVinTranquille || element1.TypeVinEffervescent)
            {
                // This runs only after the types compared equal, so element2 has the same category
                // as element1. Wine-like products are not split by colour.
                if (DonnerDRMParCouleurTypeAlcool(element1) != TypeAlcoolVADRMParCouleur.AutreAssimileAuVin)
                {
                    // on commence par faire les produits rouges avant les blancs
                    if (string.Equals(element1.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal) || string.Equals(element1.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
                    {
                        if (string.Equals(element2.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal) || string.Equals(element2.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
                        {
                            // les deux produits sont identiques : on garde l'ordre
                            return 0;
                        }
                        else
                        {
                            // la première ligne doit être avant la deuxième ligne
                            return -1;
                        }
                    }
                    else
                    {
                        if (string.Equals(element2.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal) || string.Equals(element2.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
                        {
                            // la premiere doit etre apres la deuxième
                            return 1;
                        }
                        else
                        {
                            // les couleurs ne nous permettent pas de faire la différence : on garde l'ordre
                            return 0;
                        }
                    }
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Compare deux lignes sur le pays
        /// </summary>
        private static int ComparerDRMParCouleurPays(ElementVADRMParCouleur element1, ElementVADRMParCouleur element2) 
        {
            if (element1.TypeVinTranquille || element1.TypeVinEffervescent) 
            {
                // This is also reached only when both types are equal, so checking element1 alone
                // decides for both.
                if (DonnerDRMParCouleurTypeAlcool(element1) != TypeAlcoolVADRMParCouleur.AutreAssimileAuVin) // pas de tri sur les pays pour les produits dont on ne connait rien (appellations)
                {
                    // on commence par faire les produits de France avant ceux de l'étranger
                    if (String.IsNullOrEmpty(element1.Pays) || element1.Pays == CommonCst.Pays.Pays_France[0]) 
                    {
                        if (String.IsNullOrEmpty(element2.Pays) || element2.Pays == CommonCst.Pays.Pays_France[0])
                        {
                            // les deux produits sont identiques : on garde l'ordre
                            return 0;
                        }
                        else 
	                    {
                            // la première ligne doit être avant la deuxième ligne
                            return -1;
	                    }
                    }
                    else 
                    {
                        if (String.IsNullOrEmpty(element2.Pays) || element2.Pays == CommonCst.Pays.Pays_France[0]) 
                        {
                            // la premiere doit etre apres la deuxième
                            return 1;
                        }
                        else 
	                    {
                            // on fait les pays hors UE après les autres pays type Espagne et Italie
                            if (element1.PaysHUE)
                            {
                                if (element2.PaysHUE)
                                {
                                    // les deux produits sont identiques : on garde l'ordre
                                    return 0;
                                }
                                else 
                                {
                                    // la premiere doit etre apres la deuxième
                                    return 1;
                                }
                            }
                            else 
                            {
                                if (element2.PaysHUE)
                                {
                                    // la première ligne doit être avant la deuxième ligne
                                    return -1;
                                }
                                else 
                                {
                                    // deux pays autres que la France appartenant à l'europe : on garde l'ordre
                                    return 0;
                                }                                  
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// méthode pour comparer 2 éléments de produit dérivé
        /// </summary>
        private int ComparerPDDRMParCouleur(ElementPDDRMParCouleur element1, ElementPDDRMParCouleur element2)
        {
            // il n'y a rien à faire sur les produits dérivés : on les garde dans leur ordre d'insertion
            return element1.AncienOrdreTri.CompareTo(element2.AncienOrdreTri);
        }

        /// <summary>
        /// méthode pour comparer 2 éléments de vin ou alcool
        /// </summary>
        private int ComparerVADRMParCouleur(ElementVADRMParCouleur element1, ElementVADRMParCouleur element2)
        {
            // Each criterion is consulted only while the previous ones tie. Colour only matters
            // within one type, and country only within one colour group.
            int resultatComparaison = 0;

            // priorité 1 : le type de produit (en premier les vins, ensuite les autres produits qui sont dérivés assimilés aux vins, ensuite les boissons)
            if (resultatComparaison == 0)
            {
                // The enum compares by its underlying value. Wines come first, then wine-like
                // products, then the other drinks, and Inconnu comes last.
                resultatComparaison = DonnerDRMParCouleurTypeAlcool(element1).CompareTo(DonnerDRMParCouleurTypeAlcool(element2));
            }

            // priorité 2 : la couleur (on fait les vins rouges et roses en premier puis les vins blancs ensuite)
            if (resultatComparaison == 0)
            {
                resultatComparaison = ComparerDRMParCouleurCouleurVA(element1, element2);
            }

            // priorité 3 : le pays quand le produit sortant est de type vin
            if (resultatComparaison == 0)
            {
                resultatComparaison = ComparerDRMParCouleurPays(element1, element2);
            }

            return resultatComparaison;
        }

        /// <summary>
        /// Methode permettant de trier BALAN par couleur
        /// </summary>
        protected void TrierBALAN()
        {
            // When this criterion is in the cached sort criteria, the colour ordering was
            // requested. The Balan_TriDRMNegoceCouleur flag prevents renumbering lines that
            // already carry the new orders, which would otherwise overwrite them on a second call.
            if (DRMBalanceDataProvider.CritereTriEnCacheBalan.Any(c => String.Equals(c.NomChamp, "BALAN_TRIDRMNEGOCECOULEUR", StringComparison.Ordinal)))
            {
                // on sait que le tri sur ce critere du DRM Nego provient d'une boite de dialogue, c'est donc un nouvel autre tri
                // il faut recreer l'ordre
                if (!Balan_TriDRMNegoceCouleur)
                { 
                    // si les ordres n'ont pas encore été cree, il faut les créer
                    if (Balan_VAOrdreTriDRMParCouleur == null)
                    {
                        // on sait que le tri cocaténé a été utilisé une fois, il faut donc d'abord créer les ordres avant de les trier
                        this.Balan_VAOrdreTriDRMParCouleur = new List<ElementVADRMParCouleur>();
                        this.Balan_PDOrdreTriDRMNegoceCouleur = new List<ElementPDDRMParCouleur>();

                        // on commence par notamment les vins pour créer les éléments
                        foreach (DRMBalanceIterationBALAN drmBalanceIterationBalan in this.DRMBalanceDataProvider.BalanceIterationBalan)
                        {
                            // on regarde s'il s'agit d'une ligne de vin
                            if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.Ordinal))
                            {
                                // Lines are grouped per VinAlcId. Only the first line met for a
                                // product provides AncienOrdreTri, and every later line of that
                                // product gets the same new order.
                                ElementVADRMParCouleur elementCourant = this.Balan_VAOrdreTriDRMParCouleur.Find(va => GuidHelper.IsEqual(va.VinAlcId, drmBalanceIterationBalan.VinAlcId));
                                // on regarde s'ils se trouvent dans la liste, si ce n'est pas le cas, il faut les ajouter
                                if (elementCourant == null)
                                {
                                    elementCourant = new ElementVADRMParCouleur();
                                    elementCourant.AncienOrdreTri = drmBalanceIterationBalan.OrdreTri;
                                    // This reads .Value, so a wine line is expected to carry a
                                    // VinAlcId.
                                    elementCourant.VinAlcId = drmBalanceIterationBalan.VinAlcId.Value;

                                    // on récupère la qualité d'alcool et la couleur, l'année et le pays
                                    var vinAlc = this.InstanceFor<VinAlcUIService>().DonnerElement(elementCourant.VinAlcId, out BusinessResult _);
                                    elementCourant.QualiteAlcoolCode = vinAlc.QualiteAlcId;
                                    elementCourant.Couleur = vinAlc.CouleurId;
                                    elementCourant.EstMillesime = vinAlc.Millesime;
                                    elementCourant.EstSeparerVinCepage = vinAlc.SeparerVinCepageComptaMat;
                                    elementCourant.Pays = vinAlc.PaysId;
                                    // Only foreign countries are looked up. An empty or missing
                                    // country is stored as France, so ComparerDRMParCouleurPays
                                    // treats it as domestic.
                                    if (!string.IsNullOrEmpty(elementCourant.Pays) && elementCourant.Pays != Common.CommonCst.Pays.Pays_France[0])
                                    {
                                        Common.Pays paysEnCours = null;
                                        paysEnCours = this.InstanceFor<PaysUIService>().DonnerElement(elementCourant.Pays, out _);
                                        // EU membership is checked at the end date of the
                                        // declaration. A country that cannot be found is left as
                                        // not non-EU, so it sorts with the EU countries.
                                        elementCourant.PaysHUE = (paysEnCours != null && !PaysRules.EstPaysUE(paysEnCours, this.DRMBalanceDataProvider.DtFinDeclaration));
                                    }
                                    else 
                                    {
                                        elementCourant.Pays = Common.CommonCst.Pays.Pays_France[0];
                                    }

                                    // on regarde à partir des booléens le type du VA
                                    if (string.Equals(drmBalanceIterationBalan.TypeVinTranquille, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
                                    {
                                        elementCourant.TypeVinTranquille = true;
                                    } 
                                    else if (string.Equals(drmBalanceIterationBalan.TypeVinMousseux, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeVinEffervescent = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeVinDouxNaturel, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeVDN = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeRhumAntilles, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeRhum = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeProduitIntermediaire, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeProduitIntermediaire = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeCPHPetillant, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeCPH = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeBiereInf28, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeBiereInf2_8 = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeBiereSup28, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeBiereSup2_8 = true;
	                                }
                                    else if (string.Equals(drmBalanceIterationBalan.TypeAlcool, Common.CommonCst.CODE_OUI, StringComparison.Ordinal))
	                                {
                                        elementCourant.TypeAlcool = true;
	                                }

                                    this.Balan_VAOrdreTriDRMParCouleur.Add(elementCourant);
                                }

                                
                            }
                            else if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.PD.GetDataValue(), StringComparison.Ordinal))
                            {
                                // on regarde s'il s'agit d'une ligne de produit dérivé
                                ElementPDDRMParCouleur elementCourant = this.Balan_PDOrdreTriDRMNegoceCouleur.Find(p => string.Equals(p.Code, drmBalanceIterationBalan.ProduitDerive, StringComparison.Ordinal));

                                // on regarde s'ils se trouvent dans la liste, si ce n'est pas le cas, il faut les ajouter
                                if (elementCourant == null)
                                {
                                    elementCourant = new ElementPDDRMParCouleur();
                                    elementCourant.Code = drmBalanceIterationBalan.ProduitDerive;
                                    elementCourant.AncienOrdreTri = drmBalanceIterationBalan.OrdreTri;
                                    this.Balan_PDOrdreTriDRMNegoceCouleur.Add(elementCourant);
                                }
                            }
                        }
                    }

                    // une fois que les ordres ont été crées précedemment, il faut trier avec le cocatené
                    this.Balan_VAOrdreTriDRMParCouleur.Sort(ComparerVADRMParCouleur);

                    // on crée les nouveaux ordres avec les nouvelles mouvementations
                    int nbElement = 0;
                    for (int i = 0; i < this.Balan_VAOrdreTriDRMParCouleur.Count; i++)
                    {
                        if (i == 0)
                        {
                            // The first element always starts the ranking at 1.
                            nbElement = 1;
                        }
                        else
                        {
                            // Dense ranking: a line gets a new number only when it differs from
                            // the one before it under the combined comparer. Lines that compare
                            // equal share a rank, so List.Sort being unstable cannot change the
                            // numbers. Example: type/colour/origin keys A, A, B, C give ranks 1,
                            // 1, 2, 3.
                            if (ComparerVADRMParCouleur(this.Balan_VAOrdreTriDRMParCouleur[i - 1], this.Balan_VAOrdreTriDRMParCouleur[i]) != 0)
                            {
                                nbElement++;
                            }
                        }
                        this.Balan_VAOrdreTriDRMParCouleur[i].NouveauOrdreTri = nbElement;
                    }
                    
                    this.Balan_PDOrdreTriDRMNegoceCouleur.Sort(ComparerPDDRMParCouleur);
                    for (int i = 0; i < this.Balan_PDOrdreTriDRMNegoceCouleur.Count; i++)
                    {
                        // Derivative products are numbered after every wine rank, so they always
                        // print after the wines. Example: with nbElement = 3 and two derivative
                        // codes, they get 4 and 5. With no wine lines, nbElement stays 0 and they
                        // get 1 and 2.
                        this.Balan_PDOrdreTriDRMNegoceCouleur[i].NouveauOrdreTri = nbElement + i + 1;
                    }

                    // on ajoute les ordres de tri sur les lignes de balance normales
                    foreach (DRMBalanceIterationBALAN drmBalanceIterationBalan in this.DRMBalanceDataProvider.BalanceIterationBalan)
                    {
                        // on regarde s'il s'agit d'une ligne de vin
                        if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.Ordinal))
                        {
                            // on regarde s'ils se trouvent dans la liste
                            ElementVADRMParCouleur elementCourant = this.Balan_VAOrdreTriDRMParCouleur.Find(va => GuidHelper.IsEqual(va.VinAlcId, drmBalanceIterationBalan.VinAlcId.Value));
                            // A wine line whose product was not collected keeps its current
                            // OrdreTri.
                            if (elementCourant != null)
                            {
                                // on met à jour l'ordre de tri car tout a été trouvé
                                drmBalanceIterationBalan.OrdreTri = elementCourant.NouveauOrdreTri;
                            }
                        }
                        else if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.PD.GetDataValue(), StringComparison.Ordinal))
                        {
                            // on regarde s'il s'agit d'une ligne de produit dérivé
                            ElementPDDRMParCouleur elementCourant = this.Balan_PDOrdreTriDRMNegoceCouleur.Find(p => string.Equals(p.Code, drmBalanceIterationBalan.ProduitDerive, StringComparison.Ordinal));
                            // A derivative line whose code was not collected keeps its current
                            // OrdreTri.
                            if (elementCourant != null)
                            {
                                // on met à jour l'ordre de tri car tout a été trouvé
                                drmBalanceIterationBalan.OrdreTri = elementCourant.NouveauOrdreTri;
                            }
                        }
                    }

                    // une fois les mouvementations faites, le tri est appliqué, et les mouvementations ont été crées donc pas besoin de les recrèer par défaut
                    this.Balan_TriDRMNegoceCouleur = true;
                }
            }
            else
            {
                // The original orders are put back only if the colour sort was applied before.
                // Otherwise the lines still hold their own orders.
                if (this.Balan_TriDRMNegoceCouleur)
                {
                    // si on revient au tri par défaut, il faut remettre les ordres d'origine
                    foreach (DRMBalanceIterationBALAN drmBalanceIterationBalan in this.DRMBalanceDataProvider.BalanceIterationBalan)
                    {
                        // on regarde s'il s'agit d'une ligne de vin
                        if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.Ordinal))
                        {
                            // on regarde s'ils se trouvent dans la liste
                            ElementVADRMParCouleur elementCourant = this.Balan_VAOrdreTriDRMParCouleur.Find(va => GuidHelper.IsEqual(va.VinAlcId, drmBalanceIterationBalan.VinAlcId));
                            if (elementCourant != null)
                            {
                                // on met à jour l'ordre de tri car tout a été trouvé
                                drmBalanceIterationBalan.OrdreTri = elementCourant.AncienOrdreTri;
                            }
                        }
                        else if (string.Equals(drmBalanceIterationBalan.TypeMvtProduit, ParametreCst.MvtComptaMatType.PD.GetDataValue(), StringComparison.Ordinal))
                        {
                            // on regarde s'il s'agit d'une ligne de produit dérivé
                            ElementPDDRMParCouleur elementCourant = this.Balan_PDOrdreTriDRMNegoceCouleur.Find(p => string.Equals(p.Code, drmBalanceIterationBalan.ProduitDerive, StringComparison.Ordinal));
                            if (elementCourant != null)
                            {
                                // on met à jour l'ordre de tri car tout a été trouvé
                                drmBalanceIterationBalan.OrdreTri = elementCourant.AncienOrdreTri;
                            }
                        }
                        Balan_TriDRMNegoceCouleur = false;
                    }
                }
            }

            // on trie à partir des ordres de tri crée
            this.DRMBalanceDataProvider.BalanceIterationBalan.Sort(ComparerBALAN);
        }
        #endregion

        #region Balan Tri par défaut
        
        /// <summary>
        /// Methode permettant de generer un tri par défaut
        /// </summary>
        private List<CritereTriIterationRG> TriParDefautBALAN()
        {
            List<CritereTriIterationRG> critereTri = new List<CritereTriIterationRG>();
            // Only these two declarant statuses sort first on detention of rights. For the others,
            // ordering starts directly on OrdreTri.
            if (this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant
              || this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegoceTransitaire)
            {
                critereTri.Add(new CritereTriIterationRG()
                {
                    NomChamp = "BALAN_DETENTIONDROIT"
                });
            }

            // OrdreTri is the value TrierBALAN renumbers. Keeping it before BALAN_NATURELIGNE lets
            // the colour grouping take priority over the line nature.
            critereTri.Add(new CritereTriIterationRG()
            {
                NomChamp = "BALAN_ORDRETRI"
            });
            critereTri.Add(new CritereTriIterationRG()
            {
                NomChamp = "BALAN_NATURELIGNE"
            });

            return critereTri;
        }
        #endregion


        #region Méthodes privées TriParDefautListeTITREMVT

        /// <summary>
        /// Méthode qui renvoi le tri LocXml en RG du paragraphe 'A' Liste titres mouvements
        /// </summary>
        private List<CritereTriIterationRG> TriParDefautListeTITREMVT()
        {
            // By default, lines are sorted by destination country, then by the EU name of the wine
            // or alcohol.
            return new List<CritereTriIterationRG>()
                {
                    new CritereTriIterationRG()
                    {
                        NomChamp = "DEST_PAYS"
                    },
                    new CritereTriIterationRG()
                    {
                        NomChamp = "VINALC_NOMUE"
                    }
                };
        }


        #endregion
        #region CAPSU Tri par défaut

        /// <summary>
        /// Methode permettant de comparer deux lignes CAPSU selon les critères de tri
        /// </summary>
        private int ComparerCAPSU(DRMBalanceIterationCAPSU element1, DRMBalanceIterationCAPSU element2)
        {
            int resultatComparaison = 0;

            // Criteria are applied in list order, and the first one that differs decides. An empty
            // criteria list returns 0 for every pair, so Sort gives no defined order.
            for (int i = 0; i < this.DRMBalanceDataProvider.CritereTriEnCacheCapsu.Count; i++)
            {
                switch (this.DRMBalanceDataProvider.CritereTriEnCacheCapsu[i].NomChamp)
                {
                    case "CAPSU_TYPE":
                        // StringHelperGc.CompareNullable orders null as the lowest value.
                        resultatComparaison = StringHelperGc.CompareNullable(element1.Type, element2.Type);
                        break;
                    case "CAPSU_COULEUR":
                        // Green and blue capsule colours compare by their code, and every other
                        // colour by its label. A code and a label can end up compared against each
                        // other when the two lines fall on different sides of this test.
                        resultatComparaison = StringHelperGc.CompareNullable(
                            (String.Equals(element1.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.Ordinal)
                                || String.Equals(element1.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.Ordinal)
                                || String.Equals(element1.Couleur, ParametreCst.CouleurCapsuleCode.VerteVDN, StringComparison.Ordinal)
                                || String.Equals(element1.Couleur, ParametreCst.CouleurCapsuleCode.Bleue, StringComparison.Ordinal)
                                || String.Equals(element1.Couleur, ParametreCst.CouleurCapsuleCode.BleueMousseux, StringComparison.Ordinal))
                                ? element1.Couleur
                                : element1.CouleurLib,
                            (String.Equals(element2.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.Ordinal)
                                || String.Equals(element2.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.Ordinal)
                                || String.Equals(element2.Couleur, ParametreCst.CouleurCapsuleCode.VerteVDN, StringComparison.Ordinal)
                                || String.Equals(element2.Couleur, ParametreCst.CouleurCapsuleCode.Bleue, StringComparison.Ordinal)
                                || String.Equals(element2.Couleur, ParametreCst.CouleurCapsuleCode.BleueMousseux, StringComparison.Ordinal))
                                ? element2.Couleur
                                : element2.CouleurLib);
                        break;
                    case "CAPSU_CATEGPDT":
                        resultatComparaison = StringHelperGc.CompareNullable(element1.CategPdt, element2.CategPdt);
                        break;
                    case "CAPSU_CENTILISATION":
                        resultatComparaison = element1.Centilisation.CompareTo(element2.Centilisation);
                        break;
                    case "CAPSU_TYPECONDITIONNEMENT":
                        resultatComparaison = element1.TypeConditionnementId.CompareTo(element2.TypeConditionnementId);
                        break;
                    case "CAPSU_CENTILISATIONTYPECONDI":
                        // The combined criterion compares centilisation first, and container type
                        // only when those are equal.
                        resultatComparaison = element1.Centilisation.CompareTo(element2.Centilisation);
                        if (resultatComparaison == 0)
                        {
                            resultatComparaison = element1.TypeConditionnementId.CompareTo(element2.TypeConditionnementId);
                        }
                        break;
                }

                // Si les valeurs sont différentes on sort de la boucle sinon on passe au champ suivant dans la boucle
                if (resultatComparaison != 0)
                {
                    // A descending criterion negates only its own result, and only when that
                    // criterion decides the comparison.
                    if (this.DRMBalanceDataProvider.CritereTriEnCacheCapsu[i].TriDecroissant)
                    {
                        resultatComparaison = -resultatComparaison;
                    }
                    // Later criteria are not consulted once one differs.
                    break;
                }
            }
            return resultatComparaison;
        }

        /// <summary>
        /// Methode permettant de trier CAPSU
        /// </summary>
        protected void TrierCAPSU()
        {
            this.DRMBalanceDataProvider.BalanceIterationCapsu.Sort(ComparerCAPSU);
        }

        #endregion

        #region CAPSU Demat Tri par défaut

        /// <summary>
        /// Methode permettant de comparer deux lignes CAPSUDEMAT selon les critères de tri
        /// </summary>
        private int ComparerCAPSUDEMAT(DRMBalanceIterationCAPSUDemat element1, DRMBalanceIterationCAPSUDemat element2)
        {
            int resultatComparaison = 0;

            // This follows the same first-difference rule as ComparerCAPSU, using the criteria
            // cached for the dematerialised list.
            for (int i = 0; i < this.DRMBalanceDataProvider.CritereTriEnCacheCapsuDemat.Count; i++)
            {
                switch (this.DRMBalanceDataProvider.CritereTriEnCacheCapsuDemat[i].NomChamp)
                {
                    case "CAPSU_TYPE":
                        resultatComparaison = StringHelperGc.CompareNullable(element1.TypeCapsule, element2.TypeCapsule);
                        break;
                    case "CAPSU_COULEUR":
                        // Unlike the printed list, colour is compared by its code alone here.
                        resultatComparaison = StringHelperGc.CompareNullable(element1.Couleur, element2.Couleur);
                        break;
                    case "CAPSU_CATEGPDT":
                        resultatComparaison = StringHelperGc.CompareNullable(element1.CategPdt, element2.CategPdt);
                        break;
                    case "CAPSU_CENTILISATION":
                        resultatComparaison = element1.Centilisation.CompareTo(element2.Centilisation);
                        break;
                    case "CAPSU_TYPECONDITIONNEMENT":
                        resultatComparaison = element1.TypeConditionnement.CompareTo(element2.TypeConditionnement);
                        break;
                    case "CAPSU_CENTILISATIONTYPECONDI":
                        resultatComparaison = element1.Centilisation.CompareTo(element2.Centilisation);
                        if (resultatComparaison == 0)
                        {
                            resultatComparaison = element1.TypeConditionnement.CompareTo(element2.TypeConditionnement);
                        }
                        break;
                    // This criterion compares colour, then centilisation, then container type.
                    case "CAPSU_COULEURCENTILISATIONTYPECONDI":
                        resultatComparaison = StringHelperGc.CompareNullable(element1.Couleur, element2.Couleur);
                        if (resultatComparaison == 0)
                        {
                            resultatComparaison = element1.Centilisation.CompareTo(element2.Centilisation); 
                        }
                        if (resultatComparaison == 0)
                        {
                            resultatComparaison = element1.TypeConditionnement.CompareTo(element2.TypeConditionnement);
                        }
                        break;
                }

                // Si les valeurs sont différentes on sort de la boucle sinon on passe au champ suivant dans la boucle
                if (resultatComparaison != 0)
                {
                    if (this.DRMBalanceDataProvider.CritereTriEnCacheCapsuDemat[i].TriDecroissant)
                    {
                        resultatComparaison = -resultatComparaison;
                    }
                    break;
                }
            }
            return resultatComparaison;
        }

        /// <summary>
        /// Methode permettant de trier CAPSUDEMAT
        /// </summary>
        protected void TrierCAPSUDEMAT()
        {
            this.DRMBalanceDataProvider.BalanceIterationCapsuDemat.Sort(ComparerCAPSUDEMAT);
        }
        #endregion


        #region Méthodes privées

        /// <summary>
        /// Methode permettant de comparer les lignes "Autres Produits"
        /// </summary>
        /// <param name="element1">Element 1</param>
        /// <param name="element2">Element 2</param>
        /// <returns>0 si égalité, -1 si less, 1 si greater</returns>
        private static int ComparerAutreProduits(DRMBalanceIterationBALAN element1, DRMBalanceIterationBALAN element2)
        {
            // OrdreTri comes first, so the colour ordering set by TrierBALAN prevails. The
            // criteria below only separate lines with the same order.
            int resultatComparaison = element1.OrdreTri.CompareTo(element2.OrdreTri);

            // Tri sur le code du produit dérivé
            if (resultatComparaison == 0)
            {
                // Methode StringHelperGc.CompareNullable : null valeur la plus faible
                string codeProduitDeriveDT1 = String.Equals(element1.TypeMvtProduit, ParametreCst.MvtComptaMatType.PD.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? element1.ProduitDerive : string.Empty;
                // Lines that are not derivative products compare as the empty string. They
                // therefore sort before any derivative code, but still above a null code.
                string codeProduitDeriveDT2 = String.Equals(element2.TypeMvtProduit, ParametreCst.MvtComptaMatType.PD.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? element2.ProduitDerive : string.Empty;
                resultatComparaison = StringHelperGc.CompareNullable(codeProduitDeriveDT1, codeProduitDeriveDT2);
            }

            // Tri sur le contenant (vin en contenant avant le reste)
            if (resultatComparaison == 0)
            {
                // A wine in a container gets 0 and everything else gets 1, so container wine sorts
                // first within one order.
                int alcoolContenantDT1 = String.Equals(element1.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase) && String.Equals(element1.TypeContenant, ParametreCst.TypeContenant.Contenant.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
                int alcoolContenantDT2 = String.Equals(element2.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase) && String.Equals(element2.TypeContenant, ParametreCst.TypeContenant.Contenant.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
                resultatComparaison = alcoolContenantDT1.CompareTo(alcoolContenantDT2);
            }

            // Tri sur la centilisation des vins
            if (resultatComparaison == 0)
            {
                // Non-wine lines count as zero centilisation, so they sort before wines with a
                // positive size.
                decimal codeConditionnementDT1 = String.Equals(element1.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? element1.Centilisation : decimal.Zero;
                decimal codeConditionnementDT2 = String.Equals(element2.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase) ? element2.Centilisation : decimal.Zero;
                resultatComparaison = codeConditionnementDT1.CompareTo(codeConditionnementDT2);
            }

            // Tri sur la balise CodeBalise
            if (resultatComparaison == 0)
            {
                // Methode StringHelperGc.CompareNullable : null valeur la plus faible
                string codeBalise1 = element1.CodeBalise.HasValue ? element1.CodeBalise.Value.GetResourceId() : string.Empty;
                // A missing CodeBalise compares as the empty string.
                string codeBalise2 = element2.CodeBalise.HasValue ? element2.CodeBalise.Value.GetResourceId() : string.Empty;
                resultatComparaison = StringHelperGc.CompareNullable(codeBalise1, codeBalise2);
            }
            return resultatComparaison;
        }
        #endregion
    }
}
