#region Usings

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using System;
#endregion

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    /// <summary>
    /// View class around the 'ActionCommercialeStatistiquesArticle' entity class.
    /// </summary>
    public partial class ActionCommercialeStatistiquesArticleView : StatistiquesSurDocumentsView<ActionCommercialeStatistiquesArticle>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ActionCommercialeStatistiquesArticleView() : base() { }

        public decimal PrixHT
        {
            get
            {
                if (QuantiteUnitaire.HasValue)
                {
                    return QuantiteUnitaire.Value == decimal.Zero ? decimal.Zero : MontantHT.Value / QuantiteUnitaire.Value;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }

        public decimal PrixTTC
        {
            get
            {
                if (QuantiteUnitaire.HasValue)
                {
                    return QuantiteUnitaire.Value == decimal.Zero ? decimal.Zero : MontantTTC.Value / QuantiteUnitaire.Value;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }
        
        public string CodeActionCommerciale
        {
            get
            {
                if (Module != null)
                {
                    return Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.Code;
                }
                return "";
            }
        }

        public string LibelleActionCommerciale
        {
            get
            {
                if (Module != null)
                {
                    return Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.Libelle;
                }
                return "";
            }
        }

        public string LibellePeriode
        {
            get
            {
                if (Module != null)
                {
                    return Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.LibellePeriode;
                }
                return "";
            }
        }
        public string CodeArticle
        {
            get
            {
                if (Produit == null)
                {
                    return string.Empty;
                }
                return Produit.Code;
            }
        }

        public string DesignationCourte
        {
            get
            {
                if (Produit == null)
                {
                    return string.Empty;
                }
                return Produit.LibCourt;
            }
        }

        public string CodeFamille
        {
            get
            {
                if (FamilleProduit == null)
                {
                    return string.Empty;
                }
                return FamilleProduit.Code;
            }
        }

        public string LibelleFamille
        {
            get
            {
                if (FamilleProduit == null)
                {
                    return string.Empty;
                }
                return FamilleProduit.Libelle;
            }
        }

        public string CodeUnite
        {
            get
            {
                if (Produit == null)
                {
                    return string.Empty;
                }
                return Produit.UniteVenteCode;
            }
        }
        public string Unite
        {
            get
            {
                if (UniteVenteProduit == null)
                {
                    return string.Empty;
                }
                return UniteVenteProduit.Libelle;
            }
        }
        private UniteVente _uniteVenteCourante;

        public UniteVente UniteVenteProduit
        {
            get
            {
                if (Module != null && UniteVenteCode != null)
                {
                    if (_uniteVenteCourante != null && String.Equals(_uniteVenteCourante.Code, UniteVenteCode, StringComparison.Ordinal))
                    {
                        return _uniteVenteCourante;
                    }

                    BusinessResult l_businessResult;
                    _uniteVenteCourante = Module.InstanceFor<UniteVenteUIService>(UniteVenteUIService.DefaultDescription).DonnerElement(UniteVenteCode, out l_businessResult);
                    CheckBusinessResult(l_businessResult);
                    return _uniteVenteCourante;
                }
                return null;
            }
        }

        private FamArt _familleProduit;

        public FamArt FamilleProduit
        {
            get
            {
                if (Module != null && Produit != null && !Lanlavik.GuidHelper.IsNullOrEmpty(Produit.ProduitCaracteristique.FamilleId))
                {
                    if (_familleProduit != null)
                    {
                        if (_familleProduit.Id.Equals(Produit.ProduitCaracteristique.FamilleId.Value))
                        {
                            return _familleProduit;
                        }
                    }

                    BusinessResult l_businessResult;
                    _familleProduit = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(Produit.ProduitCaracteristique.FamilleId.Value, out l_businessResult);
                    CheckBusinessResult(l_businessResult);
                    return _familleProduit;
                }
                return null;
            }
        }

        private ProduitBase _produitCourant;
        public ProduitBase Produit
        {
            get
            {
                if (Module != null && !Lanlavik.GuidHelper.IsNullOrEmpty(ArticleId))
                {
                    if (_produitCourant != null && Equals(_produitCourant.Id, ArticleId))
                    {
                        return _produitCourant;
                    }

                    BusinessResult l_Res;
                    _produitCourant = Module.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(ArticleId, ProduitBaseChargementEnum.Configuration, out l_Res);
                    CheckBusinessResult(l_Res);
                    return _produitCourant;
                }
                return null;
            }
        }

        /// <summary>
        /// Get or set the 'ActionCommercialeId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ActionCommercialeId
        {
            get
            {
                return this.GetValue(ActionCommercialeIdProperty);
            }
            set
            {
                this.SetValue(ActionCommercialeIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'ArticleId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ArticleId
        {
            get
            {
                return this.GetValue(ArticleIdProperty);
            }
            set
            {
                this.SetValue(ArticleIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'PeriodeId' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid PeriodeId
        {
            get
            {
                return this.GetValue(PeriodeIdProperty);
            }
            set
            {
                this.SetValue(PeriodeIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'UniteVenteCode' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteVenteCode
        {
            get
            {
                return this.GetValue(UniteVenteCodeProperty);
            }
            set
            {
                this.SetValue(UniteVenteCodeProperty, value);
            }
        }

    }

}
