// GC's SQL parameters of the excise-accounting (ComptaMat) parameter tables, which the Stock, Documents and Expeditions DALs of
// this part read (ParametresSQL.Table.Column.ParameterName, SetParam). Built like ParametresSQLStock: one "@Column" parameter each.
// No file shows the SQL types: chosen UniqueIdentifier for the Guid ids, VarChar for the code ids (string in the entities),
// Bit and DateTime for the flag and date columns.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class ParametresSQL
    {
        public static partial class CategPdtImposable
        {
            public static SqlParameter CategPdtImposableId { get { return new SqlParameter("@CategPdtImposableId", SqlDbType.VarChar); } }
        }
        public static partial class ComptesAge
        {
            public static SqlParameter ComptesAgeId { get { return new SqlParameter("@ComptesAgeId", SqlDbType.VarChar); } }
        }
        public static partial class CouleurCapsule
        {
            public static SqlParameter CouleurCapsuleId { get { return new SqlParameter("@CouleurCapsuleId", SqlDbType.VarChar); } }
        }
        public static partial class Couleurs
        {
            public static SqlParameter CouleursId { get { return new SqlParameter("@CouleursId", SqlDbType.VarChar); } }
        }
        public static partial class DetentionsDroit
        {
            public static SqlParameter DetentionsDroitId { get { return new SqlParameter("@DetentionsDroitId", SqlDbType.VarChar); } }
        }
        public static partial class EntrFisc
        {
            public static SqlParameter EntrFiscId { get { return new SqlParameter("@EntrFiscId", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter NrAcciseDifferent { get { return new SqlParameter("@NrAcciseDifferent", SqlDbType.Bit); } }
            public static SqlParameter NrAcciseLieuExpe { get { return new SqlParameter("@NrAcciseLieuExpe", SqlDbType.VarChar); } }
        }
        public static partial class EtatsFiscauxLoge
        {
            public static SqlParameter EtatsFiscauxLogeId { get { return new SqlParameter("@EtatsFiscauxLogeId", SqlDbType.VarChar); } }
        }
        public static partial class InaoAppellations
        {
            public static SqlParameter InaoAppellationsId { get { return new SqlParameter("@InaoAppellationsId", SqlDbType.VarChar); } }
        }
        public static partial class Millesime
        {
            public static SqlParameter MillesimeId { get { return new SqlParameter("@MillesimeId", SqlDbType.UniqueIdentifier); } }
        }
        public static partial class MisesBtMotifsEcarts
        {
            public static SqlParameter MisesBtMotifsEcartsId { get { return new SqlParameter("@MisesBtMotifsEcartsId", SqlDbType.VarChar); } }
        }
        public static partial class MvtComptaMatNature
        {
            public static SqlParameter MvtComptaMatNatureId { get { return new SqlParameter("@MvtComptaMatNatureId", SqlDbType.VarChar); } }
        }
        public static partial class ProduitDerive
        {
            public static SqlParameter ProduitDeriveId { get { return new SqlParameter("@ProduitDeriveId", SqlDbType.VarChar); } }
        }
        public static partial class QualitesAlc
        {
            public static SqlParameter QualitesAlcId { get { return new SqlParameter("@QualitesAlcId", SqlDbType.VarChar); } }
        }
        public static partial class Registre
        {
            public static SqlParameter RegistreId { get { return new SqlParameter("@RegistreId", SqlDbType.VarChar); } }
        }
        public static partial class TypeCapsule
        {
            public static SqlParameter TypeCapsuleId { get { return new SqlParameter("@TypeCapsuleId", SqlDbType.VarChar); } }
        }
        public static partial class TypeTitreMvt
        {
            public static SqlParameter TypeTitreMvtId { get { return new SqlParameter("@TypeTitreMvtId", SqlDbType.VarChar); } }
        }
        public static partial class VinAlc
        {
            public static SqlParameter VinAlcId { get { return new SqlParameter("@VinAlcId", SqlDbType.UniqueIdentifier); } }
        }
        public static partial class VinBloque
        {
            public static SqlParameter VinBloqueId { get { return new SqlParameter("@VinBloqueId", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter Reference { get { return new SqlParameter("@Reference", SqlDbType.VarChar); } }
            public static SqlParameter DtEcheance { get { return new SqlParameter("@DtEcheance", SqlDbType.DateTime); } }
            public static SqlParameter TypeDeBlocageId { get { return new SqlParameter("@TypeDeBlocageId", SqlDbType.VarChar); } }
            public static SqlParameter TypeActionId { get { return new SqlParameter("@TypeActionId", SqlDbType.VarChar); } }
        }
    }
}
