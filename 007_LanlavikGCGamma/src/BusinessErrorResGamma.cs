/*
 * Gathers the business error texts of the Gamma applications as static readonly strings, grouped
 * into nested static classes by area: common data, message sending and receiving, operator,
 * connection provider, movement title, MFR message checks and dashboard. Each value is of one of
 * two kinds. It is either a dotted key shaped Gamma.Erreur.<group>.<name> that mirrors its own
 * nesting, or a French message ready to show, some holding composite-format placeholders that
 * callers fill with String.Format. Nothing here formats, looks up or throws; callers read the
 * fields directly.
 */
using System;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Classe des erreurs métier des applications Gamma
    /// </summary>
    public static class BusinessErrorResGamma
    {
        /// <summary>
        /// Key-style values spell out their class and field name by hand, so renaming a field or
        /// moving it to another group leaves its string unchanged unless the string is edited too.
        /// </summary>
        public static class ErreursCommunes
        {
            /// <summary>
            /// Because these are static readonly rather than const, other assemblies read them at
            /// run time instead of copying them in when they compile.
            /// </summary>
            public static readonly string DonneeReferenceExistePas = "Gamma.Erreur.ErreursCommunes.DonneeReferenceExistePas";
        }

        public static class EmissionMessage
        {
            public static readonly string OperateurObligatoire = "L'opérateur est obligatoire";
            /// <summary>
            /// Needs one argument, which is placed after the colon; the two other texts of this
            /// group are used as they stand.
            /// </summary>
            public static readonly string EchecEmissionMessage = "Echec de l'émission du message : {0}";
            public static readonly string EchecObtentionCertificat = "Echec de l'obtention du certificat pour la signature du message";
        }

        public static class ReceptionMessage
        {
            /// <summary>
            /// Takes two arguments in order: {0} after the word Code and {1} after the colon.
            /// Formatting it with a single argument throws a FormatException.
            /// </summary>
            public static readonly string AccuseReceptionNegatif = "Accusé de réception négatif (Code {0} : {1})";
            public static readonly string PrestaConnexionBloque = "Presta de connexion bloqué et en cours de déblocage";
            public static readonly string MessageGammaSourceNonTrouve = "Le message à l'origine de la réception de l'accusé de réception Mareva n'a pû être trouvé (NrEnveloppe : {0})";
        }

        /// <summary>
        /// This group mixes both kinds: the two load-failure texts take one argument placed after
        /// the word opérateur, while the four validation values are dotted keys.
        /// </summary>
        public static class Operateur
        {
            public static readonly string EchecChargement = "Echec du chargement de l'opérateur {0}";
            public static readonly string EchecChargementPrestaAssocie = "Echec du chargement du prestataire de connexion associé à l'opérateur {0}";
            public static readonly string NrAcciseObligatoire = "Gamma.Erreur.Operateur.NrAcciseObligatoire";
            public static readonly string SiretObligatoire = "Gamma.Erreur.Operateur.SiretObligatoire";
            public static readonly string PrestaConnexionObligatoire = "Gamma.Erreur.Operateur.PrestaConnexionObligatoire";
            public static readonly string OperateurExisteDeja = "Gamma.Erreur.Operateur.OperateurExisteDeja";
        }

        public static class PrestaConnexion
        {
            /// <summary>
            /// Only this value is ready text, with one argument after the word connexion; every
            /// other value of the group is a dotted key under Gamma.Erreur.PrestaConnexion.
            /// </summary>
            public static readonly string EchecChargement = "Echec du chargement du prestataire de connexion {0}";
            public static readonly string AgrementInterchangeObligatoire = "Gamma.Erreur.PrestaConnexion.AgrementInterchangeObligatoire";
            /// <summary>
            /// Has the same field name as Operateur.SiretObligatoire but a different key, so code
            /// must name the enclosing class to get the right one; EchecChargement has the same
            /// clash.
            /// </summary>
            public static readonly string SiretObligatoire = "Gamma.Erreur.PrestaConnexion.SiretObligatoire";
            public static readonly string ObjetCertificatObligatoire = "Gamma.Erreur.PrestaConnexion.ObjetCertificatObligatoire";
            public static readonly string ServeurEntrantObligatoire = "Gamma.Erreur.PrestaConnexion.ServeurEntrantObligatoire";
            public static readonly string ServeurSortantObligatoire = "Gamma.Erreur.PrestaConnexion.ServeurSortantObligatoire";
            public static readonly string ServeurLoginObligatoire = "Gamma.Erreur.PrestaConnexion.ServeurLoginObligatoire";
            public static readonly string ServeurMdpObligatoire = "Gamma.Erreur.PrestaConnexion.ServeurMdpObligatoire";
            public static readonly string PrestaConnexionExisteDeja = "Gamma.Erreur.PrestaConnexion.PrestaConnexionExisteDeja";
            public static readonly string ErreurConnexionServeurEntrant = "Gamma.Erreur.PrestaConnexion.ErreurConnexionServeurEntrant";
            public static readonly string EMailObligatoire = "Gamma.Erreur.PrestaConnexion.EMailObligatoire";
            public static readonly string FormatEMailIncorrect = "Gamma.Erreur.PrestaConnexion.FormatEMailIncorrect";
            public static readonly string FormatEMailDiagIncorrect = "Gamma.Erreur.PrestaConnexion.FormatEMailDiagIncorrect";
            public static readonly string PortIncorrect = "Gamma.Erreur.PrestaConnexion.PortIncorrect";
            public static readonly string FormatAdresseFTPIncorrect = "Gamma.Erreur.PrestaConnexion.FormatAdresseFTPIncorrect";
        }

        public static class TitreMouvement
        {
            public static readonly string EchecObtentionTitre = "Echec de l'obtention du titre de mouvement";
            public static readonly string SuppressionNonAutorisee = "La suppression du titre de mouvement n'est pas autorisée";
        }

        public static class MessageMFR
        {
            /// <summary>
            /// Each of the three generic texts takes the field or section name as {0}:
            /// String.Format(ChampObligatoire, "NRefArt") gives Le champ 'NRefArt' est obligatoire.
            /// </summary>
            public static readonly string ChampObligatoire = "Le champ '{0}' est obligatoire";
            public static readonly string RubriqueObligatoire = "La rubrique '{0}' est obligatoire";
            public static readonly string ChampFormatIncorrect = "Le format du champ '{0}' est incorrect";

            public static readonly string MFR818CorpsRapportObligatoire = "Au moins une ligne de rapport de réception doit être présente";
            //DAE
            public static readonly string NRefArtUnicite = "Le champ 'NRefArt' doit être unique à l'intérieur d'un DAE";
            public static readonly string ConditionC002DSA = "Le champ 'DSA.NRefLoc' ou 'DSA.NFact' doit être renseigné";
            public static readonly string ConditionC006 = "Le champ 'CertificatExoneration.DescCert' ou 'CertificatExoneration.RefCert' doit être renseigné";
        }

        public static class TableauBord
        {
            public static readonly string EstTraiteNonModifMsgAnterieur = "Echec de la modification. Un message antérieur à ce message n'a pas encore été traité.";
            public static readonly string EstTraiteNonModifMsgPosterieur = "Echec de la modification. Un message postérieur à ce message a été traité.";
            /// <summary>
            /// Both date texts admit equal dates in their wording (ou égale), so they describe only
            /// a strictly reversed start and end.
            /// </summary>
            public static readonly string DateFinAnterieureDateDebut = "La date de fin doit être postérieure ou égale à la date de début";
            public static readonly string DateDebutPosterieureDateFin = "La date de début doit être antérieure ou égale à la date de fin";
        }
    }
}
