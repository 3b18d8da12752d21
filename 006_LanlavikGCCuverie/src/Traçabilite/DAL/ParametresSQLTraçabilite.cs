using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Data.SqlClient;
namespace Lanlavik.GC.Cuverie.Traçabilite.DAL
{
  /// <summary>
  /// Méthodes statiques de création de paramètres SQL sur l'arc et le contenu.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public static class ParametresSQLTraçabilite
  {
    /// <summary>
    /// Les parametres de l'Arc
    /// </summary>
    public static class Arc
    {
      /// <summary>
      /// Paramétres SQL "FilsId".
      /// </summary>
      public static SqlParameter FilsId
      {
        // Each get builds a new SqlParameter, so callers can set Value on it and add it to one
        // command without touching any other command; SqlClient refuses a parameter already held
        // by another SqlParameterCollection.
        get
        {
          return new SqlParameter("@FilsId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "PereId".
      /// </summary>
      public static SqlParameter PereId
      {
        get
        {
          return new SqlParameter("@PereId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "UniteId".
      /// </summary>
      public static SqlParameter UniteId
      {
        get
        {
          // No size is given, so SqlClient infers the size from the value on each call, and the
          // same text can reach the server with a different declared length.
          return new SqlParameter("@UniteId", SqlDbType.NVarChar);
        }
      }

      /// <summary>
      /// Paramétres SQL "GroupeContenuFilsId".
      /// </summary>
      public static SqlParameter GroupeContenuFilsId
      {
        get
        {
          return new SqlParameter("@GroupeContenuFilsId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "GroupeContenuPereId"
      /// </summary>
      public static SqlParameter GroupeContenuPereId
      {
        get
        {
          return new SqlParameter("@GroupeContenuPereId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "Quantite".
      /// </summary>
      public static SqlParameter Quantite
      {
        get
        {
          // No precision or scale is set here, so SqlClient infers them from the decimal value;
          // set them on the returned instance if the column needs a fixed scale.
          return new SqlParameter("@Quantite", SqlDbType.Decimal);
        }
      }

      /// <summary>
      /// Paramétres SQL "MvtId".
      /// </summary>
      public static SqlParameter MvtId
      {
        get
        {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Les paramètres SQL du contenu.
    /// </summary>
    public static class Contenu
    {
      /// <summary>
      /// Paramétres SQL "Id".
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          // Several nested classes expose "@Id", each with its own type, so take it from the class
          // that matches the statement being run, not from another entity.
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "ContenantId".
      /// </summary>
      public static SqlParameter ContenantId
      {
        get
        {
          return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "UniteId".
      /// </summary>
      public static SqlParameter UniteId
      {
        get
        {
          return new SqlParameter("@UniteId", SqlDbType.NVarChar);
        }
      }

      /// <summary>
      /// paramétres SQL "TypeContenuId".
      /// </summary>
      public static SqlParameter TypeContenuId
      {
        get
        {
          // Identifiers in this class are either UniqueIdentifier or NVarChar; TypeContenuId and
          // ModeleBarriqueId are text, so pass strings, not Guid values.
          return new SqlParameter("@TypeContenuId", SqlDbType.NVarChar);
        }
      }

      /// <summary>
      /// Paramétres SQL "ProduitId".
      /// </summary>
      public static SqlParameter ProduitId
      {
        get
        {
          return new SqlParameter("@ProduitId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres SQL "MillesimeId".
      /// </summary>
      public static SqlParameter MillesimeId
      {
        get
        {
          return new SqlParameter("@MillesimeId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre "QuantiteInitiale".
      /// </summary>
      public static SqlParameter QuantiteInitiale
      {
        get
        {
          return new SqlParameter("@QuantiteInitiale", SqlDbType.Decimal);
        }
      }

      /// <summary>
      /// Paramétres "DtCreation".
      /// </summary>
      public static SqlParameter DtCreation
      {
        get
        {
          // DateTime2 accepts dates before 1753 and keeps fractions finer than DateTime;
          // HeureCreation below uses DateTime, which rejects DateTime.MinValue and rounds
          // fractions of a second.
          return new SqlParameter("@DtCreation", SqlDbType.DateTime2);
        }
      }

      /// <summary>
      /// Paramétres SQL "HeureCreation".
      /// </summary>
      public static SqlParameter HeureCreation
      {
        get
        {
          // Unlike the neighbouring date parameters this one is DateTime, so a value outside the
          // DateTime range fails when the command runs, not when it is set.
          return new SqlParameter("@HeureCreation", SqlDbType.DateTime);
        }
      }

      /// <summary>
      /// Paramétre "DateModification".
      /// </summary>
      public static SqlParameter DateModification
      {
        get
        {
          return new SqlParameter("@DateModification", SqlDbType.DateTime2);
        }
      }

      /// <summary>
      /// Paramétre "Prix".
      /// </summary>
      public static SqlParameter Prix
      {
        get
        {
          // Float maps to System.Double, while the quantities above are Decimal; moving a value
          // between them can change its last digits.
          return new SqlParameter("@Prix", SqlDbType.Float);
        }
      }

      /// <summary>
      /// Paramétre "DtHeureSaisie".
      /// </summary>
      public static SqlParameter DtHeureSaisie
      {
        get
        {
          return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2);
        }
      }

      /// <summary>
      /// Paramétres "ZoneLibre1Id".
      /// </summary>
      public static SqlParameter ZoneLibre1Id
      {
        get
        {
          // The five ZoneLibreNId parameters are alike apart from the number in their names; each
          // name must match the placeholder written in the SQL text.
          return new SqlParameter("@ZoneLibre1Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres "ZoneLibre2Id".
      /// </summary>
      public static SqlParameter ZoneLibre2Id
      {
        get
        {
          return new SqlParameter("@ZoneLibre2Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres "ZoneLibre3Id".
      /// </summary>
      public static SqlParameter ZoneLibre3Id
      {
        get
        {
          return new SqlParameter("@ZoneLibre3Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres "ZoneLibre4Id".
      /// </summary>
      public static SqlParameter ZoneLibre4Id
      {
        get
        {
          return new SqlParameter("@ZoneLibre4Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres "ZoneLibre5Id".
      /// </summary>
      public static SqlParameter ZoneLibre5Id
      {
        get
        {
          return new SqlParameter("@ZoneLibre5Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétres "ModeleBarriqueId"
      /// </summary>
      public static SqlParameter ModeleBarriqueId
      {
        get
        {
          return new SqlParameter("@ModeleBarriqueId", SqlDbType.NVarChar);
        }
      }
    }
  }
}
