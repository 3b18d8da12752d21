/*
 * Rules for this simplified DCA kind. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal nulls the fields it does not carry, null-checking each
 * object first so absent parts are skipped. It clears all four customs offices of the expediteur.
 * Alone among these rule sets, it leaves the destinataire final untouched.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class VenteFrMi0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Vente en France, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur != null)
            {
                dca.Expediteur.Siret = null;
                dca.Expediteur.DepartementExpedition = null;
                if (dca.Expediteur.BureauDouane != null)
                {
                    dca.Expediteur.BureauDouane.BureauExpediteur = null;
                    dca.Expediteur.BureauDouane.BureauDomiciliation = null;
                    dca.Expediteur.BureauDouane.BureauRattachement = null;
                    dca.Expediteur.BureauDouane.BureauImport = null;
                }
            }

            // The transporteur is kept with only its excise number cleared, while TypeTransport
            // and Pays of the outside transport are dropped.
            if (dca.Transport != null)
            {
                if (dca.Transport.Transporteur != null)
                {
                    dca.Transport.Transporteur.NumeroAccise = null;
                }

                if (dca.Transport.Precisions?.TransportExterieur != null)
                {
                    dca.Transport.Precisions.TransportExterieur.TypeTransport = null;
                    dca.Transport.Precisions.TransportExterieur.Pays = null;
                }
            }

            // Circulation loses its destination countries, both VAT numbers, Sortie and
            // Formalites.
            if (dca.Circulation != null)
            {
                dca.Circulation.PaysPremiereDestination = null;
                dca.Circulation.PaysDestinationFinale = null;
                dca.Circulation.TvaAcquereurUE = null;
                dca.Circulation.TvaDeclarantDEB = null;
                dca.Circulation.Sortie = null;
                dca.Circulation.Formalites = null;
            }
        }
    }
}
