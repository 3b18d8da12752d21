/*
 * Supplies ready-typed SqlParameter objects for the SQL functions of the payments area, with one
 * nested static class per function: cash movements, their direction, their type, and refunds. Each
 * property getter builds a new SqlParameter with only its name and SqlDbType, so callers set Value
 * and any size or precision before adding it to a command. Because every read returns a fresh
 * instance, one definition can be used in several commands, since ADO.NET lets a parameter belong
 * to only one collection at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Reglements.DAL
{
    /// <summary>
    /// Containt les définitions des parametres transférés par les fonctions SQL dans le namespace Lanlavik.GC.Reglements.DAL
    /// </summary>
    public static class ParametresSQLReglement
    {
                /// <summary>
        /// Paramètres FN_SEL_MVTESPECE...
        /// </summary>
        public static class MvtEspece
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter MvtEspeceId
            {
                // UniqueIdentifier maps to a Guid value. A new object is built on every access, so
                // reading the property twice gives two separate parameters.
                get { return new SqlParameter("@MVTESPECEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @Date
            /// </summary>
            public static SqlParameter Dt
            {
                // SqlDbType.Date carries only the calendar date, with no time of day.
                get { return new SqlParameter("@DT", SqlDbType.Date); }
            }
            /// <summary>
            /// @Montant
            /// </summary>
            public static SqlParameter Mt
            {
                // Decimal is declared without Precision or Scale, so any such setting is left to
                // the caller.
                get { return new SqlParameter("@MT", SqlDbType.Decimal); }
            }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle
            {
                // VarChar is a non-Unicode type, unlike the NVarChar text parameters of the
                // point-of-sale area. No Size is set here.
                get { return new SqlParameter("@LIBELLE", SqlDbType.VarChar); }
            }
            /// <summary>
            /// @TauxTVA
            /// </summary>
            public static SqlParameter TauxTVA
            {
                get { return new SqlParameter("@TAUXTVA", SqlDbType.Decimal); }
            }
            /// <summary>
            /// @Quantite
            /// </summary>
            public static SqlParameter Quantite
            {
                // Typed Decimal, so fractional quantities such as 1.5 can be passed.
                get { return new SqlParameter("@QUANTITE", SqlDbType.Decimal); }
            }
            /// <summary>
            /// @CategorieId
            /// </summary>
            public static SqlParameter CategorieId
            {
                get { return new SqlParameter("@CATEGORIEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @Commentaire
            /// </summary>
            public static SqlParameter Commentaire
            {
                get { return new SqlParameter("@COMMENTAIRE", SqlDbType.VarChar); }
            }
        }

        /// <summary>
        /// Paramètres FN_SEL_MVTESPECESENS...
        /// </summary>
        public static class MvtEspeceSens
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter MvtEspeceSensId
            {
                // Direction ids are character codes typed Char, not Guids like MvtEspeceId.
                get { return new SqlParameter("@MVTESPECESENSID", SqlDbType.Char); }
            }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle
            {
                // The name @LIBELLE repeats across several nested classes, so the class, not the
                // parameter name, tells which function a definition belongs to.
                get { return new SqlParameter("@LIBELLE", SqlDbType.Char); }
            }

        }/// <summary>
        /// Paramètres FN_SEL_TYPEMVTESPECE...
        /// </summary>
        public static class TypeMvtEspece
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter TypeMvtEspeceId
            {
                // Typed Char like the direction id, so type ids are also character codes.
                get { return new SqlParameter("@TYPEMVTESPECEID", SqlDbType.Char); }
            }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@LIBELLE", SqlDbType.Char); }
            }
        }/// <summary>
        /// Paramètres FN_SEL_REMBOURSEMENT...
        /// </summary>
        public static class Remboursement
        {
            /// <summary>
            /// @RemboursementId
            /// </summary>
            public static SqlParameter RemboursementId
            {
                get { return new SqlParameter("@REMBOURSEMENTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @DATE
            /// </summary>
            public static SqlParameter Date
            {
                // Named @DATE here, while MvtEspece uses @DT for its date, so each function's
                // names must be taken from its own class.
                get { return new SqlParameter("@DATE", SqlDbType.Date); }
            }
            /// <summary>
            /// @Montant
            /// </summary>
            public static SqlParameter Montant
            {
                get { return new SqlParameter("@MONTANT", SqlDbType.Decimal); }
            }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@LIBELLE", SqlDbType.VarChar); }
            }
            /// <summary>
            /// @CaisseId
            /// </summary>
            public static SqlParameter CaisseId
            {
                // As with every parameter here, SQL NULL is sent by setting Value to DBNull.Value.
                // A C# null leaves the parameter unsupplied.
                get { return new SqlParameter("@CAISSEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @JourneeCaisseId
            /// </summary>
            public static SqlParameter JourneeCaisseId
            {
                get { return new SqlParameter("@JOURNEECAISSEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @SocieteId
            /// </summary>
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @ModeReglement
            /// </summary>
            public static SqlParameter ModeReglement
            {
                // The payment mode is passed as VarChar text rather than as a Guid id.
                get { return new SqlParameter("@MODEREGLEMENT", SqlDbType.VarChar); }
            }
            /// <summary>
            /// @DocumentId
            /// </summary>
            public static SqlParameter DocumentId
            {
                get { return new SqlParameter("@DOCUMENTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @CollaborateurTiersId
            /// </summary>
            public static SqlParameter CollaborateurTiersId
            {
                get { return new SqlParameter("@COLLABORATEURTIERSID", SqlDbType.UniqueIdentifier); }
            }
        }
    }
}
