/*
 * Rules for this simplified DCA kind. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal nulls the fields it does not carry, null-checking each
 * object first so absent parts are skipped. All four customs offices of the expediteur are
 * cleared. In the destinataire final, only the mandated representative's Tva and Siret are
 * cleared.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class VenteUeMi0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Vente vers l'UE, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur?.BureauDouane != null)
            {
                dca.Expediteur.BureauDouane.BureauExpediteur = null;
                dca.Expediteur.BureauDouane.BureauDomiciliation = null;
                dca.Expediteur.BureauDouane.BureauRattachement = null;
                dca.Expediteur.BureauDouane.BureauImport = null;
            }

            if (dca.DestinataireFinal?.RepresentantMandate != null)
            {
                dca.DestinataireFinal.RepresentantMandate.Tva = null;
                dca.DestinataireFinal.RepresentantMandate.Siret = null;
            }

            // The transporteur is kept with only its excise number removed, and of the outside
            // transport only Pays goes.
            if (dca.Transport != null)
            {
                if (dca.Transport.Transporteur != null)
                {
                    dca.Transport.Transporteur.NumeroAccise = null;
                }

                if (dca.Transport.Precisions?.TransportExterieur != null)
                {
                    dca.Transport.Precisions.TransportExterieur.Pays = null;
                }
            }

            // Circulation keeps its final destination country and both VAT numbers.
            if (dca.Circulation != null)
            {
                dca.Circulation.PaysPremiereDestination = null;
                dca.Circulation.Sortie = null;
                dca.Circulation.Formalites = null;
            }
        }
    }
}
