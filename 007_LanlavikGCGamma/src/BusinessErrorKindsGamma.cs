/*
 * Defines the Gamma module's business error identifiers as static readonly ints, grouped by area
 * into nested static classes. A private chain of range bases is computed once: each calls
 * BusinessErrorKinds.GetNewBaseId with the GC application base and a starting point just past the
 * previous range. Each nested class then derives its ids from its own base with GetNewId and
 * offsets counted from 1. The bases are static readonly fields whose initializers read one
 * another, so their textual order is part of how the ids come out.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Énumération des libellés exceptions métier
    /// </summary>
    public class BusinessErrorKindsGamma : BusinessErrorKinds
    {
        /// <summary>
        /// Starting point for the first range. Every later range is placed relative to this one
        /// through the chain of bases below.
        /// </summary>
        private const int GammaErreurBase = 6000;

        /// <summary>
        /// Width reserved for each range, also passed to GetNewBaseId as its third argument. The
        /// offsets a nested class uses must stay at or below this value; PrestaConnexion uses up to
        /// 15, the most of any group.
        /// </summary>
        private const int MaxErreurParPlage = 19;

        /// <summary>
        /// First base in the chain. Each following base asks for a start at the previous base plus
        /// MaxErreurParPlage + 1, that is plus 20, so consecutive ranges start 20 apart in what is
        /// requested.
        /// </summary>
        private static readonly int ErreursCommunesBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, GammaErreurBase, MaxErreurParPlage);
        /// <summary>
        /// Worked example: the requested start is ErreursCommunesBase + 19 + 1. Static initializers
        /// run in textual order, so this line must stay below ErreursCommunesBase. Placed above it,
        /// it would read 0 and request a start of 20.
        /// </summary>
        private static readonly int EmissionMessageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ErreursCommunesBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly int ReceptionMessageBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, EmissionMessageBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly int OperateurBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, ReceptionMessageBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly int PrestaConnexionBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, OperateurBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly int TitreMouvementBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, PrestaConnexionBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        private static readonly int MessageMFRBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, TitreMouvementBase + MaxErreurParPlage + 1, MaxErreurParPlage);
        /// <summary>
        /// Last base in the chain. A new area would add its base after this line, starting at
        /// TableauBordBase + MaxErreurParPlage + 1, and add a nested class that reads it.
        /// </summary>
        private static readonly int TableauBordBase = BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, MessageMFRBase + MaxErreurParPlage + 1, MaxErreurParPlage);

        #region Erreurs communes

        /// <summary>
        /// Erreurs communes
        /// </summary>
        public static class ErreursCommunes
        {
            #region public static readonly int ...

            /// <summary>
            /// Ids in the nested classes read the outer private bases. Reading one of those bases
            /// makes the outer type initialize first, so the chain exists before GetNewId is
            /// called.
            /// </summary>
            public static readonly int DonneeReferenceExistePas = BusinessErrorKinds.GetNewId(ErreursCommunesBase, 1);

            #endregion
        }

        #endregion

        #region EmissionMessage

        /// <summary>
        /// Émission message
        /// </summary>
        public static class EmissionMessage
        {
            #region public static readonly int ...

            /// <summary>
            /// Offsets within a group are consecutive from 1. A new id takes the next free offset
            /// and must not pass MaxErreurParPlage, or it would reach into the next range's
            /// requested start.
            /// </summary>
            public static readonly int OperateurObligatoire = BusinessErrorKinds.GetNewId(EmissionMessageBase, 1);
            public static readonly int EchecEmissionMessage = BusinessErrorKinds.GetNewId(EmissionMessageBase, 2);
            public static readonly int EchecObtentionCertificat = BusinessErrorKinds.GetNewId(EmissionMessageBase, 3);

            #endregion
        }

        #endregion

        #region ReceptionMessage

        /// <summary>
        /// Réception message
        /// </summary>
        public static class ReceptionMessage
        {
            #region public static readonly int ...

            /// <summary>
            /// This id belongs to the reception range and is separate from every id in the
            /// PrestaConnexion class.
            /// </summary>
            public static readonly int AccuseReceptionNegatif = BusinessErrorKinds.GetNewId(ReceptionMessageBase, 1);
            public static readonly int PrestaConnexionBloque = BusinessErrorKinds.GetNewId(ReceptionMessageBase, 2);
            public static readonly int MessageGammaSourceNonTrouve = BusinessErrorKinds.GetNewId(ReceptionMessageBase, 3);


            #endregion
        }

        #endregion

        #region Operateur

        /// <summary>
        /// Opérateur
        /// </summary>
        public static class Operateur
        {
            #region public static readonly int ...

            /// <summary>
            /// EchecChargement and SiretObligatoire also exist in PrestaConnexion, with other bases
            /// and offsets (SiretObligatoire is offset 4 here and 3 there). Callers tell them apart
            /// only by the nested class they name.
            /// </summary>
            public static readonly int EchecChargement = BusinessErrorKinds.GetNewId(OperateurBase, 1);
            public static readonly int EchecChargementPrestaAssocie = BusinessErrorKinds.GetNewId(OperateurBase, 2);
            public static readonly int NrAcciseObligatoire = BusinessErrorKinds.GetNewId(OperateurBase, 3);
            public static readonly int SiretObligatoire = BusinessErrorKinds.GetNewId(OperateurBase, 4);
            public static readonly int PrestaConnexionObligatoire = BusinessErrorKinds.GetNewId(OperateurBase, 5);
            public static readonly int OperateurExisteDeja = BusinessErrorKinds.GetNewId(OperateurBase, 6);

            #endregion
        }
        #endregion

        #region PrestaConnexion

        /// <summary>
        /// PrestaConnexion
        /// </summary>
        public static class PrestaConnexion
        {
            #region public static readonly int ...

            /// <summary>
            /// Offsets 1 to 15 are used here, leaving 4 before the range width is reached.
            /// </summary>
            public static readonly int EchecChargement = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 1);
            public static readonly int AgrementInterchangeObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 2);
            public static readonly int SiretObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 3);
            public static readonly int ObjetCertificatObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 4);
            public static readonly int ServeurEntrantObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 5);
            public static readonly int ServeurSortantObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 6);
            public static readonly int ServeurLoginObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 7);
            public static readonly int ServeurMdpObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 8);
            public static readonly int PrestaConnexionExisteDeja = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 9);
            public static readonly int ErreurConnexionServeurEntrant = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 10);
            public static readonly int EMailObligatoire = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 11);
            public static readonly int FormatEMailIncorrect = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 12);
            public static readonly int FormatEMailDiagIncorrect = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 13);
            public static readonly int PortIncorrect = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 14);
            public static readonly int FormatAdresseFTPIncorrect = BusinessErrorKinds.GetNewId(PrestaConnexionBase, 15);

            #endregion
        }
        #endregion

        #region TitreMouvement

        /// <summary>
        /// TitreMouvement
        /// </summary>
        public static class TitreMouvement
        {
            #region public static readonly int ...

            public static readonly int EchecObtentionTitre = BusinessErrorKinds.GetNewId(TitreMouvementBase, 1);
            public static readonly int SuppressionNonAutorisee = BusinessErrorKinds.GetNewId(TitreMouvementBase, 2);

            #endregion
        }
        #endregion

        #region MessageMFR

        /// <summary>
        /// MessageMFR
        /// </summary>
        public static class MessageMFR
        {
            #region public static readonly int ...

            /// <summary>
            /// The ids for this area come from MessageMFRBase, so they depend on every earlier base
            /// in the chain.
            /// </summary>
            public static readonly int ChampObligatoire = BusinessErrorKinds.GetNewId(MessageMFRBase, 1);
            public static readonly int RubriqueObligatoire = BusinessErrorKinds.GetNewId(MessageMFRBase, 2);
            public static readonly int ChampFormatIncorrect = BusinessErrorKinds.GetNewId(MessageMFRBase, 3);
            public static readonly int MFR818CorpsRapportObligatoire = BusinessErrorKinds.GetNewId(MessageMFRBase, 4);
            public static readonly int NRefArtUnicite = BusinessErrorKinds.GetNewId(MessageMFRBase, 5);
            public static readonly int ConditionC002DSA = BusinessErrorKinds.GetNewId(MessageMFRBase, 6);
            public static readonly int ConditionC006 = BusinessErrorKinds.GetNewId(MessageMFRBase, 7);

            #endregion
        }
        #endregion

        #region TableauBord

        /// <summary>
        /// Tableau de bord
        /// </summary>
        public static class TableauBord
        {
            #region public static readonly int ...

            /// <summary>
            /// Offsets 1 to 4 of the last range. They depend on the whole chain of bases having
            /// been initialized in order before TableauBordBase.
            /// </summary>
            public static readonly int EstTraiteNonModifMsgAnterieur = BusinessErrorKinds.GetNewId(TableauBordBase, 1);
            public static readonly int EstTraiteNonModifMsgPosterieur = BusinessErrorKinds.GetNewId(TableauBordBase, 2);
            public static readonly int DateFinAnterieureDateDebut = BusinessErrorKinds.GetNewId(TableauBordBase, 3);
            public static readonly int DateDebutPosterieureDateFin = BusinessErrorKinds.GetNewId(TableauBordBase, 4);

            #endregion
        }

        #endregion
    }
}
