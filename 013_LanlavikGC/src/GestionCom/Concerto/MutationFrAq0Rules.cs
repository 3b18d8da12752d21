/*
 * Rules for the simplified FR-AQ mutation DCA. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal blanks the fields this kind does not carry in the
 * expediteur, destinataire final, transport and circulation sections. Each section and nested
 * object is null-checked first, so an absent part is skipped rather than created, and br is never
 * written.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class MutationFrAq0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Mutation FR-AQ, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur != null)
            {
                dca.Expediteur.DepartementExpedition = null;
                if (dca.Expediteur.BureauDouane != null)
                {
                    dca.Expediteur.BureauDouane.BureauDomiciliation = null;
                    dca.Expediteur.BureauDouane.BureauRattachement = null;
                    dca.Expediteur.BureauDouane.BureauImport = null;
                }
            }

            if (dca.DestinataireFinal != null)
            {
                dca.DestinataireFinal.Destination = null;
                dca.DestinataireFinal.InfosComp = null;
            }

            if (dca.Transport != null)
            {
                // The whole transporteur is dropped here, while other DCA kinds keep it and clear
                // only its NumeroAccise.
                dca.Transport.Transporteur = null;
                if (dca.Transport.Precisions?.TransportExterieur != null)
                {
                    dca.Transport.Precisions.TransportExterieur.TypeTransport = null;
                    dca.Transport.Precisions.TransportExterieur.Pays = null;
                }
            }

            if (dca.Circulation != null)
            {
                dca.Circulation.PaysPremiereDestination = null;
                dca.Circulation.PaysDestinationFinale = null;
                dca.Circulation.TvaAcquereurUE = null;
                dca.Circulation.TvaDeclarantDEB = null;
                // Sortie is removed as a whole, as in the FR-AQ sale rules.
                dca.Circulation.Sortie = null;
                dca.Circulation.Formalites = null;
            }
        }
    }
}
