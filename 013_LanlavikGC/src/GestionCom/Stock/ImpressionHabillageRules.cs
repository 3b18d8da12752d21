/*
 * Maps field codes of two RG types imported from ImpressionHabillageRg, HabillageRG and
 * MatiereSecheRG, to column labels held in ImpressionHabillageLibelleColonne, for the lookup
 * defined in ImpressionMouvementMetierRules. The base class calls DonnerDictionnaireAssociation
 * with the caller's type and throws ArgumentException if the result is empty. It then looks the
 * field code up and returns string.Empty when the code is absent. Each dictionary is built anew on
 * every call, so lookups share no state.
 */
using System;
using System.Collections.Generic;

using static Lanlavik.GC.GestionCom.Stock.ImpressionHabillageRg;

namespace Lanlavik.GC.GestionCom.Stock
{
    
    public class ImpressionHabillageRules: ImpressionMouvementMetierRules 
    {
        #region méthode(s) protegée(s)

        /// <summary>
        /// Picks the dictionary by testing whether the requested type is HabillageRG or one of its
        /// base types or interfaces, then does the same for MatiereSecheRG, and the first match
        /// wins. For example, typeof(object) accepts both types, so it gets the HabillageRG map. A
        /// subtype of either type, or any unrelated type, gets an empty dictionary, which the base
        /// class turns into an ArgumentException.
        /// </summary>
        protected override Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG)
        {
            // Without this guard, the IsAssignableFrom calls below would be made on a null
            // reference.
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            if (typeFichierRG.IsAssignableFrom(typeof(HabillageRG)))
            {
                return DonnerDictionnaireAssociationHabillage();
            }
            
            if (typeFichierRG.IsAssignableFrom(typeof(MatiereSecheRG)))
            {
                return DonnerDictionnaireAssociationMatiereSeche();
            }

            return new Dictionary<string, string>();
        }

        #endregion

        #region mehode(s) privée(s) static

        /// <summary>
        /// Builds 21 pairs from HabillageRG codes to HabillageColonne labels. The collection
        /// initializer calls Add for each pair, so if two HabillageRG codes held the same string,
        /// building the map would throw ArgumentException, and every lookup for this type would
        /// fail.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationHabillage()
        {
            return new Dictionary<string, string>()
                       {
                           { HabillageRG.ArticleCode, ImpressionHabillageLibelleColonne.HabillageColonne.ArticleCode },
                           { HabillageRG.ArticleLib, ImpressionHabillageLibelleColonne.HabillageColonne.ArticleLib },
                           { HabillageRG.ArticleLot, ImpressionHabillageLibelleColonne.HabillageColonne.ArticleLot },
                           { HabillageRG.ArticlePu, ImpressionHabillageLibelleColonne.HabillageColonne.ArticlePu },
                           { HabillageRG.ArticleQt, ImpressionHabillageLibelleColonne.HabillageColonne.ArticleQt },
                           { HabillageRG.Commentaire, ImpressionHabillageLibelleColonne.HabillageColonne.Commentaire },
                           { HabillageRG.DepotCode, ImpressionHabillageLibelleColonne.HabillageColonne.DepotCode },
                           { HabillageRG.DepotLib, ImpressionHabillageLibelleColonne.HabillageColonne.DepotLib },
                           { HabillageRG.DtHabillage, ImpressionHabillageLibelleColonne.HabillageColonne.DtHabillage },
                           { HabillageRG.NrHabillage, ImpressionHabillageLibelleColonne.HabillageColonne.NrHabillage },
                           { HabillageRG.NrOrdre, ImpressionHabillageLibelleColonne.HabillageColonne.NrOrdre },
                           { HabillageRG.PresenceMatiereSeche, ImpressionHabillageLibelleColonne.HabillageColonne.PresenceMatiereSeche },
                           { HabillageRG.TbCode, ImpressionHabillageLibelleColonne.HabillageColonne.TbCode },
                           { HabillageRG.TbLib, ImpressionHabillageLibelleColonne.HabillageColonne.TbLib },
                           { HabillageRG.TbLot, ImpressionHabillageLibelleColonne.HabillageColonne.TbLot },
                           { HabillageRG.TbPu, ImpressionHabillageLibelleColonne.HabillageColonne.TbPu },
                           { HabillageRG.TbQt, ImpressionHabillageLibelleColonne.HabillageColonne.TbQt },
                           { HabillageRG.TbChateau, ImpressionHabillageLibelleColonne.HabillageColonne.TbChateau },
                           { HabillageRG.TbCondiLib, ImpressionHabillageLibelleColonne.HabillageColonne.TbCondiLib },
                           { HabillageRG.TbCondiCode, ImpressionHabillageLibelleColonne.HabillageColonne.TbCondiCode },
                           { HabillageRG.TbMillesime, ImpressionHabillageLibelleColonne.HabillageColonne.TbMillesime }                           
                       };       
        }

        /// <summary>
        /// Builds 10 pairs from MatiereSecheRG codes to MatiereSecheColonne labels using the same
        /// pattern. The keys FournisseursCode and FournisseursNom feed label fields named
        /// FournisseurCode and FournisseurNom, so when adding a pair, each side must be matched by
        /// name rather than assumed identical.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationMatiereSeche()
        {
            return new Dictionary<string, string>()
                       {
                           { MatiereSecheRG.ArticleCode, ImpressionHabillageLibelleColonne.MatiereSecheColonne.ArticleCode },
                           { MatiereSecheRG.ArticleLib, ImpressionHabillageLibelleColonne.MatiereSecheColonne.ArticleLib },
                           { MatiereSecheRG.DepotCode, ImpressionHabillageLibelleColonne.MatiereSecheColonne.DepotCode },
                           { MatiereSecheRG.DepotLib, ImpressionHabillageLibelleColonne.MatiereSecheColonne.DepotLib },
                           { MatiereSecheRG.FournisseursCode, ImpressionHabillageLibelleColonne.MatiereSecheColonne.FournisseurCode },
                           { MatiereSecheRG.FournisseursNom, ImpressionHabillageLibelleColonne.MatiereSecheColonne.FournisseurNom },
                           { MatiereSecheRG.LotMise, ImpressionHabillageLibelleColonne.MatiereSecheColonne.LotMise },
                           { MatiereSecheRG.Pu, ImpressionHabillageLibelleColonne.MatiereSecheColonne.Pu },
                           { MatiereSecheRG.Quantite, ImpressionHabillageLibelleColonne.MatiereSecheColonne.Quantite },
                           { MatiereSecheRG.UniteStock, ImpressionHabillageLibelleColonne.MatiereSecheColonne.UniteStock }
                       };
        }

        #endregion
    }
}
