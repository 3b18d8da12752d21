/*
 * Contract for document operations called through interop: updating shipping costs and discount
 * distributions, mailing a shipping notice for chosen documents, and opening a ZL list by code.
 * Business results come back through out parameters rather than return values.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IDocumentInteropUIManager
    {
        void MajFraisPortDocument(List<DocumentFraisPort> listeFraisPort, bool notifierSaisieExpedition, out BusinessResult br);
        void EnvoyerAvisExpeditionParMail(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult<AvisExpeditionMailRetour> infoRetour);
        void MajRemiseDocument(IEnumerable<DocumentRepartitionRemise> listeRepartitionRemises, out BusinessResult br);
        string OuvrirListeZL(string codeZL);
    }
}
