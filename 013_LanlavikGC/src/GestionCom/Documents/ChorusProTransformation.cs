/*
 * Builds the ChorusPro send parameters from the dialog's interop entity and returns them in a
 * BusinessResult. Company code, document number, document type and definitive flag are copied
 * across, a fresh IdFictif is generated, and the client id text is parsed into a Guid. Value is
 * set only when that parse succeeds; otherwise the result carries a client identification error
 * instead.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe de transformation des données ChorusPro.
    /// </summary>
    public static class ChorusProTransformation
    {
        /// <summary>
        /// Donner les paramètres d'envoi ChorusPro à partir de l'interop associé.
        /// </summary>
        /// <param name="paramInterop">Les paramètres d'envoi du document ChorusPro.</param>
        /// <returns>Les paramètres d'envoi ChorusPro.</returns>
        public static BusinessResult<EnvoiChorusProParam> DonnerEnvoiChorusProParam(DocumentModaleEnvoiChorusProEntite paramInterop)
        {
            Requires.NotNull(paramInterop, "paramInterop");

            var resultat = new BusinessResult<EnvoiChorusProParam>();

            // IdFictif is a new Guid on every call, so two calls on the same input give different
            // ids.
            var param = new EnvoiChorusProParam
                       {
                           CodeEntrepriseFacturante = paramInterop.SocieteCode,
                           IdFictif = Guid.NewGuid(),
                           NumeroDocument = paramInterop.NumeroDocument,
                           TypeDocument = paramInterop.TypeDocumentCode,
                           DocumentEstDefinitif = paramInterop.EstDefinitif
                       };
            Guid tiersId;
            // TryParse returns false instead of throwing on null, empty or malformed text, such as
            // "abc", which sends the call to the error branch.
            if (Guid.TryParse(paramInterop.ClientId, out tiersId))
            {
                param.TiersId = tiersId;
                // Value is assigned only after TiersId is set, so a returned param always carries
                // the parsed client id.
                resultat.Value = param;
            }
            else
            {
                // In this branch Value is never assigned and the built param is dropped.
                resultat.AddError(BusinessErrorKindsGestionCom.ChorusPro.IdentificationClientInvalide, BusinessErrorResGestionCom.ChorusPro.IdentificationClientInvalide);
            }                       

            return resultat;
        }
    }
}
