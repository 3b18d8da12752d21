/*
 * Builds named, typed SqlParameter objects for the product tables, grouped into nested static
 * classes: products, product types, capsule types, product settings, families, family types, code
 * composition, lots, nomenclature and barcode descriptions. Every getter constructs a new
 * parameter on each read, and the classes hold no fields, so no state is shared between callers or
 * commands. A caller reads a property, sets its Value and adds it to a command whose SQL text uses
 * the same name. The TypeProduit group also builds comma-separated lists of parameter names. It
 * has companion methods that add matching name/value pairs to a DataAccessCommand, with the values
 * taken from ProduitCst.TypeProduit constants. Several groups reuse one parameter name, sometimes
 * with a different SQL type or size, so the group chosen decides how that name is typed.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
  /// <summary>
  /// Container only: it has no members of its own. Each nested class groups the parameter factories
  /// for one table or area.
  /// </summary>
  public static class ParametresSQLProduit
  {
    /// <summary>
    /// Classe statique gérant les paramétres de la table des produits
    /// </summary>
    #region Produits
    public static class Produits
    {
      /// <summary>
      /// A new instance is returned on every read. A SqlParameter can sit in only one parameter
      /// collection at a time, so a fresh object lets this property serve any number of commands.
      /// The value must be a Guid or DBNull.
      /// </summary>
      public static SqlParameter ProduitsId
      {
        get
        {
          return new SqlParameter("@PRODUITID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter Code
      {
        get
        {
          // No size is given, so Size stays 0 and SqlClient infers the length from the value when
          // the command runs. The same holds for the other unsized NVarChar parameters below.
          return new SqlParameter("@CODE", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter ProduitDeriveId
      {
        get
        {
          // This is typed NVarChar rather than UniqueIdentifier, unlike ProduitsId, so its value
          // is sent as text. The mixed-case name "@ProduitDeriveId" is spelled differently from
          // the upper-case names around it, and the SQL text has to use that spelling.
          return new SqlParameter("@ProduitDeriveId", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter TypePdtAdditionnelId
      {
        get
        {
          return new SqlParameter("@TypePdtAdditionnelId", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter LibCourt
      {
        get
        {
          return new SqlParameter("@LIBCOURT", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Volume
      {
        get
        {
          // Precision and scale are not set here. They come from the assigned decimal value, which
          // the same applies to VolumeConditionnement.
          return new SqlParameter("@VOLUME", System.Data.SqlDbType.Decimal);
        }
      }
      public static SqlParameter Degre
      {
        get
        {
          // SQL float maps to a .NET double, so a double value passes through without narrowing.
          return new SqlParameter("@DEGRE", System.Data.SqlDbType.Float);
        }
      }
      public static SqlParameter IndicationLot
      {
        get
        {
          // Bit parameters take a bool. This one and the other Bit flags in this class send true
          // or false as 1 or 0.
          return new SqlParameter("@INDICATIONLOT", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter GestionStockLot
      {
        get
        {
          return new SqlParameter("@GESTIONSTOCKLOT", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter SortirVracAuto
      {
        get
        {
          return new SqlParameter("@SORTIRVRACAUTO", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter UniteStockId
      {
        get
        {
          return new SqlParameter("@UNITESTOCKID", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter CodeCourt
      {
        get
        {
          return new SqlParameter("@CODECOURT", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter CondiProduitId
      {
        get
        {
          return new SqlParameter("@CONDIPRODUITID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter VolumeConditionnement
      {
        get
        {
          return new SqlParameter("@VOLUMECONDITIONNEMENT", System.Data.SqlDbType.Decimal);
        }
      }
      public static SqlParameter Car1
      {
        get
        {
          // Car1 to Car9 are nine separate, unsized NVarChar parameters named @CAR1 to @CAR9. Each
          // property builds only its own name.
          return new SqlParameter("@CAR1", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car2
      {
        get
        {
          return new SqlParameter("@CAR2", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car3
      {
        get
        {
          return new SqlParameter("@CAR3", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car4
      {
        get
        {
          return new SqlParameter("@CAR4", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car5
      {
        get
        {
          return new SqlParameter("@CAR5", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car6
      {
        get
        {
          return new SqlParameter("@CAR6", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car7
      {
        get
        {
          return new SqlParameter("@CAR7", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car8
      {
        get
        {
          return new SqlParameter("@CAR8", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Car9
      {
        get
        {
          return new SqlParameter("@CAR9", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter FamPdtId
      {
        get
        {
          // FamPdt.FamPdtId builds a parameter with the same name, "@FAMPDTID", and the same type.
          // A command should hold only one of them, because a name can appear once in its
          // collection.
          return new SqlParameter("@FAMPDTID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter Structure
      {
        get
        {
          return new SqlParameter("@STRUCTURE", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter Visibilite
      {
        get
        {
          // Lot.Visibilite builds the same name, "@VISIBILITE", with the same Int type.
          return new SqlParameter("@VISIBILITE", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter EmbalProduitId
      {
        get
        {
          return new SqlParameter("@EMBALPRODUITID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter CodeBarre
      {
        get
        {
          // The size is fixed at 25. Unlike the unsized NVarChar parameters, at most 25 characters
          // of the value are sent.
          return new SqlParameter("@CODEBARRE", System.Data.SqlDbType.NVarChar, 25);
        }
      }
      public static SqlParameter EstPublieTPV
      {
        get
        {
          return new SqlParameter("@ESTPUBLIETPV", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter AConsigner
      {
        get
        {
          return new SqlParameter("@ACONSIGNER", System.Data.SqlDbType.Bit);
        }
      }
    }
    #endregion
    #region TypeProduit
    /// <summary>
    /// These parameters carry product type codes as strings. Most are sized by
    /// CommonCst.TailleDonnees.CODE_INTERNE_TAILLE, so one constant controls their length.
    /// </summary>
    public static class TypeProduit
    {
      public static SqlParameter TypeProduitId
      {
        get
        {
          // This is the only parameter in this class created without a size, so its length is
          // inferred from the value.
          return new SqlParameter("@TYPEPRODUITID", System.Data.SqlDbType.NVarChar);
        }
      }

      public static SqlParameter TypeProduitCommercialisable
      {
        get
        {
          // Its name, "@TYPEPRODUITCOMM", is used by ProduitCommercialFiltre,
          // ProduitCommercialisableFiltre and both commercial Renseigner methods. Renaming it
          // changes all four consistently, because they read ParameterName from this property.
          return new SqlParameter("@TYPEPRODUITCOMM", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitNonCommercialisable
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITNONCOMM", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitCapsule
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITCAPSULE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
      public static SqlParameter TypeProduitEmballage
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITEMBALLAGE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
      public static SqlParameter TypeProduitConditionnement
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITCONDITIONNEMENT", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
      public static SqlParameter TypeProduitPalette
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITPALETTE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitVrac
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITVRAC", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitDerive
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITDERIVE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitDeriveSucre
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITDERIVESUCRE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitDeriveLiqueur
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITDERIVELIQUEUR", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitOeno
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITOENO", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
      public static SqlParameter TypeProduitEntretien
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITENTRETIEN", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
      public static SqlParameter TypeProduitAdditionnel
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITADDITIONNEL", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitMetiereSeche
      {
        get
        {
          // The property says MetiereSeche but the parameter name is "@TYPEPRODUITMATSECHE". SQL
          // text must use the name, which is what the filter strings below emit.
          return new SqlParameter("@TYPEPRODUITMATSECHE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitArticleCompose
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITARTICLECOMPOSE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitCommentaireLigne
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITCOMMENTAIRELIGNE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      public static SqlParameter TypeProduitCommentairePied
      {
        get
        {
          return new SqlParameter("@TYPEPRODUITCOMMENTAIREPIED", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }

      /// <summary>
      /// récupère la chaine des types produit commercialisable ou non commercialisable
      /// </summary>
      public static string ProduitCommercialFiltre
      {
        get
        {
          // Each ParameterName read builds and discards a parameter just to take its name. The
          // result is
          // "@TYPEPRODUITCOMM,@TYPEPRODUITNONCOMM,@TYPEPRODUITCAPSULE,@TYPEPRODUITCONDITIONNEMENT,@TYPEPRODUITEMBALLAGE,@TYPEPRODUITPALETTE",
          // with no spaces and no trailing comma. These are the same six names, in the same order,
          // that RenseignerParamSQLPRoduitCommercial adds.
          return TypeProduitCommercialisable.ParameterName + "," + TypeProduitNonCommercialisable.ParameterName + "," + TypeProduitCapsule.ParameterName + "," + TypeProduitConditionnement.ParameterName + "," + TypeProduitEmballage.ParameterName + "," + TypeProduitPalette.ParameterName;
        }
      }

      /// <summary>
      /// récupère la chaine des types produit spécifique
      /// à la cuve
      /// </summary>
      public static string ProduitCuveFiltre
      {
        get
        {
          // This yields six names:
          // "@TYPEPRODUITMATSECHE,@TYPEPRODUITOENO,@TYPEPRODUITENTRETIEN,@TYPEPRODUITADDITIONNEL,@TYPEPRODUITCONDITIONNEMENT,@TYPEPRODUITEMBALLAGE".
          // Every name placed in SQL text needs a value added to the command under that exact
          // name.
          return TypeProduitMetiereSeche.ParameterName + "," + TypeProduitOeno.ParameterName + "," + TypeProduitEntretien.ParameterName + "," + TypeProduitAdditionnel.ParameterName + "," + TypeProduitConditionnement.ParameterName + "," + TypeProduitEmballage.ParameterName;
        }
      }

      /// <summary>
      /// récupère la chaine des types produit spécifique
      /// à la cuve sans les entretiens
      /// </summary>
      public static string ProduitCuveSansEntretienFiltre
      {
        get
        {
          // This is the same list as ProduitCuveFiltre without "@TYPEPRODUITENTRETIEN", giving
          // five names that start with
          // "@TYPEPRODUITMATSECHE,@TYPEPRODUITOENO,@TYPEPRODUITADDITIONNEL".
          return TypeProduitMetiereSeche.ParameterName + "," + TypeProduitOeno.ParameterName + "," + TypeProduitAdditionnel.ParameterName + "," + TypeProduitConditionnement.ParameterName + "," + TypeProduitEmballage.ParameterName;
        }
      }

      /// <summary>
      /// renseigne les paramétres de gestion des produits commercialisable ou non commercialisable
      /// </summary>
      /// <param name="command"></param>
      public static void RenseignerParamSQLPRoduitCommercial(DataAccessCommand command)
      {
        // Only the name is taken from the typed property and handed to
        // SqlParameterHelper.GetParameter with the constant. The NVarChar type and
        // CODE_INTERNE_TAILLE size set above are therefore not passed on by this call. Six
        // parameters are added, and the first two share names with
        // RenseignerParamSQLPRoduitCommercialisable, so calling both on one command adds those
        // names twice.
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitCommercialisable.ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitNonCommercialisable.ParameterName, ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitCapsule.ParameterName, ProduitCst.TypeProduit.CAPSULE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitConditionnement.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitEmballage.ParameterName, ProduitCst.TypeProduit.EMBALLAGE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitPalette.ParameterName, ProduitCst.TypeProduit.PALETTE));
      }

      /// <summary>
      /// renseigne les paramétres pour les produits propres à liés à la cuve
      /// </summary>
      /// <param name="command"></param>
      public static void RenseignerParamSQLProduitCuve(DataAccessCommand command)
      {
        // This adds four values: dry matter, oenological, maintenance and additional. The
        // conditionnement and emballage names are not given values here.
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitMetiereSeche.ParameterName, ProduitCst.TypeProduit.MATIERE_SECHE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitOeno.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitEntretien.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitAdditionnel.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));
      }

      /// <summary>
      /// renseigne les paramétres pour les produits propres à liés à la cuve mais sans les entretiens
      /// </summary>
      /// <param name="command"></param>
      public static void RenseignerParamSQLProduitCuveSansEntretien(DataAccessCommand command)
      {
        // These are the same three pairs as RenseignerParamSQLProduitCuve minus the maintenance
        // one. The two methods overlap on all three names, so only one should run against a given
        // command.
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitMetiereSeche.ParameterName, ProduitCst.TypeProduit.MATIERE_SECHE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitOeno.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitAdditionnel.ParameterName, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));
      }
      /// <summary>
      /// récupère la chaine des types produit commercialisable
      /// </summary>
      public static string ProduitCommercialisableFiltre
      {
        get
        {
          // This gives "@TYPEPRODUITCOMM,@TYPEPRODUITNONCOMM", which is the first two entries of
          // ProduitCommercialFiltre.
          return TypeProduitCommercialisable.ParameterName + "," + TypeProduitNonCommercialisable.ParameterName;
        }
      }

      /// <summary>
      /// renseigne les paramétres de gestion des produits commercialisable
      /// </summary>
      /// <param name="command"></param>
      public static void RenseignerParamSQLPRoduitCommercialisable(DataAccessCommand command)
      {
        // This adds values for exactly the two names in ProduitCommercialisableFiltre, using the
        // same constants as the first two lines of RenseignerParamSQLPRoduitCommercial.
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitCommercialisable.ParameterName, ProduitCst.TypeProduit.COMMERCIALISABLE));
        command.Parameters.Add(Data.SqlClient.SqlParameterHelper.GetParameter(TypeProduitNonCommercialisable.ParameterName, ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
      }
    }
    #endregion
    #region TypeCapsule
    public static class TypeCapsule
    {
      public static SqlParameter TypeCapsuleId
      {
        get
        {
          // The parameter name is "@TYPECAPSULE", without the Id suffix that the property name
          // carries.
          return new SqlParameter("@TYPECAPSULE", System.Data.SqlDbType.NVarChar);
        }
      }
    }
    #endregion
    #region ParamProduit
    public static class ParamProduit
    {
      public static SqlParameter LibNotionCuvee
      {
        get
        {
          // The size comes from CommonCst.TailleDonnees.LIBELLE_TAILLE. NotionCuveeId below is a
          // string code sized by CODE_INTERNE_TAILLE, not a Guid.
          return new SqlParameter("@LIBNOTIONCUVEE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.LIBELLE_TAILLE);
        }
      }
      public static SqlParameter NotionCuveeId
      {
        get
        {
          return new SqlParameter("@NOTIONCUVEEID", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_INTERNE_TAILLE);
        }
      }
    }
    #endregion
    #region FamPdt
    public static class FamPdt
    {
      public static SqlParameter FamPdtId
      {
        get
        {
          return new SqlParameter("@FAMPDTID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter Code
      {
        get
        {
          // The size is CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE, so a value longer than that
          // constant is cut when sent. Produits.Code, with the same name, has no such limit.
          return new SqlParameter("@CODE", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE);
        }
      }
      public static SqlParameter LibCourt
      {
        get
        {
          return new SqlParameter("@LIBCOURT", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.LIBELLE_TAILLE);
        }
      }
      public static SqlParameter StockDetailCuvee
      {
        get
        {
          return new SqlParameter("@STOCKDETAILCUVEE", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter GestionUniteStock
      {
        get
        {
          return new SqlParameter("@GESTIONUNITESTOCK", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter Fourniture
      {
        get
        {
          return new SqlParameter("@FOURNITURE", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter StockDetailLot
      {
        get
        {
          // StockDetailLot/LotObligatoire, StockDetailLotVrac/LotObligVrac and
          // StockDetailLotTirBou/LotObligTirBou form three pairs of Bit flags built the same way.
          return new SqlParameter("@STOCKDETAILLOT", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter LotObligatoire
      {
        get
        {
          return new SqlParameter("@LOTOBLIGATOIRE", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter StockDetailLotVrac
      {
        get
        {
          return new SqlParameter("@STOCKDETAILLOTVRAC", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter LotObligVrac
      {
        get
        {
          return new SqlParameter("@LOTOBLIGVRAC", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter StockDetailLotTirBou
      {
        get
        {
          return new SqlParameter("@STOCKDETAILLOTTIRBOU", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter LotObligTirBou
      {
        get
        {
          return new SqlParameter("@LOTOBLIGTIRBOU", System.Data.SqlDbType.Bit);
        }
      }

      public static SqlParameter LibSubst
      {
        get
        {
          return new SqlParameter("@LIBSUBST", System.Data.SqlDbType.NVarChar, CommonCst.TailleDonnees.LIBELLE_TAILLE);
        }
      }

      public static SqlParameter FamPdtVCIId
      {
        get
        {
          // This is a Guid reference typed UniqueIdentifier. EstFamilleVCI below is its separate
          // Bit flag.
          return new SqlParameter("@FAMPDTVCIID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter EstFamilleVCI
      {
        get
        {
          return new SqlParameter("@ESTFAMILLEVCI", System.Data.SqlDbType.Bit);
        }
      }

      public static SqlParameter VinAlcId
      {
        get
        {
          return new SqlParameter("@VINALCID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
    }
    #endregion
    #region TypeFamPdt
    public static class TypeFamPdt
    {
      /// <summary>
      /// Récupère le paramètre type famille sur le code du type
      /// </summary>
      public static SqlParameter TypeFamPdtId
      {
        get
        {
          // The value is an NVarChar code rather than a Guid, and it is unsized, so its length
          // follows the value.
          return new SqlParameter("@TYPEFAMPDTID", System.Data.SqlDbType.NVarChar);
        }
      }
    }
    #endregion
    #region CompoCode
    public static class CompoCode
    {
      public static SqlParameter TypeElt
      {
        get
        {
          // These are code composition fields. TypeElt and Libelle are unsized strings, while
          // NrOrdre and NbCar are 32-bit ints.
          return new SqlParameter("@TYPEELT", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter Libelle
      {
        get
        {
          return new SqlParameter("@LIBELLE", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter NrOrdre
      {
        get
        {
          return new SqlParameter("@NRORDRE", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter NbCar
      {
        get
        {
          return new SqlParameter("@NBCAR", System.Data.SqlDbType.Int);
        }
      }
    }

    #endregion
    #region Lot
    public static class Lot
    {
      public static SqlParameter LotId
      {
        get
        {
          // This is a Guid key. NrLot below is the textual lot number, sent as unsized NVarChar.
          return new SqlParameter("@LOTID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter NrLot
      {
        get
        {
          return new SqlParameter("@NRLOT", System.Data.SqlDbType.NVarChar);
        }
      }
      public static SqlParameter DateCreation
      {
        get
        {
          // SQL datetime has a narrower range than .NET DateTime, so DateTime.MinValue cannot be
          // sent. Use DBNull for an absent date. The same applies to DLUO and DLC.
          return new SqlParameter("@DATECREATION", System.Data.SqlDbType.DateTime);
        }
      }
      public static SqlParameter DLUO
      {
        get
        {
          return new SqlParameter("@DLUO", System.Data.SqlDbType.DateTime);
        }
      }
      public static SqlParameter DLC
      {
        get
        {
          return new SqlParameter("@DLC", System.Data.SqlDbType.DateTime);
        }
      }
      public static SqlParameter Visibilite
      {
        get
        {
          // This has the same name and type as Produits.Visibilite, so the two are interchangeable
          // on a command.
          return new SqlParameter("@VISIBILITE", System.Data.SqlDbType.Int);
        }
      }
    }
    #endregion
    #region Nomenclature
    public static class Nomenclature
    {
      public static SqlParameter NomenclatureId
      {
        get
        {
          // The parameter name is the shortened "@NOMENID", not "@NOMENCLATUREID", and the SQL
          // text must match it.
          return new SqlParameter("@NOMENID", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
    }
    #endregion
    #region CodeBarreDesc
    public static class CodeBarreDesc
    {
      public static SqlParameter Id
      {
        get
        {
          // Here "@Id" is a UniqueIdentifier. CodeBarreDescRef and CodeBarreDescDetailRef build
          // "@Id" as Int, so the class chosen fixes the type sent.
          return new SqlParameter("@Id", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter DomaineId
      {
        get
        {
          return new SqlParameter("@DomaineId", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter LongueurCodeBarre
      {
        get
        {
          // TinyInt maps to a byte, so the length must fall between 0 and 255.
          return new SqlParameter("@LongueurCodeBarre", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter Prefixe
      {
        get
        {
          // The size is fixed at 256 characters. CodeBarreDescRef.Prefixe uses the same name and
          // size.
          return new SqlParameter("@Prefixe", System.Data.SqlDbType.NVarChar, 256);
        }
      }
      public static SqlParameter EstImportNorme
      {
        get
        {
          return new SqlParameter("@EstImportNorme", System.Data.SqlDbType.Bit);
        }
      }
      public static SqlParameter TPVParamGenCaisseId
      {
        get
        {
          return new SqlParameter("@TPVParamGenCaisseId", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
    }
    #endregion
    #region CodeBarreDescDetail
    public static class CodeBarreDescDetail
    {
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
      public static SqlParameter IndexDebut
      {
        get
        {
          // IndexDebut and Longueur below are both TinyInt, so each is limited to 0 to 255.
          return new SqlParameter("@IndexDebut", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter Longueur
      {
        get
        {
          return new SqlParameter("@Longueur", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter UniteCode
      {
        get
        {
          // This is capped at 10 characters, as is UniteCode in CodeBarreDescDetailRef.
          return new SqlParameter("@UniteCode", System.Data.SqlDbType.NVarChar, 10);
        }
      }
      public static SqlParameter TypeDescDetail
      {
        get
        {
          // This is an Int, named "@TypeDescDetail". The reference counterpart uses
          // "@TypeElementDescription" instead.
          return new SqlParameter("@TypeDescDetail", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter CodeBarreDescId
      {
        get
        {
          // This is a Guid, matching the UniqueIdentifier type of CodeBarreDesc.Id, which it
          // refers to by name.
          return new SqlParameter("@CodeBarreDescId", System.Data.SqlDbType.UniqueIdentifier);
        }
      }
    }
    #endregion
    #region CodeBarreDescRef
    public static class CodeBarreDescRef
    {
      public static SqlParameter Id
      {
        get
        {
          // In this reference group the key "@Id" is an Int rather than a Guid.
          return new SqlParameter("@Id", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter LongueurCodeBarre
      {
        get
        {
          return new SqlParameter("@LongueurCodeBarre", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter Prefixe
      {
        get
        {
          return new SqlParameter("@Prefixe", System.Data.SqlDbType.NVarChar, 256);
        }
      }
      public static SqlParameter PaysId
      {
        get
        {
          // This is a string code capped at 10 characters, not a numeric id.
          return new SqlParameter("@PaysId", System.Data.SqlDbType.NVarChar, 10);
        }
      }
    }
    #endregion
    #region CodeBarreDescDetailRef
    public static class CodeBarreDescDetailRef
    {
      public static SqlParameter Id
      {
        get
        {
          return new SqlParameter("@Id", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter IndexDebut
      {
        get
        {
          return new SqlParameter("@IndexDebut", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter Longueur
      {
        get
        {
          return new SqlParameter("@Longueur", System.Data.SqlDbType.TinyInt);
        }
      }
      public static SqlParameter UniteCode
      {
        get
        {
          return new SqlParameter("@UniteCode", System.Data.SqlDbType.NVarChar, 10);
        }
      }
      public static SqlParameter TypeElementDescription
      {
        get
        {
          // This parameter has a different name from CodeBarreDescDetail.TypeDescDetail, even
          // though both are Int.
          return new SqlParameter("@TypeElementDescription", System.Data.SqlDbType.Int);
        }
      }
      public static SqlParameter CodeBarreDescRefId
      {
        get
        {
          // This is an Int, matching the Int type of CodeBarreDescRef.Id that it points to.
          return new SqlParameter("@CodeBarreDescRefId", System.Data.SqlDbType.Int);
        }
      }
    }
    #endregion
  }
}
