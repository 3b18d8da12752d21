using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe d'échange pour les documents
    /// </summary>
    public interface IEchangeRnaDocumentNonApure
    {
        /// <summary>
        /// Numéro DAA, DAE ou DSA
        /// </summary>
        String NumeroDaaDae { get; set; }

        /// <summary>
        /// Date d'envoi du document
        /// </summary>
        DateTime DateEnvoi { get; set; }

        /// <summary>
        /// Numéro d'accise de l'établissement destinataire
        /// </summary>
        String NumeroAcciseDestinataire { get; set; }
    }
}
