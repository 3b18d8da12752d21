/*
 * Builds the typed SqlParameter objects that the interventions data-access code binds to its SQL
 * statements, grouped into nested static classes that each gather the parameters of one statement
 * family. Every property getter constructs a brand-new SqlParameter with a fixed name, a SqlDbType
 * and, for some, a size or precision. Nothing is cached and no state is shared between calls. A
 * caller reads a property once, assigns Value on the returned object, and adds it to a
 * SqlCommand's Parameters before executing. The name string is what binds the object to the
 * matching @placeholder in the command text, so it must match the SQL exactly.
 */
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    public static class ParametresSQLInterventions
    {
        /// <summary>
        /// Parameters for an incoming-harvest movement row: its movement key, the supplier and
        /// variety keys, a free-text commune, a decimal net weight and a quality key.
        /// </summary>
        public static class Apport
        {
            /// <summary>
            /// Each read returns a new object, so writing Apport.MvtId.Value = id sets the value on
            /// an object that is discarded at once. Keep the result in a local, set its Value, then
            /// add that same local to the command. A fresh instance per read also means one object
            /// is never shared by two commands' parameter collections.
            /// </summary>
            public static SqlParameter MvtId
            {
                // UniqueIdentifier binds to a System.Guid. A null Value makes SqlClient treat the
                // parameter as not supplied, so a SQL NULL has to be sent by assigning
                // DBNull.Value.
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ApporteurId
            {
                get { return new SqlParameter("@ApporteurId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter Commune
            {
                // Text sends the string as the legacy non-Unicode large-text type with no declared
                // length. Unlike the NVarChar parameters further down, no Size is set here to
                // limit how many characters go over.
                get { return new SqlParameter("@Commune", SqlDbType.Text); }
            }
            public static SqlParameter CepageId
            {
                get { return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter Numero
            {
                get { return new SqlParameter("@Numero", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter NrInterprefession
            {
                get { return new SqlParameter("@NrInterprofession", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter Immatriculation
            {
                get { return new SqlParameter("@Immatriculation", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter PoidsNet
            {
                // This is typed Decimal so that a numeric weight converts to it. Precision and
                // Scale are inferred from the assigned value.
                get { return new SqlParameter("@PoidsNet", SqlDbType.Decimal); }
            }
            public static SqlParameter QualiteAlcId
            {
                get { return new SqlParameter("@QualiteAlcId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for a blending movement: movement, vintage, measurement-profile, estate and
        /// product keys, plus a completion flag.
        /// </summary>
        public static class Assemblage
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter MillesimeId
            {
                get { return new SqlParameter("@MillesimeId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ProfilMesuresId
            {
                get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter DomaineId
            {
                get { return new SqlParameter("@DomaineId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ProduitId
            {
                get { return new SqlParameter("@ProduitId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Bit binds to a .NET bool; true is sent as 1 and false as 0.
            /// </summary>
            public static SqlParameter EstRealise
            {
                get { return new SqlParameter("@EstRealise", SqlDbType.Bit); }
            }
        }

        /// <summary>
        /// Parameters for a discrepancy record that ties a content, a movement detail, an
        /// intervention and a collaborator to a date, a time, a quantity, an integer and free-text
        /// notes.
        /// </summary>
        public static class Ecart
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter TypeEcartId
            {
                get { return new SqlParameter("@TypeEcartId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ContenuId
            {
                get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter MvtDetailId
            {
                get { return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// DateTime2 keeps a .NET DateTime at its full 100-nanosecond resolution and accepts
            /// any year from 0001 upward.
            /// </summary>
            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2); }
            }
            /// <summary>
            /// Unlike Dt, the older DateTime type covers only 1753 onward and rounds to about 1/300
            /// of a second. So DateTime.MinValue can be sent through Dt but not through Heure, and
            /// 10:00:00.0015 comes back as 10:00:00.000 or 10:00:00.003.
            /// </summary>
            public static SqlParameter Heure
            {
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }
            /// <summary>
            /// No precision or scale is pinned here, unlike LotVendange.Quantite, which fixes 15
            /// and 4. For example, 12.5m goes over with one decimal place.
            /// </summary>
            public static SqlParameter Quantite
            {
                get { return new SqlParameter("@Quantite", SqlDbType.Decimal); }
            }
            public static SqlParameter Creux
            {
                // Int is a signed 32-bit integer, so a value above 2,147,483,647 cannot be sent
                // through it.
                get { return new SqlParameter("@Creux", SqlDbType.Int); }
            }
            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }
        }

        /// <summary>
        /// Links a stock-entry movement to one stock-detail row by two Guid keys.
        /// </summary>
        public static class EntreeStock
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter MvtStockDetailId
            {
                get { return new SqlParameter("@MvtStockDetailId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Two Guid keys that together identify one intervention–collaborator link. IntervDepot,
        /// IntervPrest and the other link groups below use the same shape.
        /// </summary>
        public static class IntervColla
        {
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
            }
        }

        public static class IntervDepot
        {
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter DepotId
            {
                get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for the intervention header: its key, movement and template keys, a
        /// movement-type code, company key, number, description, dates, time, notes and an
        /// accounting-movement key.
        /// </summary>
        public static class Intervention
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter MvtStockId
            {
                get { return new SqlParameter("@MvtStockId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter TypeMvtId
            {
                // Here TypeMvtId is Text, while ModeleIntervention.TypeMvtId is NVarChar with Size
                // 10. The same named value is therefore sent as a different SQL type depending on
                // which group supplies the parameter.
                get { return new SqlParameter("@TypeMvtId", SqlDbType.Text); }
            }
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter Nr
            {
                // Int, so Nr carries a whole number up to 2,147,483,647;
                // ParamCompteurInterv.Compteur below uses the same type.
                get { return new SqlParameter("@Nr", SqlDbType.Int); }
            }
            public static SqlParameter Description
            {
                get { return new SqlParameter("@Description", SqlDbType.Text); }
            }
            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2); }
            }
            /// <summary>
            /// This DateTime2 parameter is built without a size argument, whereas LotVendange and
            /// Operation pass 7 to the constructor for their DateTime2 dates.
            /// </summary>
            public static SqlParameter DtHeureSaisie
            {
                get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2); }
            }
            public static SqlParameter Heure
            {
                // DateTime again, with the 1753 lower bound and 1/300-second rounding described
                // for Ecart.Heure.
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }
            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }
            public static SqlParameter MvtComptaMatId
            {
                get { return new SqlParameter("@MvtComptaMatId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Three Guid keys: the intervention, a tank and a service provider.
        /// </summary>
        public static class IntervPrest
        {
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter CuveId
            {
                get { return new SqlParameter("@CuveId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter PrestataireId
            {
                get { return new SqlParameter("@PrestataireId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for a harvest lot. This group pins more lengths, precisions and sizes than
        /// most others, so values that exceed them are constrained before they reach the database.
        /// </summary>
        public static class LotVendange
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter QualiteVendangeId
            {
                get { return new SqlParameter("@QualiteVendangeId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter FamPdtId
            {
                get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter EncepagementId
            {
                get { return new SqlParameter("@EncepagementId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter CepageId
            {
                // CepageId is UniqueIdentifier here, as in Apport, so the variety Guid key converts.
                get { return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter EtatVigneId
            {
                get { return new SqlParameter("@EtatVigneId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeVendangeId
            {
                get { return new SqlParameter("@TypeVendangeId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter UniteId
            {
                get { return new SqlParameter("@UniteId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter ContenuId
            {
                get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Float binds to a .NET double, the 8-byte SQL float, so a coefficient is carried as a
            /// binary floating-point value rather than an exact decimal.
            /// </summary>
            public static SqlParameter Coeff
            {
                get { return new SqlParameter("@Coeff", SqlDbType.Float); }
            }

            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
            }

            public static SqlParameter DtHeureSaisie
            {
                get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2, 7); }
            }

            public static SqlParameter Lot
            {
                // For NVarChar, Size counts characters. SqlClient sends at most that many, so a
                // 45-character lot string arrives as its first 40 characters.
                get { return new SqlParameter("@Lot", SqlDbType.NVarChar, 40); }
            }

            public static SqlParameter Quantite
            {
                // Precision 15 with Scale 4 leaves 11 digits before the decimal point and 4 after.
                // 12345678901.2345 is the widest value that fits, and a value needing a twelfth
                // integer digit cannot be sent.
                get { return new SqlParameter("@Quantite", SqlDbType.Decimal) { Precision = 15, Scale = 4 }; }
            }

            public static SqlParameter Meteo
            {
                // Capped at 60 characters by Size, with the same truncation rule as Lot.
                get { return new SqlParameter("@Meteo", SqlDbType.NVarChar, 60); }
            }

            public static SqlParameter Heure
            {
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }

            public static SqlParameter Observations
            {
                // Text here, with no length limit, whereas the template and operation groups send
                // their Observations as NVarChar with Size 2000.
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }

            public static SqlParameter Nr
            {
                // The lot number is a 32-bit Int, like Intervention.Nr.
                get { return new SqlParameter("@Nr", SqlDbType.Int); }
            }
        }

        /// <summary>
        /// Links an intervention template to a collaborator by two Guid keys.
        /// </summary>
        public static class ModeleIntervColla
        {
            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Links an intervention template to a colour.
        /// </summary>
        public static class ModeleIntervCouleur
        {
            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter CouleurId
            {
                // The colour key is text, not a Guid, and at most 10 characters are sent.
                get { return new SqlParameter("@CouleurId", SqlDbType.NVarChar, 10); }
            }
        }

        /// <summary>
        /// Parameters for an intervention template: its key, movement-type code, short code, label,
        /// notes and a withdrawal date. All of its text values are length-capped NVarChar.
        /// </summary>
        public static class ModeleIntervention
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeMvtId
            {
                get { return new SqlParameter("@TypeMvtId", SqlDbType.NVarChar, 10); }
            }

            public static SqlParameter Code
            {
                // At most 14 characters of the code are sent; Libelle and Observations below are
                // capped at 180 and 2000.
                get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); }
            }

            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }

            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
            }

            public static SqlParameter DtReforme
            {
                // Date carries only the calendar day. The time part of an assigned DateTime is
                // dropped, so 14:30 on a given day is stored as that day alone.
                get { return new SqlParameter("@DtReforme", SqlDbType.Date); }
            }
        }

        /// <summary>
        /// Links a service provider to an intervention template by two Guid keys.
        /// </summary>
        public static class ModeleIntervPrest
        {
            public static SqlParameter PrestataireId
            {
                get { return new SqlParameter("@PrestataireId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for an operation template attached to an intervention template. Its keys
        /// mirror Operation's: operation type, equipment, timing code, oenological product and
        /// justification.
        /// </summary>
        public static class ModeleOperation
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeOperationId
            {
                get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MomentOperationId
            {
                // The timing key is a code of at most 5 characters, the same width
                // Operation.MomentOperationId uses.
                get { return new SqlParameter("@MomentOperationId", SqlDbType.NVarChar, 5); }
            }

            public static SqlParameter PdtOenoId
            {
                get { return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter Dose
            {
                // The dose is a double (SQL float), as in OpeDetail.Dose.
                get { return new SqlParameter("@Dose", SqlDbType.Float); }
            }

            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
            }

            public static SqlParameter JustificationOperationId
            {
                get { return new SqlParameter("@JustificationOperationId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for a movement row: its own key and the intervention it belongs to.
        /// </summary>
        public static class Mvt
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for one line of a movement. It mixes Guid keys, short text codes, a decimal
        /// quantity, float percentage and price, and an Int bottle count.
        /// </summary>
        public static class MvtDetail
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter GroupeContenantsId
            {
                get { return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeMvtDetailId
            {
                // A type code of at most 5 characters rather than a Guid; DestinationApportId
                // below uses the same width.
                get { return new SqlParameter("@TypeMvtDetailId", SqlDbType.NVarChar, 5); }
            }

            public static SqlParameter Quantite
            {
                // Decimal here, while OpeDetail.Quantite is Float. Binding a double to this
                // parameter converts it to a decimal, and binding a decimal to the other converts
                // it to a double.
                get { return new SqlParameter("@Quantite", SqlDbType.Decimal); }
            }

            public static SqlParameter Pourcentage
            {
                get { return new SqlParameter("@Pourcentage", SqlDbType.Float); }
            }

            public static SqlParameter NbBouteilles
            {
                // The bottle count is an Int, so a whole number up to 2,147,483,647.
                get { return new SqlParameter("@NbBouteilles", SqlDbType.Int); }
            }

            public static SqlParameter LotId
            {
                get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter Prix
            {
                // The price is sent as a double (SQL float), not as a decimal.
                get { return new SqlParameter("@Prix", SqlDbType.Float); }
            }

            public static SqlParameter DestinationApportId
            {
                get { return new SqlParameter("@DestinationApportId", SqlDbType.NVarChar, 5); }
            }
        }

        /// <summary>
        /// Links a content to a movement line, with a short timing code of at most 5 characters.
        /// </summary>
        public static class MvtDetailContenu
        {
            public static SqlParameter ContenuId
            {
                get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MvtDetailId
            {
                get { return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MomentMvtDetailContenuId
            {
                get { return new SqlParameter("@MomentMvtDetailContenuId", SqlDbType.NVarChar, 5); }
            }
        }

        /// <summary>
        /// Parameters for the filling attributes of a movement line: juice type, filling type and
        /// supplier, all Guid keys.
        /// </summary>
        public static class MvtDetailRemplissage
        {
            public static SqlParameter MvtDetailId
            {
                get { return new SqlParameter("@MvtDetailId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeJusId
            {
                get { return new SqlParameter("@TypeJusId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeRemplissageId
            {
                get { return new SqlParameter("@TypeRemplissageId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter FournisseurId
            {
                get { return new SqlParameter("@FournisseurId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for one line of an operation: its key, the container group and parent
        /// operation keys, a dose, a quantity and notes of at most 2000 characters.
        /// </summary>
        public static class OpeDetail
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter GroupeContenantsId
            {
                get { return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter OperationId
            {
                get { return new SqlParameter("@OperationId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter Dose
            {
                get { return new SqlParameter("@Dose", SqlDbType.Float); }
            }

            public static SqlParameter Quantite
            {
                get { return new SqlParameter("@Quantite", SqlDbType.Float); }
            }

            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
            }
        }

        /// <summary>
        /// Links an operation line to a collaborator by two Guid keys.
        /// </summary>
        public static class OpeDetailColla
        {
            public static SqlParameter OpeDetailId
            {
                get { return new SqlParameter("@OpeDetailId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Links an operation line to a content by two Guid keys.
        /// </summary>
        public static class OpeDetailContenu
        {
            public static SqlParameter OpeDetailId
            {
                get { return new SqlParameter("@OpeDetailId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter ContenuId
            {
                get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for an operation: its key, type, equipment, justification, lot, intervention,
        /// timing code, stock-removal depot and product keys, notes, date, time and a loss
        /// quantity.
        /// </summary>
        public static class Operation
        {
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter TypeOperationId
            {
                get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter JustificationOperationId
            {
                get { return new SqlParameter("@JustificationOperationId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter LotId
            {
                get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter MomentOperationId
            {
                get { return new SqlParameter("@MomentOperationId", SqlDbType.NVarChar, 5); }
            }

            public static SqlParameter DepotDestockageId
            {
                get { return new SqlParameter("@DepotDestockageId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter PdtOenoId
            {
                get { return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
            }

            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
            }

            public static SqlParameter Heure
            {
                // As in Ecart, Dt and Heure use different date types, so the time value is limited
                // to the 1753 lower bound and 1/300-second rounding.
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }

            public static SqlParameter QuantitePerte
            {
                // The loss quantity is a double (SQL float), unlike the Decimal quantities in
                // MvtDetail and Ecart.
                get { return new SqlParameter("@QuantitePerte", SqlDbType.Float); }
            }
        }

        public static class OperationColla
        {
            public static SqlParameter OperationId
            {
                get { return new SqlParameter("@OperationId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@CollaborateurId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// A single Int counter value for interventions.
        /// </summary>
        public static class ParamCompteurInterv
        {
            public static SqlParameter Compteur
            {
                get { return new SqlParameter("@Compteur", SqlDbType.Int); }
            }
        }

        /// <summary>
        /// Parameters for a loss movement: the movement key, a loss-type code and a report number.
        /// </summary>
        public static class Perte
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter TypePerteId
            {
                // The loss type is a text code of at most 10 characters, not a Guid.
                get { return new SqlParameter("@TypePerteId", SqlDbType.NVarChar, 10); }
            }
            public static SqlParameter NrProcesVerbal
            {
                // At most 60 characters of the report number are sent.
                get { return new SqlParameter("@NrProcesVerbal", SqlDbType.NVarChar, 60); }
            }
        }

        public static class Remplissage
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Parameters for an outgoing movement: movement, client and destination keys plus three
        /// reference strings.
        /// </summary>
        public static class Sortie
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter ClientId
            {
                get { return new SqlParameter("@ClientId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter DestinationSortieId
            {
                get { return new SqlParameter("@DestinationSortieId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter Facture
            {
                // Invoice and contract references are each capped at 30 characters, and DaaDsa
                // below at 42; longer strings are cut to those lengths when sent.
                get { return new SqlParameter("@Facture", SqlDbType.NVarChar, 30); }
            }
            public static SqlParameter Contrat
            {
                get { return new SqlParameter("@Contrat", SqlDbType.NVarChar, 30); }
            }
            public static SqlParameter DaaDsa
            {
                get { return new SqlParameter("@DaaDsa", SqlDbType.NVarChar, 42); }
            }
        }

        /// <summary>
        /// Only the movement key is needed for a transfer; InventaireDepart and Remplissage have
        /// the same single-key shape.
        /// </summary>
        public static class Transfert
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
        }
        public static class InventaireDepart
        {
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
        }
        /// <summary>
        /// Three Guid keys: the bottling record, the disgorging record and the movement.
        /// </summary>
        public static class MiseBt
        {
            public static SqlParameter MiseBtId
            {
                get { return new SqlParameter("@MiseBtId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter DegorgementId
            {
                get { return new SqlParameter("@DegorgementId", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter MvtId
            {
                get { return new SqlParameter("@MvtId", SqlDbType.UniqueIdentifier); }
            }
        }
    }
}
