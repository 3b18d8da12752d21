using System;
using System.Text;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Cuverie.Interventions;
using Divers = Lanlavik.GC.GestionCom.Stock.Divers;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    /// <summary>
    /// Contient les méthodes pour la transformation des entretiens
    /// </summary>
    public static class EntretienTransformation
    {

        /// <summary>
        /// Transforme l'entête de l'entretien en mouvement divers
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvement Divers à remplir avec l'entête issu de l'entretien</param>
        /// <param name="entretienATransformer">Entretien à transformer en un divers</param>
        /// <param name="societeId">Id de la société pour le mouvement de stock</param>
        /// <param name="numero">Le numero pour donné un Entretien X</param>
        public static void EntretienVersEnteteMvtDivers(out Divers mvtDiversARenvoyer, Entretien entretienATransformer, Guid societeId, int numero)
        {
            // The out parameter always receives a new object. Anything the caller held in that
            // variable is replaced.
            mvtDiversARenvoyer = new Divers();

            // The time of day is dropped from the movement date. The system date is the local time
            // at transformation.
            mvtDiversARenvoyer.Dt = entretienATransformer.DateEntretien.Date;
            mvtDiversARenvoyer.DtSysteme = DateTime.Now;

            // The resource text is followed directly by the number, with no separator added here;
            // number 12 appends "12".
            mvtDiversARenvoyer.Commentaire = Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Entretiens.SaisieEntretienForm.Entretien") + numero.ToString();

            mvtDiversARenvoyer.SocieteId = societeId;
            // The header is flagged as a conversion and as not posted to material accounting.
            mvtDiversARenvoyer.EstMvterComptaMat = false;
            mvtDiversARenvoyer.Conversion = true;
        }

        /// <summary>
        /// Transforme un détail d'un entretien d'un produit stocké en détail de mouvement divers
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvement divers en cours</param>
        /// <param name="commentaireDetail">Commentaire du détail divers à convertir</param>
        /// <param name="uniteStockId">Unité de stock de l'article</param>
        /// <param name="detail">détail en cours</param>
        public static void EntretienVersDetailsMvtDivers(Divers mvtDiversARenvoyer, string commentaireDetail, string uniteStockId, EntretienDetail detail)
        {
            var diversDetailARenvoyer = new DiversDetail();
            // DepotId and ProduitEntretienId must have values, or .Value throws. ValiderUnDetail
            // requires the depot only when the product is stock-managed.
            diversDetailARenvoyer.DepotId = detail.DepotId.Value;
            diversDetailARenvoyer.SocieteId = mvtDiversARenvoyer.SocieteId;
            diversDetailARenvoyer.ProduitDetail.Id = detail.ProduitEntretienId.Value;
            diversDetailARenvoyer.ProduitDetail.LotId = detail.LotId;
            diversDetailARenvoyer.Commentaire = commentaireDetail;

            // Without a cost price, the unit price keeps its default.
            if (detail.PrixRevient.HasValue)
            {
                diversDetailARenvoyer.PrixUnitaireEntree = detail.PrixRevient.Value;
            }

            // The maintenance quantity is posted as an outgoing quantity.
            diversDetailARenvoyer.QteSortie = detail.Quantite;

            // Volume is set to zero before the shared completion step from interventions is
            // applied.
            diversDetailARenvoyer.Volume = 0;
            InterventionTransformation.CompleterMouvementDivers(mvtDiversARenvoyer, uniteStockId, diversDetailARenvoyer);
        }
    }
}
