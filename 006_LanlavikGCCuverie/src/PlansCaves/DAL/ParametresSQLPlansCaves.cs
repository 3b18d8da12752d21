using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Data.SqlClient;
namespace Lanlavik.GC.Cuverie.PlansCaves.DAL
{
  /// <summary>
  /// Méthodes statiques de création de paramètres SQL sur les entités Calque, Figure, Aspect et plans de caves.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public static class ParametresSQLPlansCaves
  {
    /// <summary>
    /// Les paramètres de l'Aspect.
    /// </summary>
    public static class Aspect
    {
      /// <summary>
      /// Paramétre SQL "Id".
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "TypeMotifRemplissage".
      /// </summary>
      public static SqlParameter TypeMotifRemplissage
      {
        get
        {
          // Int parameters take a System.Int32; an enum value has to be cast before it is assigned
          // to Value.
          return new SqlParameter("@TypeMotifRemplissage", SqlDbType.Int);
        }
      }

      /// <summary>
      /// Paramétre SQL "StyleLigneContour".
      /// </summary>
      public static SqlParameter StyleLigneContour
      {
        get
        {
          return new SqlParameter("@StyleLigneContour", SqlDbType.Int);
        }
      }

      /// <summary>
      /// Paramétre SQL "CouleurRemplissage".
      /// </summary>
      public static SqlParameter CouleurRemplissage
      {
        get
        {
          // A size of 20 makes SqlClient truncate a longer string to 20 characters when it is
          // sent, with no error, so the column must hold colour text of at most that length.
          return new SqlParameter("@CouleurRemplissage", SqlDbType.NVarChar, 20);
        }
      }

      /// <summary>
      /// Paramétre SQL "CouleurContour".
      /// </summary>
      public static SqlParameter CouleurContour
      {
        get
        {
          return new SqlParameter("@CouleurContour", SqlDbType.NVarChar, 20);
        }
      }

      /// <summary>
      /// Paramétre SQL "EpaisseurContour".
      /// </summary>
      public static SqlParameter EpaisseurContour
      {
        get
        {
          return new SqlParameter("@EpaisseurContour", SqlDbType.Int);
        }
      }

      /// <summary>
      /// Paramètre SQL "CouleurMotifRemplissage".
      /// </summary>
      public static SqlParameter CouleurMotifRemplissage
      {
        get
        {
          return new SqlParameter("@CouleurMotifRemplissage", SqlDbType.NVarChar, 20);
        }
      }
    }

    /// <summary>
    /// Les paramètres SQL des Calques.
    /// </summary>
    public static class Calque
    {
      /// <summary>
      /// Paramétre SQL "Id".
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "PlanCaveId".
      /// </summary>
      public static SqlParameter PlanCaveId
      {
        get
        {
          return new SqlParameter("@PlanCaveId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Paramètres SQL "Figure".
    /// </summary>
    public static class Figure
    {
      /// <summary>
      /// Paramétre SQL "Id".
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "MaterielId".
      /// </summary>
      public static SqlParameter MaterielId
      {
        get
        {
          return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "BatimentId".
      /// </summary>
      public static SqlParameter BatimentId
      {
        get
        {
          return new SqlParameter("@BatimentId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "GroupeContenantsId".
      /// </summary>
      public static SqlParameter GroupeContenantsId
      {
        get
        {
          return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "CalqueId".
      /// </summary>
      public static SqlParameter CalqueId
      {
        get
        {
          return new SqlParameter("@CalqueId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "ContenantId".
      /// </summary>
      public static SqlParameter ContenantId
      {
        get
        {
          return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramètre SQL "TypeFigureId".
      /// </summary>
      public static SqlParameter TypeFigureId
      {
        get
        {
          // Size 10 fits the TypeFigure.Id parameter below, so both values are cut at the same
          // length when sent.
          return new SqlParameter("@TypeFigureId", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Paramètre SQL "Wkb".
      /// </summary>
      public static SqlParameter Wkb
      {
        get
        {
          // Wkb is declared as text without a size, so SqlClient sizes it from each value; the
          // geometry must already be turned into a string before it is assigned here.
          return new SqlParameter("@Wkb", SqlDbType.NVarChar);
        }
      }

      /// <summary>
      /// Paramètre SQL "Libelle"
      /// </summary>
      public static SqlParameter Libelle
      {
        get
        {
          // The label is limited to 60 characters here, while PlanCave.Libelle allows 180; longer
          // text is cut to the declared size when sent.
          return new SqlParameter("@Libelle", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// Paramètre SQL "PositionEtiquette".
      /// </summary>
      public static SqlParameter PositionEtiquette
      {
        get
        {
          return new SqlParameter("@PositionEtiquette", SqlDbType.Int);
        }
      }
      
      /// <summary>
      /// Paramètre SQL "AspectId".
      /// </summary>
      public static SqlParameter AspectId
      {
        get
        {
          return new SqlParameter("@AspectId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Les paramètres de PlanCave.
    /// </summary>
    public static class PlanCave
    {
      /// <summary>
      /// Paramétre SQL "Id".
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          // Calque, Figure, Aspect and PlanCave all use "@Id" as a UniqueIdentifier, but
          // TypeFigure, TypeMotifContour and TypeMotifRemplissage use text; pick the class that
          // matches the table.
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Paramétre SQL "Libelle".
      /// </summary>
      public static SqlParameter Libelle
      {
        get
        {
          // Size 180 truncates longer labels to 180 characters when sent, with no error.
          return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180);
        }
      }
    }

    /// <summary>
    /// Les paramètres SQL du TypeFigure.
    /// </summary>
    public static class TypeFigure
    {
      /// <summary>
      /// Paramètre SQL "Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          // This Id is text of at most 10 characters, not a Guid, matching Figure.TypeFigureId.
          return new SqlParameter("@Id", SqlDbType.NVarChar, 10);
        }
      }
    }

    /// <summary>
    /// Les paramètres SQL du type motif contour.
    /// </summary>
    public static class TypeMotifContour
    {
      /// <summary>
      /// Paramètre SQL "Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          // Text key of up to 60 characters; a longer string is cut before it reaches the server.
          return new SqlParameter("@Id", SqlDbType.NVarChar, 60);
        }
      }
    }

    /// <summary>
    /// Les paramètres SQL du type motif remplissage.
    /// </summary>
    public static class TypeMotifRemplissage
    {
      /// <summary>
      /// Paramètre SQL "Id"
      /// </summary>
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", SqlDbType.NVarChar, 60);
        }
      }
    }
  }
}
