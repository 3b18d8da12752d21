/*
 * Maps field codes of three RG types imported from ImpressionMisesBtRG, MatiereSecheRG, LotBtRG
 * and MisesBtRG, to column labels in ImpressionMisesBtLibelleColonne, serving the lookup in
 * ImpressionMouvementMetierRules. A caller passes the RG type and a field code to the inherited
 * DonnerDataColumnNameAPartirNomChampsFichierRG, which asks this class for the matching
 * dictionary. That method rejects an empty dictionary with ArgumentException and returns either
 * the label or string.Empty for an unknown code. Dictionaries are rebuilt on each request, and no
 * instance state is kept.
 */
using System;
using System.Collections.Generic;


using static Lanlavik.GC.GestionCom.Stock.ImpressionMisesBtRG;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionMisesBtRules : ImpressionMouvementMetierRules 
    {
        #region méthode(s) protegée(s)

        /// <summary>
        /// Tests MatiereSecheRG, then LotBtRG, then MisesBtRG, and returns the map for the first
        /// type the argument accepts through IsAssignableFrom. A type that several of them derive
        /// from, such as typeof(object), matches MatiereSecheRG first, so reordering these checks
        /// changes which map such a type receives. Only the listed type itself or one of its base
        /// types or interfaces matches, never a subtype of it.
        /// </summary>
        protected override Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG)
        {
            // Guards the IsAssignableFrom calls below, which would otherwise run on a null
            // reference.
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            if (typeFichierRG.IsAssignableFrom(typeof(MatiereSecheRG)))
            {
                return DonnerDictionaireAssociationMatiereSeche();
            }

            if (typeFichierRG.IsAssignableFrom(typeof(LotBtRG)))
            {
                return DonnerDictionnaireAssociationLotBouteille();
            }

            if (typeFichierRG.IsAssignableFrom(typeof(MisesBtRG)))
            {
                return DonnerDictionnaireAssociationMisesBt();
            }

            // An unsupported type falls through to an empty map rather than null. The base class
            // treats both the same way and throws ArgumentException naming the type, so a new RG
            // type needs its own branch above.
            return new Dictionary<string, string>();
        }

        #endregion

        #region mehode(s) privée(s) static

        /// <summary>
        /// Builds 10 pairs from MatiereSecheRG codes to the MatiereSecheColonne labels of
        /// ImpressionMisesBtLibelleColonne. The keys FournisseursCode and FournisseursNom feed
        /// label fields spelled FournisseurCode and FournisseurNom.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionaireAssociationMatiereSeche()
        {
            
            return new Dictionary<string, string>()
            {
                { MatiereSecheRG.ArticleCode, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.ArticleCode },
                { MatiereSecheRG.ArticleLib, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.ArticleLib },
                { MatiereSecheRG.DepotCode, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.DepotCode },
                { MatiereSecheRG.DepotLib, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.DepotLib },
                { MatiereSecheRG.FournisseursCode, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.FournisseurCode },
                { MatiereSecheRG.FournisseursNom, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.FournisseurNom },
                { MatiereSecheRG.LotMise, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.LotMise },
                { MatiereSecheRG.Pu, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.Pu },
                { MatiereSecheRG.Quantite, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.Quantite },
                { MatiereSecheRG.UniteStock, ImpressionMisesBtLibelleColonne.MatiereSecheColonne.UniteStock }
            };
        }

        /// <summary>
        /// Builds 12 pairs from LotBtRG codes to LotBouteilleColonne labels. Because the
        /// initializer uses Add, a repeated LotBtRG code value would throw ArgumentException while
        /// the map is built, so every lookup for LotBtRG would fail.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationLotBouteille()
        {
            
            return new Dictionary<string, string>()
            {
                { LotBtRG.ArticleCode, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ArticleCode },
                { LotBtRG.ArticleLib, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ArticleLib },
                { LotBtRG.Quantite, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.Quantite },
                { LotBtRG.Volume, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.Volume },
                { LotBtRG.LotMise, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.LotMise },
                { LotBtRG.Pu, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.Pu },
                { LotBtRG.ConditionnementCode, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ConditionnementCode },
                { LotBtRG.ConditionnementLib, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ConditionnementLib },
                { LotBtRG.LotBt, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.LotBt },
                { LotBtRG.PresenceMatiereSeche, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.PresenceMatiereSeche },
                { LotBtRG.DernierLot, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.DernierLot },
                { LotBtRG.ContreEtiquette, ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ContreEtiquette },
            };
        }

        /// <summary>
        /// Builds 23 pairs from MisesBtRG codes, from Dt through Observations, to MisesBtColonne
        /// labels. A MisesBtRG code left out of this list resolves to string.Empty in the base
        /// lookup rather than raising an error.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationMisesBt()
        {
            return new Dictionary<string, string>()
            {
                { MisesBtRG.Dt, ImpressionMisesBtLibelleColonne.MisesBtColonne.Dt },
                { MisesBtRG.Nr, ImpressionMisesBtLibelleColonne.MisesBtColonne.Nr },
                { MisesBtRG.NrOrdre, ImpressionMisesBtLibelleColonne.MisesBtColonne.NrOrdre },
                { MisesBtRG.DepotCode, ImpressionMisesBtLibelleColonne.MisesBtColonne.DepotCode },
                { MisesBtRG.DepotLib, ImpressionMisesBtLibelleColonne.MisesBtColonne.DepotLib },
                { MisesBtRG.DepotBtCode, ImpressionMisesBtLibelleColonne.MisesBtColonne.DepotBtCode },
                { MisesBtRG.DepotBtLib, ImpressionMisesBtLibelleColonne.MisesBtColonne.DepotBtLib },
                { MisesBtRG.FournisseurCode, ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurCode },
                { MisesBtRG.FournisseurNom, ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurNom },
                { MisesBtRG.FournisseurTitre, ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurTitre },
                { MisesBtRG.FournisseurPrenom, ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurPrenom },
                { MisesBtRG.FamilleCode, ImpressionMisesBtLibelleColonne.MisesBtColonne.FamilleCode },
                { MisesBtRG.FamilleLib, ImpressionMisesBtLibelleColonne.MisesBtColonne.FamilleLib },
                { MisesBtRG.ArticleVracCode, ImpressionMisesBtLibelleColonne.MisesBtColonne.ArticleVracCode },
                { MisesBtRG.ArticleVracLib, ImpressionMisesBtLibelleColonne.MisesBtColonne.ArticleVracLib },
                { MisesBtRG.Millesime, ImpressionMisesBtLibelleColonne.MisesBtColonne.Millesime },
                { MisesBtRG.Chateau, ImpressionMisesBtLibelleColonne.MisesBtColonne.Chateau },
                { MisesBtRG.Cuve, ImpressionMisesBtLibelleColonne.MisesBtColonne.Cuve },
                { MisesBtRG.Volume, ImpressionMisesBtLibelleColonne.MisesBtColonne.Volume },
                { MisesBtRG.Lot, ImpressionMisesBtLibelleColonne.MisesBtColonne.Lot },
                { MisesBtRG.Prix, ImpressionMisesBtLibelleColonne.MisesBtColonne.Prix },
                { MisesBtRG.Degre, ImpressionMisesBtLibelleColonne.MisesBtColonne.Degre },
                { MisesBtRG.Observations, ImpressionMisesBtLibelleColonne.MisesBtColonne.Observations },
            };
        }

        #endregion

    }
}
