// GC's own code, written from its caller (the till ticket, which prints a ticket it has just saved): the till document's print
// asked without saying whether it is a reprint is a first print.
// (In Lanlavik.GC.GestionCom, so that callers naming the proxy by its full name, with no using of the Interop namespace, find it.)
using System;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom
{
    public static class DocumentInteropServiceExtensions
    {
        /// <summary>Prints the till document (mailed too when mailing is on); not a reprint.</summary>
        public static void ImprimerDocumentTPV(this IDocumentInteropService service, Guid documentId, bool estEnvoiMailActif)
        {
            service.ImprimerDocumentTPV(documentId, estEnvoiMailActif, false);
        }
    }
}
