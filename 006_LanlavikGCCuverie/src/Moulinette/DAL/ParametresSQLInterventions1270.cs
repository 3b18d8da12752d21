/*
 * Builds the named, typed ADO.NET parameters used by the SQL statements that write interventions,
 * movements, operations, grape lots and their link rows, with one static nested class per table or
 * entity. Each property returns a new SqlParameter carrying a name, a SqlDbType and, in some
 * cases, a size, precision or scale, but never a value. The caller sets Value and adds the object
 * to a SqlCommand. Because each read returns a new instance, two commands never share one
 * parameter object, and a SqlParameter can belong to only one parameter collection at a time.
 * Names such as @Observations, @Quantite and @TypeMvtId appear in several classes with different
 * SQL types, so the class you pick decides what type is sent under that name.
 */
using System.Data;
using System.Data.SqlClient;
namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
  public static class ParametresSQLInterventions1270
  {
    public static class Apport
    {
      /// <summary>
      /// Value is left unset. Assign a Guid, or DBNull.Value to send SQL NULL, because a parameter
      /// whose Value stays null is treated as not supplied and the statement fails if it expects
      /// it.
      /// </summary>
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ApporteurId {
        get {
          return new SqlParameter("@ApporteurId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// SqlDbType.Text sends non-Unicode large text, unlike the NVarChar parameters in later
      /// classes, which send Unicode.
      /// </summary>
      public static SqlParameter Commune {
        get {
          return new SqlParameter("@Commune", SqlDbType.Text);
        }
      }

      public static SqlParameter CepageId {
        get {
          return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Typed UniqueIdentifier, so Value must be a Guid (or DBNull.Value), not a number or free
      /// text.
      /// </summary>
      public static SqlParameter Numero {
        get {
          return new SqlParameter("@Numero", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter NrInterprefession {
        get {
          return new SqlParameter("@NrInterprofession", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter Immatriculation {
        get {
          return new SqlParameter("@Immatriculation", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// No precision or scale is set, so SqlClient takes them from the decimal assigned to Value.
      /// For example, 1234.5m is sent with precision 5 and scale 1.
      /// </summary>
      public static SqlParameter PoidsNet {
        get {
          return new SqlParameter("@PoidsNet", SqlDbType.Decimal);
        }
      }

      public static SqlParameter QualiteAlcId {
        get {
          return new SqlParameter("@QualiteAlcId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for an assemblage movement: the movement plus the vintage, measurement profile,
    /// estate and product identifiers, and a done flag.
    /// </summary>
    public static class Assemblage
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MillesimeId {
        get {
          return new SqlParameter("@MillesimeId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ProfilMesuresId {
        get {
          return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter DomaineId {
        get {
          return new SqlParameter("@DomaineId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ProduitId {
        get {
          return new SqlParameter("@ProduitId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// A bool Value maps to Bit: true is sent as 1 and false as 0.
      /// </summary>
      public static SqlParameter EstRealise {
        get {
          return new SqlParameter("@EstRealise", SqlDbType.Bit);
        }
      }
    }

    /// <summary>
    /// Parameters for a discrepancy record. It links to a type, a contents row, a movement detail,
    /// an intervention and a collaborator, and carries a date, an hour, a quantity and an integer
    /// value.
    /// </summary>
    public static class Ecart
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeEcartId {
        get {
          return new SqlParameter("@TypeEcartId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ContenuId {
        get {
          return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtDetailId {
        get {
          return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CollaborateurId {
        get {
          return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// DateTime2 accepts any .NET DateTime, with 100 ns resolution.
      /// </summary>
      public static SqlParameter Dt {
        get {
          return new SqlParameter("@Dt", SqlDbType.DateTime2);
        }
      }

      /// <summary>
      /// SQL DateTime has a narrower range than DateTime2 and rounds to about 3 ms. A
      /// DateTime.MinValue placed here is rejected, while the same value is accepted by Dt.
      /// </summary>
      public static SqlParameter Heure {
        get {
          return new SqlParameter("@Heure", SqlDbType.DateTime);
        }
      }

      public static SqlParameter Quantite {
        get {
          return new SqlParameter("@Quantite", SqlDbType.Decimal);
        }
      }

      /// <summary>
      /// Int, so Value must fit in a 32-bit signed integer.
      /// </summary>
      public static SqlParameter Creux {
        get {
          return new SqlParameter("@Creux", SqlDbType.Int);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.Text);
        }
      }
    }

    /// <summary>
    /// Two Guid parameters pairing a movement with a stock movement detail row.
    /// </summary>
    public static class EntreeStock
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtStockDetailId {
        get {
          return new SqlParameter("@MvtStockDetailId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Pairs an intervention identifier with a collaborator identifier. ModeleIntervColla,
    /// OperationColla and OpeDetailColla follow the same two-Guid pattern.
    /// </summary>
    public static class IntervColla
    {
      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CollaborateurId {
        get {
          return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Pairs an intervention identifier with a depot identifier.
    /// </summary>
    public static class IntervDepot
    {
      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter DepotId {
        get {
          return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    public static class Intervention
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtStockId {
        get {
          return new SqlParameter("@MvtStockId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ModeleInterventionId {
        get {
          return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeMvtId {
        get {
          return new SqlParameter("@TypeMvtId", SqlDbType.Text);
        }
      }

      public static SqlParameter SocieteId {
        get {
          return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Int, the same SQL type as ParamCompteurInterv.Compteur.
      /// </summary>
      public static SqlParameter Nr {
        get {
          return new SqlParameter("@Nr", SqlDbType.Int);
        }
      }

      public static SqlParameter Description {
        get {
          return new SqlParameter("@Description", SqlDbType.Text);
        }
      }

      /// <summary>
      /// The date goes as DateTime2 and the hour below as DateTime, so the two accept different
      /// ranges.
      /// </summary>
      public static SqlParameter Dt {
        get {
          return new SqlParameter("@Dt", SqlDbType.DateTime2);
        }
      }

      /// <summary>
      /// Also DateTime2, with the same range and resolution as Dt.
      /// </summary>
      public static SqlParameter DtHeureSaisie {
        get {
          return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2);
        }
      }

      public static SqlParameter Heure {
        get {
          return new SqlParameter("@Heure", SqlDbType.DateTime);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.Text);
        }
      }
            /// <summary>
            /// Another UniqueIdentifier link on the intervention. Like the others, it needs a Guid
            /// or DBNull.Value.
            /// </summary>
            public static SqlParameter MvtComptaMatId
            {
                get
                {
                    return new SqlParameter("@MvtComptaMatId", SqlDbType.UniqueIdentifier);
                }
            }
    }

    /// <summary>
    /// Three Guid parameters: an intervention, a vat (cuve) and a service provider.
    /// </summary>
    public static class IntervPrest
    {
      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CuveId {
        get {
          return new SqlParameter("@CuveId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter PrestataireId {
        get {
          return new SqlParameter("@PrestataireId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for a grape-harvest lot. This is the only class that sets sizes on its date
    /// parameters and an explicit precision and scale on its quantity.
    /// </summary>
    public static class LotVendange
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter QualiteVendangeId {
        get {
          return new SqlParameter("@QualiteVendangeId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter FamPdtId {
        get {
          return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter EncepagementId {
        get {
          return new SqlParameter("@EncepagementId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CepageId {
        get {
          return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter EtatVigneId {
        get {
          return new SqlParameter("@EtatVigneId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MaterielId {
        get {
          return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeVendangeId {
        get {
          return new SqlParameter("@TypeVendangeId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter UniteId {
        get {
          return new SqlParameter("@UniteId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ContenuId {
        get {
          return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Float maps to a 64-bit floating value, so assign a double.
      /// </summary>
      public static SqlParameter Coeff {
        get {
          return new SqlParameter("@Coeff", SqlDbType.Float);
        }
      }

      /// <summary>
      /// The third argument is the Size property, not the fractional-second scale of the DateTime2
      /// column.
      /// </summary>
      public static SqlParameter Dt {
        get {
          return new SqlParameter("@Dt", SqlDbType.DateTime2, 7);
        }
      }

      /// <summary>
      /// Built the same way as Dt, with 7 passed as Size.
      /// </summary>
      public static SqlParameter DtHeureSaisie {
        get {
          return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2, 7);
        }
      }

      /// <summary>
      /// Size 40 caps the characters sent: a longer string is cut to its first 40 characters rather
      /// than rejected.
      /// </summary>
      public static SqlParameter Lot {
        get {
          return new SqlParameter("@Lot", SqlDbType.NVarChar, 40);
        }
      }

      /// <summary>
      /// Declared as decimal(15,4): at most 11 digits before the point and 4 after. For example,
      /// 12345.678912 is sent as 12345.6789.
      /// </summary>
      public static SqlParameter Quantite {
        get {
          return new SqlParameter("@Quantite", SqlDbType.Decimal) { Precision = 15, Scale = 4 };
        }
      }

      /// <summary>
      /// Size 60: a longer weather text is cut to 60 characters when sent.
      /// </summary>
      public static SqlParameter Meteo {
        get {
          return new SqlParameter("@Meteo", SqlDbType.NVarChar, 60);
        }
      }

      /// <summary>
      /// DateTime, so the same narrower range applies as for the other Heure parameters.
      /// </summary>
      public static SqlParameter Heure {
        get {
          return new SqlParameter("@Heure", SqlDbType.DateTime);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.Text);
        }
      }

      /// <summary>
      /// Int number for the lot, with the same type as Intervention.Nr.
      /// </summary>
      public static SqlParameter Nr {
        get {
          return new SqlParameter("@Nr", SqlDbType.Int);
        }
      }
    }

    /// <summary>
    /// Pairs an intervention template with a collaborator.
    /// </summary>
    public static class ModeleIntervColla
    {
      public static SqlParameter ModeleInterventionId {
        get {
          return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CollaborateurId {
        get {
          return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Pairs an intervention template with a colour.
    /// </summary>
    public static class ModeleIntervCouleur
    {
      public static SqlParameter ModeleInterventionId {
        get {
          return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Unlike most ...Id parameters, this is a string key of up to 10 characters, not a Guid.
      /// </summary>
      public static SqlParameter CouleurId {
        get {
          return new SqlParameter("@CouleurId", SqlDbType.NVarChar, 10);
        }
      }
    }

    /// <summary>
    /// Parameters for an intervention template: its identifier, a movement-type code, a code, a
    /// label, notes and a retirement date.
    /// </summary>
    public static class ModeleIntervention
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// String code of up to 10 characters. Longer values are cut when sent.
      /// </summary>
      public static SqlParameter TypeMvtId {
        get {
          return new SqlParameter("@TypeMvtId", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Size 14: a code longer than 14 characters is cut to 14 on send.
      /// </summary>
      public static SqlParameter Code {
        get {
          return new SqlParameter("@Code", SqlDbType.NVarChar, 14);
        }
      }

      /// <summary>
      /// Label of up to 180 characters.
      /// </summary>
      public static SqlParameter Libelle {
        get {
          return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000);
        }
      }

      /// <summary>
      /// SqlDbType.Date sends only the calendar date; any time of day on the assigned DateTime is
      /// dropped.
      /// </summary>
      public static SqlParameter DtReforme {
        get {
          return new SqlParameter("@DtReforme", SqlDbType.Date);
        }
      }
    }

    /// <summary>
    /// Pairs a service provider with an intervention template.
    /// </summary>
    public static class ModeleIntervPrest
    {
      public static SqlParameter PrestataireId {
        get {
          return new SqlParameter("@PrestataireId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ModeleInterventionId {
        get {
          return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for an operation template. Its type, equipment, moment, oenological product,
    /// justification and notes share names and SQL types with Operation, plus a template link and a
    /// dose.
    /// </summary>
    public static class ModeleOperation
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeOperationId {
        get {
          return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MaterielId {
        get {
          return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ModeleInterventionId {
        get {
          return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Moment code sent as NVarChar of size 5, the same as Operation.MomentOperationId.
      /// </summary>
      public static SqlParameter MomentOperationId {
        get {
          return new SqlParameter("@MomentOperationId", SqlDbType.NVarChar, 5);
        }
      }

      public static SqlParameter PdtOenoId {
        get {
          return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Float dose, so assign a double.
      /// </summary>
      public static SqlParameter Dose {
        get {
          return new SqlParameter("@Dose", SqlDbType.Float);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000);
        }
      }

      public static SqlParameter JustificationOperationId {
        get {
          return new SqlParameter("@JustificationOperationId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    public static class Mvt
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for one movement detail line. It links to a container group, a movement and a
    /// lot, and carries quantity, percentage, bottle count, price and two short string codes.
    /// </summary>
    public static class MvtDetail
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter GroupeContenantsId {
        get {
          return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// String code of up to 5 characters, not a Guid.
      /// </summary>
      public static SqlParameter TypeMvtDetailId {
        get {
          return new SqlParameter("@TypeMvtDetailId", SqlDbType.NVarChar, 5);
        }
      }

      /// <summary>
      /// Decimal with precision and scale inferred from the value, unlike LotVendange.Quantite,
      /// which fixes them at 15 and 4.
      /// </summary>
      public static SqlParameter Quantite {
        get {
          return new SqlParameter("@Quantite", SqlDbType.Decimal);
        }
      }

      /// <summary>
      /// Float: assign a double.
      /// </summary>
      public static SqlParameter Pourcentage {
        get {
          return new SqlParameter("@Pourcentage", SqlDbType.Float);
        }
      }

      /// <summary>
      /// Int count, so values must fit in 32 bits.
      /// </summary>
      public static SqlParameter NbBouteilles {
        get {
          return new SqlParameter("@NbBouteilles", SqlDbType.Int);
        }
      }

      public static SqlParameter LotId {
        get {
          return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Price as Float (double), not Decimal.
      /// </summary>
      public static SqlParameter Prix {
        get {
          return new SqlParameter("@Prix", SqlDbType.Float);
        }
      }

      /// <summary>
      /// String code of up to 5 characters.
      /// </summary>
      public static SqlParameter DestinationApportId {
        get {
          return new SqlParameter("@DestinationApportId", SqlDbType.NVarChar, 5);
        }
      }
    }

    /// <summary>
    /// Links a contents row to a movement detail, with a moment code of up to 5 characters.
    /// </summary>
    public static class MvtDetailContenu
    {
      public static SqlParameter ContenuId {
        get {
          return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MvtDetailId {
        get {
          return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MomentMvtDetailContenuId {
        get {
          return new SqlParameter("@MomentMvtDetailContenuId", SqlDbType.NVarChar, 5);
        }
      }
    }

    /// <summary>
    /// Parameters for the fill-specific part of a movement detail: juice type, fill type and
    /// supplier, each a Guid.
    /// </summary>
    public static class MvtDetailRemplissage
    {
      public static SqlParameter MvtDetailId {
        get {
          return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeJusId {
        get {
          return new SqlParameter("@TypeJusId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeRemplissageId {
        get {
          return new SqlParameter("@TypeRemplissageId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter FournisseurId {
        get {
          return new SqlParameter("@FournisseurId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for one operation detail line: container group, parent operation, dose, quantity
    /// and notes.
    /// </summary>
    public static class OpeDetail
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter GroupeContenantsId {
        get {
          return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter OperationId {
        get {
          return new SqlParameter("@OperationId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter Dose {
        get {
          return new SqlParameter("@Dose", SqlDbType.Float);
        }
      }

      public static SqlParameter Quantite {
        get {
          return new SqlParameter("@Quantite", SqlDbType.Float);
        }
      }

      /// <summary>
      /// NVarChar of size 2000: longer notes are cut to 2000 characters when sent.
      /// </summary>
      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000);
        }
      }
    }

    /// <summary>
    /// Pairs an operation detail with a collaborator.
    /// </summary>
    public static class OpeDetailColla
    {
      public static SqlParameter OpeDetailId {
        get {
          return new SqlParameter("@OpeDetailId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CollaborateurId {
        get {
          return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Pairs an operation detail with a contents row.
    /// </summary>
    public static class OpeDetailContenu
    {
      public static SqlParameter OpeDetailId {
        get {
          return new SqlParameter("@OpeDetailId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ContenuId {
        get {
          return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    public static class Operation
    {
      public static SqlParameter Id {
        get {
          return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter TypeOperationId {
        get {
          return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter MaterielId {
        get {
          return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter JustificationOperationId {
        get {
          return new SqlParameter("@JustificationOperationId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter LotId {
        get {
          return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter InterventionId {
        get {
          return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Moment code of up to 5 characters, the same shape as in ModeleOperation.
      /// </summary>
      public static SqlParameter MomentOperationId {
        get {
          return new SqlParameter("@MomentOperationId", SqlDbType.NVarChar, 5);
        }
      }

      public static SqlParameter DepotDestockageId {
        get {
          return new SqlParameter("@DepotDestockageId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter PdtOenoId {
        get {
          return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter Observations {
        get {
          return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000);
        }
      }

      /// <summary>
      /// DateTime2 with 7 passed as Size, built the same way as LotVendange.Dt.
      /// </summary>
      public static SqlParameter Dt {
        get {
          return new SqlParameter("@Dt", SqlDbType.DateTime2, 7);
        }
      }

      /// <summary>
      /// DateTime hour, with the narrower range of SQL DateTime.
      /// </summary>
      public static SqlParameter Heure {
        get {
          return new SqlParameter("@Heure", SqlDbType.DateTime);
        }
      }

      /// <summary>
      /// Loss quantity as Float (double).
      /// </summary>
      public static SqlParameter QuantitePerte {
        get {
          return new SqlParameter("@QuantitePerte", SqlDbType.Float);
        }
      }
    }

    public static class OperationColla
    {
      public static SqlParameter OperationId {
        get {
          return new SqlParameter("@OperationId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter CollaborateurId {
        get {
          return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    public static class ParamCompteurInterv
    {
      public static SqlParameter Compteur {
        get {
          return new SqlParameter("@Compteur", SqlDbType.Int);
        }
      }
    }

    /// <summary>
    /// Parameters for a loss movement: the movement, a loss-type code and a report number.
    /// </summary>
    public static class Perte
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// String code of up to 10 characters, not a Guid.
      /// </summary>
      public static SqlParameter TypePerteId {
        get {
          return new SqlParameter("@TypePerteId", SqlDbType.NVarChar, 10);
        }
      }

      /// <summary>
      /// Size 60: longer report numbers are cut to 60 characters.
      /// </summary>
      public static SqlParameter NrProcesVerbal {
        get {
          return new SqlParameter("@NrProcesVerbal", SqlDbType.NVarChar, 60);
        }
      }
    }

    public static class Remplissage
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Parameters for an outgoing movement: movement, client and destination identifiers, plus
    /// three short reference strings.
    /// </summary>
    public static class Sortie
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter ClientId {
        get {
          return new SqlParameter("@ClientId", SqlDbType.UniqueIdentifier);
        }
      }

      public static SqlParameter DestinationSortieId {
        get {
          return new SqlParameter("@DestinationSortieId", SqlDbType.UniqueIdentifier);
        }
      }

      /// <summary>
      /// Invoice reference of up to 30 characters, cut if longer.
      /// </summary>
      public static SqlParameter Facture {
        get {
          return new SqlParameter("@Facture", SqlDbType.NVarChar, 30);
        }
      }

      public static SqlParameter Contrat {
        get {
          return new SqlParameter("@Contrat", SqlDbType.NVarChar, 30);
        }
      }

      /// <summary>
      /// Size 42: a longer value is cut to 42 characters when sent.
      /// </summary>
      public static SqlParameter DaaDsa {
        get {
          return new SqlParameter("@DaaDsa", SqlDbType.NVarChar, 42);
        }
      }
    }

    /// <summary>
    /// Only the movement identifier is needed for this movement kind.
    /// </summary>
    public static class Transfert
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }
    }

    /// <summary>
    /// Only the movement identifier, the same as Transfert and Remplissage.
    /// </summary>
    public static class InventaireDepart
    {
      public static SqlParameter MvtId {
        get {
          return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
        }
      }
    }

        /// <summary>
        /// Three Guid parameters linking a bottling record, a disgorging record and a movement.
        /// </summary>
        public static class MiseBt
        {
            public static SqlParameter MiseBtId {
                get {
                    return new SqlParameter("@MiseBtId", SqlDbType.UniqueIdentifier);
                }
            }

            public static SqlParameter DegorgementId {
                get {
                    return new SqlParameter("@DegorgementId", SqlDbType.UniqueIdentifier);
                }
            }

            public static SqlParameter MvtId {
                get {
                    return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier);
                }
            }
        }
  }
}
