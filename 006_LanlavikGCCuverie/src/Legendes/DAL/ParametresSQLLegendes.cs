using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Data.SqlClient;
namespace Lanlavik.GC.Cuverie.Legendes.DAL
{
  /// <summary>
  /// Méthodes statiques de création de paramètres SQL sur les entités Legende, LegendeRef et ValeurLegende.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public static class ParametresSQLLegendes
  {
    /// <summary>
    /// Paramètres de la légende.
    /// </summary>
    public static class Legende
    {
      /// <summary>
      /// Paramètre SQL "@Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          // A new instance is made on each read so that it can be added to one command at a time.
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramètre SQL "LegendeRefId"
      /// </summary>
      public static SqlParameter LegendeRefId
      {
        get
        {
          // Size 10 matches LegendeRef.Id, which this parameter refers to; a longer key would be
          // cut and no longer match.
          return new SqlParameter("@LegendeRefId", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Paramètre SQL "Visible"
      /// </summary>
      public static SqlParameter Visible
      {
        get
        {
          // Bit takes a bool; DBNull.Value must be used to send NULL.
          return new SqlParameter("@Visible", SqlDbType.Bit);
        }
      }

      /// <summary>
      /// Paramètre SQL "Ordre"
      /// </summary>
      public static SqlParameter Ordre
      {
        get
        {
          return new SqlParameter("@Ordre", SqlDbType.Int);
        }
      }
    }

    /// <summary>
    /// Paramètres de la légende de référence.
    /// </summary>
    public static class LegendeRef
    {
      /// <summary>
      /// Paramètre SQL "@Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Paramètre SQL "TypeLegendeId"
      /// </summary>
      public static SqlParameter TypeLegendeId
      {
        get
        {
          return new SqlParameter("@TypeLegendeId", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Paramètre SQL "ResourceId"
      /// </summary>
      public static SqlParameter ResourceId
      {
        get
        {
          // This is the only VarChar here: the value is sent as non-Unicode text, so characters
          // outside the server code page may be replaced.
          return new SqlParameter("@ResourceId", SqlDbType.VarChar, 100);
        }
      }

      /// <summary>
      /// Paramètre SQL "SchemaTable"
      /// </summary>
      public static SqlParameter SchemaTable
      {
        get
        {
          // The schema, table and field names are sent as values; they cannot name an object in
          // the SQL text unless that text builds a query from them.
          return new SqlParameter("@SchemaTable", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "NomTable"
      /// </summary>
      public static SqlParameter NomTable
      {
        get
        {
          return new SqlParameter("@NomTable", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "ChampCle"
      /// </summary>
      public static SqlParameter ChampCle
      {
        get
        {
          return new SqlParameter("@ChampCle", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "ChampValeur"
      /// </summary>
      public static SqlParameter ChampValeur
      {
        get
        {
          return new SqlParameter("@ChampValeur", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "TableLieeAuDomaine"
      /// </summary>
      public static SqlParameter TableLieeAuDomaine
      {
        get
        {
          return new SqlParameter("@TableLieeAuDomaine", SqlDbType.Bit);
        }
      }
    }

    /// <summary>
    /// Paramètres des valeurs légende.
    /// </summary>
    public static class ValeurLegende
    {
      /// <summary>
      /// Paramètre SQL "@Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramètre SQL "LegendeId"
      /// </summary>
      public static SqlParameter LegendeId
      {
        get
        {
          return new SqlParameter("@LegendeId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramètre SQL "Couleur"
      /// </summary>
      public static SqlParameter Couleur
      {
        get
        {
          return new SqlParameter("@Couleur", SqlDbType.NVarChar, 20);
        }
      }

      /// <summary>
      /// Paramètre SQL "ValeurFixeId"
      /// </summary>
      public static SqlParameter ValeurFixeId
      {
        get
        {
          return new SqlParameter("@ValeurFixeId", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "ValeurPlageMin"
      /// </summary>
      public static SqlParameter ValeurPlageMin
      {
        get
        {
          // The min and max of a range are doubles; the comparison of a value against them happens
          // in SQL, not here.
          return new SqlParameter("@ValeurPlageMin", SqlDbType.Float);
        }
      }

      /// <summary>
      /// Paramètre SQL "ValeurPlageMax"
      /// </summary>
      public static SqlParameter ValeurPlageMax
      {
        get
        {
          return new SqlParameter("@ValeurPlageMax", SqlDbType.Float);
        }
      }

      /// <summary>
      /// Paramètre SQL "ValeurListeCodeInterne"
      /// </summary>
      public static SqlParameter ValeurListeCodeInterne
      {
        get
        {
          // NChar is fixed length, so the server pads a shorter code with spaces up to 10
          // characters; comparisons with trailing spaces must allow for that.
          return new SqlParameter("@ValeurListeCodeInterne", SqlDbType.NChar, 10);
        }
      }

      /// <summary>
      /// Paramètre SQL "ValeurListeIdTech"
      /// </summary>
      public static SqlParameter ValeurListeIdTech
      {
        get
        {
          // Unlike ValeurListeCodeInterne, this list key is a Guid, so pass a Guid or
          // DBNull.Value.
          return new SqlParameter("@ValeurListeIdTech", SqlDbType.UniqueIdentifier);
        }
      }
    }
  }
}
