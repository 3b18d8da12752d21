/*
 * Builds the list of document-form settings shown for a third-party family, with one entry for
 * each value of TypeFormeDocumentEnum, then sorts it into a fixed display order. With no family,
 * each entry gets a new FormeDocumentTiers; with a family, the family's existing entry for that
 * type is reused and any missing type gets a new one. Each entry is then rewrapped in a fresh
 * FormeDocumentTiersUI that carries an order number and shares the same FormeDocumentTiers.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Windows.Item;
    using Lanlavik.Windows.Utilitaire;

    /// <summary>
    /// Méthodes des règles de gestion de l'IHM de FormeDocumentTiers
    /// </summary>
    public static class FormDocumentTiersUIRules
    {
        /// <summary>
        /// Crée la liste des FormeDocumentTiersUI remplies suivant la Famille
        /// </summary>
        /// <param name="famille">La Famille dont sont extraits les FormeDocumentTiersUI</param>
        /// <returns>Retourne la liste de FormeDocumentTiersUI</returns>
        public static List<FormeDocumentTiersUI> GenerationFormDocumentTiersUI(FamilleTiersUI famille)
        {
            List<FormeDocumentTiersUI> list = new List<FormeDocumentTiersUI>();

            if (famille == null)
            {
                foreach (TiersCst.TypeFormeDocumentEnum type in Enum.GetValues(typeof(TiersCst.TypeFormeDocumentEnum)))
                {
                    FormeDocumentTiersUI formeDoc = new FormeDocumentTiersUI();
                    FormeDocumentTiers formdocTiers = new FormeDocumentTiers();
                    formdocTiers.TypeFormeDocument = type;
                    formdocTiers.NbExemplaires = 1;
                    formeDoc.FormeDocumentTiers = formdocTiers;
                    list.Add(formeDoc);
                }
            }
            else
            {
                foreach (TiersCst.TypeFormeDocumentEnum type in Enum.GetValues(typeof(TiersCst.TypeFormeDocumentEnum)))
                {
                    // Find keeps only the first match, so a second form of the same type in the
                    // family is dropped; FormesDocumentsUI must not be null here.
                    FormeDocumentTiersUI document = famille.FormesDocumentsUI.Find(item => item.FormeDocumentTiers.TypeFormeDocument == type);

                    if (document == null)
                    {
                        FormeDocumentTiersUI formeDoc = new FormeDocumentTiersUI();
                        formeDoc.FormeDocumentTiers = new FormeDocumentTiers();
                        formeDoc.FormeDocumentTiers.TypeFormeDocument = type;
                        list.Add(formeDoc);
                    }
                    else
                    {
                        list.Add(document);
                    }
                }
            }

            List<FormeDocumentTiersUI> listeUI = new List<FormeDocumentTiersUI>();

            foreach (FormeDocumentTiersUI formdocumUI in list)
            {
                FormeDocumentTiersUI formeDocOrdreUI = new FormeDocumentTiersUI();
                switch (formdocumUI.FormeDocumentTiers.TypeFormeDocument)
                {
                    case TiersCst.TypeFormeDocumentEnum.DemandeAchat:
                        formeDocOrdreUI.NrOrdre = 1;
                        break;

                    case TiersCst.TypeFormeDocumentEnum.Devis:
                        formeDocOrdreUI.NrOrdre = 2;
                        break;

                    case TiersCst.TypeFormeDocumentEnum.Commande:
                        formeDocOrdreUI.NrOrdre = 3;
                        break;

                    case TiersCst.TypeFormeDocumentEnum.BonLivraison:
                        formeDocOrdreUI.NrOrdre = 4;
                        break;

                    case TiersCst.TypeFormeDocumentEnum.Facture:
                        formeDocOrdreUI.NrOrdre = 5;
                        break;

                    // Any type not listed keeps the NrOrdre that a new FormeDocumentTiersUI starts
                    // with, and sorts according to that value.
                    default:
                        break;
                }

                formeDocOrdreUI.FormeDocumentTiers = formdocumUI.FormeDocumentTiers;
                listeUI.Add(formeDocOrdreUI);
            }

           // OrderBy is stable, so entries with equal NrOrdre keep their enum order; the listed
           // ones come out as DemandeAchat (1), Devis (2), Commande (3), BonLivraison (4), Facture
           // (5).
           return listeUI.OrderBy(x => x.NrOrdre).ToList();
        }
    }
}
