// Missing from the first commit, written from its callers (part 001's SignatureNumeriqueHelper, which asks whether a company
// signs its PDFs, and the native side's DesactiverSignatureNumerique command through SignatureNumeriqueInteropService): a
// company's PDF-signature settings, one row of Commun.ParamSignature per company of the domain (the table that the decentralised
// entry's synchronisation copies), sent as the message's headers with the certificate file (PKCS#12) as its stream; a company
// with no row has no settings (no signature). No file shows the table's columns: chosen the entity's property names
// (ParamSignature), the signature kind by its code (TypeSignatureId).
using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    public class ParamSignatureStreamingService : ServiceBase, IParamSignatureStreamingService
    {
        private const string RequeteCharger = "SELECT SocieteId, EstSignatureActive, TypeSignatureId, NomSociete, NomSignataire, Email, MotDePasse, Emetteur,"
            + " NumeroDeSerie, CountryId, FichierPKCS FROM Commun.ParamSignature WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID";

        private const string RequeteDesactiver = "UPDATE Commun.ParamSignature SET EstSignatureActive = 0 WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID";

        public ParamSignatureStreamResponse ChargerParamSignature(ParamSignatureParameters parametres)
        {
            Requires.NotNull(parametres, "parametres");
            var resultat = new BusinessResult();
            var reponse = new ParamSignatureStreamResponse { Br = resultat, Stream = new MemoryStream() };
            using (var session = new GCDataAccessSession(resultat, typeof(ParamSignatureStreamingService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteCharger))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", parametres.SocieteId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            reponse.ParametreSignature = new ParamSignatureMessage
                            {
                                SocieteId = reader.GetGuidValue("SocieteId"),
                                EstSignatureActive = reader.GetValue<bool>("EstSignatureActive"),
                                TypeSignature = EnumHelper.GetValueOfEnum<TypeSignatureEnum>(reader.GetStringValue("TypeSignatureId")),
                                NomSociete = reader.GetStringValue("NomSociete"),
                                NomSignataire = reader.GetStringValue("NomSignataire"),
                                Email = reader.GetStringValue("Email"),
                                MotDePasse = reader.GetStringValue("MotDePasse"),
                                Emetteur = reader.GetStringValue("Emetteur"),
                                NumeroDeSerie = reader.GetStringValue("NumeroDeSerie"),
                                CountryId = reader.GetStringValue("CountryId"),
                            };
                            byte[] fichier = reader["FichierPKCS"] as byte[];
                            if (fichier != null)
                            {
                                reponse.Stream = new MemoryStream(fichier);
                            }
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return reponse;
        }

        public BusinessResult DesactiverSignature(Guid societeId)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ParamSignatureStreamingService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteDesactiver))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", societeId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
