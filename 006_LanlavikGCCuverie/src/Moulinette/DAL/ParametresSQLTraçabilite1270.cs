/*
 * Hands out typed but valueless SQL Server parameters for commands that read or write two kinds of
 * rows: Arc and Contenu. Each property getter builds a new SqlParameter on every read, so callers
 * can freely add them to different commands. An SqlParameter can belong to only one parameter
 * collection at a time, and reusing one instance would throw. Callers must set Value, and any
 * Size, Precision or Scale, themselves; this code fixes only the name and the SqlDbType. Each name
 * must match the @-placeholder in the command text that uses it.
 */
using System;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    public static class ParametresSQLTraçabilite1270
    {
        /// <summary>
        /// Parameters for a link row between a child (Fils) and a parent (Pere), each with its
        /// content group, a quantity, a unit and a movement id.
        /// </summary>
        public static class Arc
        {
            /// <summary>
            /// Typed UniqueIdentifier, so Value should be a Guid. A Guid string is not guaranteed
            /// to convert.
            /// </summary>
            public static SqlParameter FilsId
            {
                get
                {
                    return new SqlParameter("@FilsId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            public static SqlParameter PereId
            {
                get
                {
                    return new SqlParameter("@PereId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// NVarChar with no Size set, so the length comes from whatever the caller supplies.
            /// The same name and type are repeated in Contenu, but each getter still yields its own
            /// instance.
            /// </summary>
            public static SqlParameter UniteId
            {
                get
                {
                    return new SqlParameter("@UniteId", System.Data.SqlDbType.NVarChar);
                }
            }

            public static SqlParameter GroupeContenuFilsId
            {
                get
                {
                    return new SqlParameter("@GroupeContenuFilsId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            public static SqlParameter GroupeContenuPereId
            {
                get
                {
                    return new SqlParameter("@GroupeContenuPereId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// Decimal with Precision and Scale left unset. Set them on the returned object if the
            /// column needs a fixed scale.
            /// </summary>
            public static SqlParameter Quantite
            {
                get
                {
                    return new SqlParameter("@Quantite", System.Data.SqlDbType.Decimal);
                }
            }

            public static SqlParameter MvtId
            {
                get
                {
                    return new SqlParameter("@MvtId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

        }

        /// <summary>
        /// Parameters for a content row. The Ids use UniqueIdentifier, while UniteId, TypeContenuId
        /// and ModeleBarriqueId use NVarChar, so those three take strings rather than Guids.
        /// </summary>
        public static class Contenu
        {
            public static SqlParameter Id
            {
                get
                {
                    return new SqlParameter("@Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter ContenantId
            {
                get
                {
                    return new SqlParameter("@ContenantId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter UniteId
            {
                get
                {
                    return new SqlParameter("@UniteId", System.Data.SqlDbType.NVarChar);
                }
            }
            public static SqlParameter TypeContenuId
            {
                get
                {
                    return new SqlParameter("@TypeContenuId", System.Data.SqlDbType.NVarChar);
                }
            }
            public static SqlParameter ProduitId
            {
                get
                {
                    return new SqlParameter("@ProduitId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter MillesimeId
            {
                get
                {
                    return new SqlParameter("@MillesimeId", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter QuantiteInitiale
            {
                get
                {
                    return new SqlParameter("@QuantiteInitiale", System.Data.SqlDbType.Decimal);
                }
            }
            /// <summary>
            /// DateTime2 accepts the full .NET DateTime range, including DateTime.MinValue (year
            /// 1).
            /// </summary>
            public static SqlParameter DtCreation
            {
                get
                {
                    return new SqlParameter("@DtCreation", System.Data.SqlDbType.DateTime2);
                }
            }
            /// <summary>
            /// Unlike DtCreation, this uses the older DateTime type, which only accepts years from
            /// 1753 onward and rounds to about 3 ms. For example, DateTime.MinValue would be
            /// rejected here but accepted by DtCreation.
            /// </summary>
            public static SqlParameter HeureCreation
            {
                get
                {
                    return new SqlParameter("@HeureCreation", System.Data.SqlDbType.DateTime);
                }
            }
            public static SqlParameter DateModification
            {
                get
                {
                    return new SqlParameter("@DateModification", System.Data.SqlDbType.DateTime2);
                }
            }
            public static SqlParameter Prix
            {
                get
                {
                    // Float maps to a .NET double, so price values are binary floating point, not
                    // decimal like the quantities.
                    return new SqlParameter("@Prix", System.Data.SqlDbType.Float);
                }
            }
            public static SqlParameter DtHeureSaisie
            {
                get
                {
                    return new SqlParameter("@DtHeureSaisie", System.Data.SqlDbType.DateTime2);
                }
            }
            /// <summary>
            /// The five ZoneLibre parameters differ only in their number in the name. All are
            /// UniqueIdentifier.
            /// </summary>
            public static SqlParameter ZoneLibre1Id
            {
                get
                {
                    return new SqlParameter("@ZoneLibre1Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter ZoneLibre2Id
            {
                get
                {
                    return new SqlParameter("@ZoneLibre2Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter ZoneLibre3Id
            {
                get
                {
                    return new SqlParameter("@ZoneLibre3Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter ZoneLibre4Id
            {
                get
                {
                    return new SqlParameter("@ZoneLibre4Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            public static SqlParameter ZoneLibre5Id
            {
                get
                {
                    return new SqlParameter("@ZoneLibre5Id", System.Data.SqlDbType.UniqueIdentifier);
                }
            }
            /// <summary>
            /// Typed NVarChar even though the name ends in Id. Pass a string, not a Guid.
            /// </summary>
            public static SqlParameter ModeleBarriqueId
            {
                get
                {
                    return new SqlParameter("@ModeleBarriqueId", System.Data.SqlDbType.NVarChar);
                }
            }

        }

    }
}
