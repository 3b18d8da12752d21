/*
 * Helpers for the advanced stock print. One fills the report's unique header fields: title,
 * comment, edition date, and the company code and name found through the domain information.
 * Another picks the localized label for a column total from the volume unit and from whether
 * standard and LAP values are present. A private helper loads, for a fixed set of composition
 * notions, the list of product characteristics of each one, and stops at the first loading error.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    public static partial class GenerateurImpressionStockAvance
    {

        /// <summary>
        /// Remplit les champs uniques en fonction du module et du titre 
        /// </summary>
        /// <param name="titre">titre</param>
        /// <param name="commentaire">commentaire</param>
        /// <param name="module">module</param>
        /// <param name="champsUniques">chmps unique</param>
        public static void RenseignerChampsUniques(
            String titre,
            String commentaire,
            Lanlavik.ComponentModel.IObjectProvider module,
            ImpressionStockChampUnique champsUniques,
            out BusinessResult br
            )
        {
            // The out result is always assigned, even when a later call fails, so the caller can
            // check it.
            br = new BusinessResult();

            // The title, period, date and comment are set before any service call, so they are
            // filled even if the company lookup fails. The period is cleared to null.
            champsUniques.ZZTITREFORME = titre;
            champsUniques.ZZPERIODE = null;
            // The date part uses DateTime.Now in the short date format of the current culture and
            // follows the localized prefix after one space.
            champsUniques.ZZDATEEDITION = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.EditionDu") + " " + DateTime.Now.ToShortDateString();
            champsUniques.ZZCOMMENTAIRE = commentaire;

            BusinessResult resultat;
            // The domain information supplies SocieteId. The company is looked up from it only if
            // this call succeeds and returns a value.
            InfosDomaine infosDomaine = module.InstanceFor<InfosDomaineUIService>().DonnerElement(out resultat);
            br.Merge(resultat);
            if (br.IsSuccess)
            {
                if (infosDomaine != null)
                {
                    EntrepriseFacturante entrepriseFacturante = module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(
                                    infosDomaine.SocieteId,
                                    out resultat);
                    br.Merge(resultat);

                    // On a failure or a missing company, ZZCODESOCIETE and ZZLIB_SOCIETE keep
                    // their previous values. The company name comes from DonnerRaisonSociale.
                    if (br.IsSuccess && entrepriseFacturante != null)
                    {
                        champsUniques.ZZCODESOCIETE = entrepriseFacturante.Dossier.Code;
                        champsUniques.ZZLIB_SOCIETE = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
                    }
                }
            }
          
               
        }

        /// <summary>
        /// Permet de récupérer la mention correspondant à un volume, c'est à dire un total d'une colonne
        /// </summary>
        public static String DonnerMentionUniteTotalisation(
            Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum unite,
            Boolean presenceValeurStandard,
            Boolean presenceValeurLAP
        )
        {
            // There are three cases. LAP values alone give the VolAP label whatever the unit is.
            // LAP and standard values together give the unit's "and LAP" label. Any other mix
            // gives the plain unit label.
            if (presenceValeurLAP && !presenceValeurStandard)
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalVolAP");
            }
            else if (presenceValeurLAP && presenceValeurStandard)
            {
                // Example: unite HL with both flags true returns MentionTotalHlEtLAP. With only
                // presenceValeurStandard true, it returns MentionTotalHl.
                switch (unite)
                {
                    case StockCst.VolAExprimerEnum.HL:
                         return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalHlEtLAP");
                    case StockCst.VolAExprimerEnum.EQ75: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalEq75EtLAP");
                    // VOLAP maps to the same label in all three cases.
                    case StockCst.VolAExprimerEnum.VOLAP: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalVolAP");
                    case StockCst.VolAExprimerEnum.QTE: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalQteEtLAP");
                    // A unit outside the four handled values gives an empty string in both
                    // switches.
                    default: return "";
                }
            }
            else
            {
                // This branch also covers the case where neither flag is set, and it returns the
                // plain label of the unit.
                switch (unite)
                {
                    case StockCst.VolAExprimerEnum.HL: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalHl");
                    case StockCst.VolAExprimerEnum.EQ75: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalEq75");
                    case StockCst.VolAExprimerEnum.VOLAP: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalVolAP");
                    case StockCst.VolAExprimerEnum.QTE: return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalQte");
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Récupère la liste des carac pour chaque notion
        /// </summary>
        private static BusinessResult<Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>>> RecupererListeCaracteristiqueCompoCode()
        {
            // Value stays unset unless all nine notions load successfully.
            BusinessResult<Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>>> result = new BusinessResult<Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>>>();
            Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>> caracsParNotion = new Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>>();
            BusinessResult resultChargementListeCarac;
            // The nine notions are queried one by one in this fixed order, and each becomes one
            // dictionary key.
            foreach (ProduitCst.CompoCodeNotion notion in new []{ProduitCst.CompoCodeNotion.Couleur,
                                                                        ProduitCst.CompoCodeNotion.Aspect,
                                                                        ProduitCst.CompoCodeNotion.Millesime,
                                                                        ProduitCst.CompoCodeNotion.Cepage,
                                                                        ProduitCst.CompoCodeNotion.ElevageMax,
                                                                        ProduitCst.CompoCodeNotion.OriginePrincipale,
                                                                        ProduitCst.CompoCodeNotion.OriginePrincipale2,
                                                                        ProduitCst.CompoCodeNotion.OriginePrincipale3,
                                                                        ProduitCst.CompoCodeNotion.ZoneGeo})
            {
                //On charge la liste des produit carac po
                caracsParNotion.Add(notion,CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(notion,out resultChargementListeCarac));
                // The first failed load stops the loop, so later notions are never queried.
                result.Merge(resultChargementListeCarac);
                if (!result.IsSuccess)
                {
                    break;
                }
            }

            if (result.IsSuccess)
            {
                // Partial dictionaries are never exposed, because the collected lists are assigned
                // only after a complete run.
                result.Value = caracsParNotion;
            }

            return result;
        }

    }
}
