/*
 * Builds ready-typed SqlParameter objects for SQL Server commands, grouped by nested static
 * classes that each gather the placeholders one set of columns uses. Every property getter creates
 * a new parameter on each read, carrying only the placeholder text, the SqlDbType and, in some
 * cases, a size or a decimal precision and scale. No Value is ever set, so the caller must read
 * the property, assign Value and add the result to a SqlCommand's Parameters collection. No state
 * is shared and no call order is needed, because each read returns an independent object.
 */
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    public static class ParametresSQLParametres1270
    {
        public static class Barrique
        {
            /// <summary>
            /// @BARRIQUECONTENANTID
            /// </summary>
            public static SqlParameter BarriqueContenantId { get { return new SqlParameter("@BARRIQUECONTENANTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MODELEBARRIQUEID
            /// </summary>
            public static SqlParameter ModeleBarriqueId { get { return new SqlParameter("@MODELEBARRIQUEID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @NBPASSAGESVINS
            /// </summary>
            public static SqlParameter NbPassagesVins { get { return new SqlParameter("@NBPASSAGESVINS", SqlDbType.Int); } }
            /// <summary>
            /// @LOT
            /// </summary>
            public static SqlParameter Lot { get { return new SqlParameter("@LOT", SqlDbType.NVarChar); } }
            /// <summary>
            /// @DTACHAT
            /// </summary>
            public static SqlParameter DtAchat { get { return new SqlParameter("@DTACHAT", SqlDbType.DateTime2); } }
            /// <summary>
            /// @DTFABRICATION
            /// </summary>
            public static SqlParameter DtFabrication { get { return new SqlParameter("@DTFABRICATION", SqlDbType.DateTime2); } }
        }
        
        public static class PileBarriques
        {
            /// <summary>
            /// @PILEBARRIQUESCONTENANTID
            /// </summary>
            public static SqlParameter PileBarriquesContenantId { get { return new SqlParameter("@PILEBARRIQUESCONTENANTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MODELEBARRIQUEID
            /// </summary>
            public static SqlParameter ModeleBarriqueId { get { return new SqlParameter("@MODELEBARRIQUEID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MODELEPILEBARRIQUESID
            /// </summary>
            public static SqlParameter ModelePileBarriquesId { get { return new SqlParameter("@MODELEPILEBARRIQUESID", SqlDbType.NVarChar); } }
            /// <summary>
            /// @NBBARRIQUESAUSOL
            /// </summary>
            public static SqlParameter NbBarriquesSol { get { return new SqlParameter("@NBBARRIQUESAUSOL", SqlDbType.Int); } }
            /// <summary>
            /// @NBETAGES
            /// </summary>
            public static SqlParameter NbEtages { get { return new SqlParameter("@NBETAGES", SqlDbType.Int); } }
        }
        
        public static class Batiment
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DepotId
            /// </summary>
            public static SqlParameter DepotId { get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); } }
            /// <summary>
            /// @Nom
            /// </summary>
            public static SqlParameter Nom { get { return new SqlParameter("@Nom", SqlDbType.NVarChar, 180); } }
            /// <summary>
            /// @DtPremUti
            /// </summary>
            public static SqlParameter DtPremUti { get { return new SqlParameter("@DtPremUti", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @DtReforme
            /// </summary>
            public static SqlParameter DtReforme { get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @Observations
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); } }
        }
        
        public static class Cepage
        {
            /// <summary>
            /// @ID
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CODE
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@CODE", SqlDbType.NVarChar, 7); } }
            /// <summary>
            /// @LIBELLE
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar, 90); } }
            /// <summary>
            /// @CEPAGEREFID
            /// </summary>
            public static SqlParameter CepageRefId { get { return new SqlParameter("@CEPAGEREFID", SqlDbType.Int); } }
            /// <summary>
            /// @TYPERAISINID
            /// </summary>
            public static SqlParameter TypeRaisinId { get { return new SqlParameter("@TYPERAISINID", SqlDbType.NVarChar, 5); } }
        }
        
        public static class CodeLibelle
        {
            /// <summary>
            /// @ID
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @LIBELLE
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); } }
        }
        
        public static class Contenant
        {
            /// <summary>
            /// @CONTENANTID
            /// </summary>
            public static SqlParameter ContenantId { get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ETATORIGINEID
            /// </summary>
            public static SqlParameter EtatOrigineId { get { return new SqlParameter("@ETATORIGINEID", SqlDbType.NVarChar); } }
            /// <summary>
            /// @BATIMENTID
            /// </summary>
            public static SqlParameter BatimentId { get { return new SqlParameter("@BATIMENTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @SocieteId
            /// </summary>
            public static SqlParameter SocieteId { get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FOURNISSEURID
            /// </summary>
            public static SqlParameter FournisseurId { get { return new SqlParameter("@FOURNISSEURID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DepotId
            /// </summary>
            public static SqlParameter DepotId { get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CODE
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@CODE", SqlDbType.NVarChar); } }
            /// <summary>
            /// @CAPACITE
            /// </summary>
            public static SqlParameter Capacite { get { return new SqlParameter("@CAPACITE", SqlDbType.Decimal); } }
            /// <summary>
            /// @DTPREMUTI
            /// </summary>
            public static SqlParameter DtPremUti { get { return new SqlParameter("@DTPREMUTI", SqlDbType.Date); } }
            /// <summary>
            /// @DTREFORME
            /// </summary>
            public static SqlParameter DtReforme { get { return new SqlParameter("@DTREFORME", SqlDbType.Date); } }
            /// <summary>
            /// @STOCKAGE
            /// </summary>
            public static SqlParameter Stockage { get { return new SqlParameter("@STOCKAGE", SqlDbType.Bit); } }
            /// <summary>
            /// @VINIFICATION
            /// </summary>
            public static SqlParameter Vinification { get { return new SqlParameter("@VINIFICATION", SqlDbType.Bit); } }
            /// <summary>
            /// @CERTIFALIMENTARITE
            /// </summary>
            public static SqlParameter CertifAlimentarite { get { return new SqlParameter("@CERTIFALIMENTARITE", SqlDbType.NVarChar); } }
            /// <summary>
            /// @OBSERVATIONS
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@OBSERVATIONS", SqlDbType.NVarChar); } }
        }
        
        public static class CritMesureProfilMesures
        {
            /// <summary>
            /// @ProfilMesuresId
            /// </summary>
            public static SqlParameter ProfilMesuresId { get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CritereMesureId
            /// </summary>
            public static SqlParameter CritereMesureId { get { return new SqlParameter("@CritereMesureId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Ordre
            /// </summary>
            public static SqlParameter Ordre { get { return new SqlParameter("@Ordre", SqlDbType.Int); } }
        }
        
        public static class CritereMesure
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); } }
            /// <summary>
            /// @TypeCritereMesureId
            /// </summary>
            public static SqlParameter TypeCritereMesureId { get { return new SqlParameter("@TypeCritereMesureId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @DonneeSystemeId
            /// </summary>
            public static SqlParameter DonneeSystemeId { get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); } }
            /// <summary>
            /// @UniteMesureId
            /// </summary>
            public static SqlParameter UniteMesureId { get { return new SqlParameter("@UniteMesureId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @SeuilMin
            /// </summary>
            public static SqlParameter SeuilMin { get { return new SqlParameter("@SeuilMin", SqlDbType.Float); } }
            /// <summary>
            /// @SeuilMax
            /// </summary>
            public static SqlParameter SeuilMax { get { return new SqlParameter("@SeuilMax", SqlDbType.Float); } }
            /// <summary>
            /// @Delta
            /// </summary>
            public static SqlParameter Delta { get { return new SqlParameter("@Delta", SqlDbType.Float); } }
            /// <summary>
            /// @EstCalculable
            /// </summary>
            public static SqlParameter EstCalculable { get { return new SqlParameter("@EstCalculable", SqlDbType.Bit); } }
            /// <summary>
            /// @ValeurMin
            /// </summary>
            public static SqlParameter ValeurMin { get { return new SqlParameter("@ValeurMin", SqlDbType.Float); } }
            /// <summary>
            /// @ValeurMax
            /// </summary>
            public static SqlParameter ValeurMax { get { return new SqlParameter("@ValeurMax", SqlDbType.Float); } }
            /// <summary>
            /// @NbDecimales
            /// </summary>
            public static SqlParameter NbDecimales { get { return new SqlParameter("@NbDecimales", SqlDbType.TinyInt); } }
        }
        
        public static class CourbeAnalytique
        {
            /// <summary>
            /// @ProfilCourbesId
            /// </summary>
            public static SqlParameter ProfilCourbesId { get { return new SqlParameter("@ProfilCourbesId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CritereMesureId
            /// </summary>
            public static SqlParameter CritereMesureId { get { return new SqlParameter("@CritereMesureId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Ordre
            /// </summary>
            public static SqlParameter Ordre { get { return new SqlParameter("@Ordre", SqlDbType.Int); } }
            /// <summary>
            /// @Couleur
            /// </summary>
            public static SqlParameter Couleur { get { return new SqlParameter("@Couleur", SqlDbType.Int); } }
            /// <summary>
            /// @ValeurMin
            /// </summary>
            public static SqlParameter ValeurMin { get { return new SqlParameter("@ValeurMin", SqlDbType.Float); } }
            /// <summary>
            /// @ValeurMax
            /// </summary>
            public static SqlParameter ValeurMax { get { return new SqlParameter("@ValeurMax", SqlDbType.Float); } }
        }
        
        public static class Cuve
        {
            /// <summary>
            /// @CUVECONTENANTID
            /// </summary>
            public static SqlParameter CuveContenantId { get { return new SqlParameter("@CUVECONTENANTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TYPECUVEID
            /// </summary>
            public static SqlParameter TypeCuveId { get { return new SqlParameter("@TYPECUVEID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TYPEFROIDID
            /// </summary>
            public static SqlParameter TypeFroidId { get { return new SqlParameter("@TYPEFROIDID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MODELECUVEID
            /// </summary>
            public static SqlParameter ModeleCuveId { get { return new SqlParameter("@MODELECUVEID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @HAUTEUR
            /// </summary>
            public static SqlParameter Hauteur { get { return new SqlParameter("@HAUTEUR", SqlDbType.Int); } }
        }
        
        public static class Encepagement
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ParcelleId
            /// </summary>
            public static SqlParameter ParcelleId { get { return new SqlParameter("@ParcelleId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FamPdtId
            /// </summary>
            public static SqlParameter FamPdtId { get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CepageId
            /// </summary>
            public static SqlParameter CepageId { get { return new SqlParameter("@CepageId", SqlDbType.Int); } }
            /// <summary>
            /// @Surface
            /// </summary>
            public static SqlParameter Surface { get { return new SqlParameter("@Surface", SqlDbType.Float); } }
            /// <summary>
            /// @DtPlantation
            /// </summary>
            public static SqlParameter DtPlantation { get { return new SqlParameter("@DtPlantation", SqlDbType.DateTime2); } }
            /// <summary>
            /// @DtReforme
            /// </summary>
            public static SqlParameter DtReforme { get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2); } }
        }
        
        /// <summary>
        /// A single Guid placeholder, so a command built from this group binds just one key value.
        /// </summary>
        public static class Entreprise
        {
            /// <summary>
            /// @ENTREPRISESOCIETEID
            /// </summary>
            public static SqlParameter EntrepriseSocieteId { get { return new SqlParameter("@ENTREPRISESOCIETEID", SqlDbType.UniqueIdentifier); } }
        }
        
        public static class Entretien
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @LotId
            /// </summary>
            public static SqlParameter LotId { get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MaterielId
            /// </summary>
            public static SqlParameter MaterielId { get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @InterventionId
            /// </summary>
            public static SqlParameter InterventionId { get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeEntretienId
            /// </summary>
            public static SqlParameter TypeEntretienId { get { return new SqlParameter("@TypeEntretienId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @PdtEntretienId
            /// </summary>
            public static SqlParameter PdtEntretienId { get { return new SqlParameter("@PdtEntretienId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Dt
            /// </summary>
            public static SqlParameter Dt { get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @Heure
            /// </summary>
            public static SqlParameter Heure { get { return new SqlParameter("@Heure", SqlDbType.DateTime); } }
        }
        
        public static class EntretienMateriel
        {
            /// <summary>
            /// @EntretienId
            /// </summary>
            public static SqlParameter EntretienId { get { return new SqlParameter("@EntretienId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MaterielId
            /// </summary>
            public static SqlParameter MaterielId { get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); } }
        }
        
        public static class GroupeContenants
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeContenantId
            /// </summary>
            public static SqlParameter TypeContenantId { get { return new SqlParameter("@TypeContenantId", SqlDbType.NVarChar); } }
            /// <summary>
            /// @SocieteId
            /// </summary>
            public static SqlParameter SocieteId { get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DepotId
            /// </summary>
            public static SqlParameter DepotId { get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.NVarChar); } }
            /// <summary>
            /// @Observations
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@Observations", SqlDbType.Text); } }
        }
        
        public static class GroupeContenantsMvt
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ContenantId
            /// </summary>
            public static SqlParameter ContenantId { get { return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeMvtESId
            /// </summary>
            public static SqlParameter TypeMvtESId { get { return new SqlParameter("@TypeMvtESId", SqlDbType.NVarChar); } }
            /// <summary>
            /// @GroupeContenantsId
            /// </summary>
            public static SqlParameter GroupeContenantsId { get { return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Dt
            /// </summary>
            public static SqlParameter Dt { get { return new SqlParameter("@Dt", SqlDbType.DateTime2); } }
            /// <summary>
            /// @DtHeureSaisie
            /// </summary>
            public static SqlParameter DtHeureSaisie { get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2); } }
        }
        
        public static class Lieu
        {
            /// <summary>
            /// @LIEUDEPOTID
            /// </summary>
            public static SqlParameter LieuDepotId { get { return new SqlParameter("@LIEUDEPOTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ADRPOSTALEID
            /// </summary>
            public static SqlParameter AdrPostaleId { get { return new SqlParameter("@ADRPOSTALEID", SqlDbType.UniqueIdentifier); } }
        }
        
        public static class LotVendange
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @QualiteVendangeId
            /// </summary>
            public static SqlParameter QualiteVendangeId { get { return new SqlParameter("@QualiteVendangeId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FamPdtId
            /// </summary>
            public static SqlParameter FamPdtId { get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CepageId
            /// </summary>
            public static SqlParameter CepageId { get { return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @EtatVigneId
            /// </summary>
            public static SqlParameter EtatVigneId { get { return new SqlParameter("@EtatVigneId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MaterielId
            /// </summary>
            public static SqlParameter MaterielId { get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeVendangeId
            /// </summary>
            public static SqlParameter TypeVendangeId { get { return new SqlParameter("@TypeVendangeId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @UniteId
            /// </summary>
            public static SqlParameter UniteId { get { return new SqlParameter("@UniteId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ContenuId
            /// </summary>
            public static SqlParameter ContenuId { get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ParcelleId
            /// </summary>
            public static SqlParameter ParcelleId { get { return new SqlParameter("@ParcelleId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ProfilMesuresId
            /// </summary>
            public static SqlParameter ProfilMesuresId { get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @RemplissageId
            /// </summary>
            public static SqlParameter RemplissageId { get { return new SqlParameter("@RemplissageId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Dt
            /// </summary>
            public static SqlParameter Dt { get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @Lot
            /// </summary>
            public static SqlParameter Lot { get { return new SqlParameter("@Lot", SqlDbType.NVarChar, 40); } }
            /// <summary>
            /// @Quantite
            /// </summary>
            public static SqlParameter Quantite { get { return new SqlParameter("@Quantite", SqlDbType.Decimal) { Precision = 15, Scale = 4 }; } }
            /// <summary>
            /// @Meteo
            /// </summary>
            public static SqlParameter Meteo { get { return new SqlParameter("@Meteo", SqlDbType.NVarChar, 60); } }
        }
        
        public static class Materiel
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeMaterielId
            /// </summary>
            public static SqlParameter TypeMaterielId { get { return new SqlParameter("@TypeMaterielId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @CategorieMaterielId
            /// </summary>
            public static SqlParameter CategorieMaterielId { get { return new SqlParameter("@CategorieMaterielId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FournisseurId
            /// </summary>
            public static SqlParameter FournisseurId { get { return new SqlParameter("@FournisseurId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); } }
            /// <summary>
            /// @Marque
            /// </summary>
            public static SqlParameter Marque { get { return new SqlParameter("@Marque", SqlDbType.NVarChar, 180); } }
            /// <summary>
            /// @DtAchat
            /// </summary>
            public static SqlParameter DtAchat { get { return new SqlParameter("@DtAchat", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @DtReforme
            /// </summary>
            public static SqlParameter DtReforme { get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @Observations
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@Observations", SqlDbType.Text); } }
        }
        
        public static class ModeleBarrique
        {
            /// <summary>
            /// @PRODUITID
            /// </summary>
            public static SqlParameter ProduitId { get { return new SqlParameter("@PRODUITID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FAMPDTID
            /// </summary>
            public static SqlParameter FamPdtId { get { return new SqlParameter("@FAMPDTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @OBSERVATIONS
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@OBSERVATIONS", SqlDbType.Text); } }
            /// <summary>
            /// @FONDBRULE
            /// </summary>
            public static SqlParameter FondBrule { get { return new SqlParameter("@FONDBRULE", SqlDbType.Bit); } }
            /// <summary>
            /// @TYPEBOISID
            /// </summary>
            public static SqlParameter TypeBoisId { get { return new SqlParameter("@TYPEBOISID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ORIGINEBOISID
            /// </summary>
            public static SqlParameter OrigineBoisId { get { return new SqlParameter("@ORIGINEBOISID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TYPEGRAINID
            /// </summary>
            public static SqlParameter TypeGrainId { get { return new SqlParameter("@TYPEGRAINID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TYPECHAUFFEID
            /// </summary>
            public static SqlParameter TypeChauffeId { get { return new SqlParameter("@TYPECHAUFFEID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FOURNISSEURID
            /// </summary>
            public static SqlParameter FournisseurId { get { return new SqlParameter("@FOURNISSEURID", SqlDbType.UniqueIdentifier); } }
        }
        
        public static class ModeleOperation
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeOperationId
            /// </summary>
            public static SqlParameter TypeOperationId { get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MaterielId
            /// </summary>
            public static SqlParameter MaterielId { get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @ModeleInterventionId
            /// </summary>
            public static SqlParameter ModeleInterventionId { get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @PdtOenotId
            /// </summary>
            public static SqlParameter PdtOenotId { get { return new SqlParameter("@PdtOenotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Dose
            /// </summary>
            public static SqlParameter Dose { get { return new SqlParameter("@Dose", SqlDbType.Float); } }
            /// <summary>
            /// @Observations
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@Observations", SqlDbType.Text); } }
        }
        
        public static class Operation
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeOperationId
            /// </summary>
            public static SqlParameter TypeOperationId { get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @MaterielId
            /// </summary>
            public static SqlParameter MaterielId { get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @LotId
            /// </summary>
            public static SqlParameter LotId { get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @InterventionId
            /// </summary>
            public static SqlParameter InterventionId { get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @PdtOenoId
            /// </summary>
            public static SqlParameter PdtOenoId { get { return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Dose
            /// </summary>
            public static SqlParameter Dose { get { return new SqlParameter("@Dose", SqlDbType.Float); } }
            /// <summary>
            /// @Observations
            /// </summary>
            public static SqlParameter Observations { get { return new SqlParameter("@Observations", SqlDbType.Text); } }
            /// <summary>
            /// @Dt
            /// </summary>
            public static SqlParameter Dt { get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); } }
            /// <summary>
            /// @Heure
            /// </summary>
            public static SqlParameter Heure { get { return new SqlParameter("@Heure", SqlDbType.DateTime); } }
            /// <summary>
            /// @Quantite
            /// </summary>
            public static SqlParameter Quantite { get { return new SqlParameter("@Quantite", SqlDbType.Float); } }
        }
        
        public static class Parcelle
        {
            /// <summary>
            /// @ApporteurId
            /// </summary>
            public static SqlParameter ApporteurId { get { return new SqlParameter("@ApporteurId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.NVarChar); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); } }
        }
        
        /// <summary>
        /// A single Int placeholder. No range is enforced here, so any Int, including 0 or 13,
        /// passes through unchecked to the SQL side.
        /// </summary>
        public static class ParamCampagne
        {
            /// <summary>
            /// @MoisDebut
            /// </summary>
            public static SqlParameter MoisDebut { get { return new SqlParameter("@MoisDebut", SqlDbType.Int); } }
        }
        
        public static class ParamGeneral
        {
            /// <summary>
            /// @PourcentageSignificatif
            /// </summary>
            public static SqlParameter PourcentageSignificatif { get { return new SqlParameter("@PourcentageSignificatif", SqlDbType.Float); } }
            /// <summary>
            /// @UtiliserHeureCourante
            /// </summary>
            public static SqlParameter UtiliserHeureCourante { get { return new SqlParameter("@UtiliserHeureCourante", SqlDbType.Bit); } }
        }
        
        /// <summary>
        /// Two Guid keys and two Bit flags. Each flag takes a bool Value. Assign DBNull.Value
        /// instead to send SQL NULL for an unset flag.
        /// </summary>
        public static class ParamIntervention
        {
            /// <summary>
            /// @DepotId
            /// </summary>
            public static SqlParameter DepotId { get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @EditionApportProfilId
            /// </summary>
            public static SqlParameter EditionApportProfilId { get { return new SqlParameter("@EditionApportProfilId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @UtiliserModeles
            /// </summary>
            public static SqlParameter UtiliserModeles { get { return new SqlParameter("@UtiliserModeles", SqlDbType.Bit); } }
            /// <summary>
            /// @UtiliserHeure
            /// </summary>
            public static SqlParameter UtiliserHeure { get { return new SqlParameter("@UtiliserHeure", SqlDbType.Bit); } }
        }
        
        /// <summary>
        /// One Guid key and one Bit flag, with nothing else in the group.
        /// </summary>
        public static class ParamLegendes
        {
            /// <summary>
            /// @LegendeCouranteId
            /// </summary>
            public static SqlParameter LegendeCouranteId { get { return new SqlParameter("@LegendeCouranteId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @VoirNiveauRemplissage
            /// </summary>
            public static SqlParameter VoirNiveauRemplissage { get { return new SqlParameter("@VoirNiveauRemplissage", SqlDbType.Bit); } }
        }
        
        public static class ParamUniteContenu
        {
            /// <summary>
            /// @DonneeSystemeId
            /// </summary>
            public static SqlParameter DonneeSystemeId { get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); } }
        }
        
        public static class ParamUniteRaisins
        {
            /// <summary>
            /// @DonneeSystemeId
            /// </summary>
            public static SqlParameter DonneeSystemeId { get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); } }
        }
        
        public static class Produit
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CuveeId
            /// </summary>
            public static SqlParameter CuveeId { get { return new SqlParameter("@CuveeId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeProduitId
            /// </summary>
            public static SqlParameter TypeProduitId { get { return new SqlParameter("@TypeProduitId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @FamPdtId
            /// </summary>
            public static SqlParameter FamPdtId { get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Code
            /// </summary>
            public static SqlParameter Code { get { return new SqlParameter("@Code", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CouleurProduitId
            /// </summary>
            public static SqlParameter CouleurProduitId { get { return new SqlParameter("@CouleurProduitId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CouleurId
            /// </summary>
            public static SqlParameter CouleurId { get { return new SqlParameter("@CouleurId", SqlDbType.NVarChar); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); } }
        }
        
        public static class ProfilMesures
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeProfilMesuresId
            /// </summary>
            public static SqlParameter TypeProfilMesuresId { get { return new SqlParameter("@TypeProfilMesuresId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); } }
        }
        
        public static class ProfilCourbes
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeProfilMesuresId
            /// </summary>
            public static SqlParameter TypeProfilMesuresId { get { return new SqlParameter("@TypeProfilMesuresId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); } }
        }
        
        /// <summary>
        /// Three Guid keys, one Bit flag and four double-based Floats. Doses, the conversion
        /// coefficient and the alert threshold travel as approximate binary values. Nothing here
        /// checks that they are positive or that the recommended dose stays within the approved
        /// one.
        /// </summary>
        public static class PdtOeno
        {
            /// <summary>
            /// @ProduitId
            /// </summary>
            public static SqlParameter ProduitId { get { return new SqlParameter("@ProduitId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypePdtOenoId
            /// </summary>
            public static SqlParameter TypePdtOenoId { get { return new SqlParameter("@TypePdtOenoId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @UniteUtilPdtOenoId
            /// </summary>
            public static SqlParameter UniteUtilPdtOenoId { get { return new SqlParameter("@UniteUtilPdtOenoId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @GestionStock
            /// </summary>
            public static SqlParameter GestionStock { get { return new SqlParameter("@GestionStock", SqlDbType.Bit); } }
            /// <summary>
            /// @DosePreconisee
            /// </summary>
            public static SqlParameter DosePreconisee { get { return new SqlParameter("@DosePreconisee", SqlDbType.Float); } }
            /// <summary>
            /// @DoseHomologuee
            /// </summary>
            public static SqlParameter DoseHomologuee { get { return new SqlParameter("@DoseHomologuee", SqlDbType.Float); } }
            /// <summary>
            /// @CoeffConversion
            /// </summary>
            public static SqlParameter CoeffConversion { get { return new SqlParameter("@CoeffConversion", SqlDbType.Float); } }
            /// <summary>
            /// @SeuilAlerteStock
            /// </summary>
            public static SqlParameter SeuilAlerteStock { get { return new SqlParameter("@SeuilAlerteStock", SqlDbType.Float); } }
        }
        
        public static class TypeZoneLibre
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DonneeSystemeId
            /// </summary>
            public static SqlParameter DonneeSystemeId { get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); } }
        }
        
        public static class Unite
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DonneeSystemeId
            /// </summary>
            public static SqlParameter DonneeSystemeId { get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar, 10); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); } }
            /// <summary>
            /// @Coeff
            /// </summary>
            public static SqlParameter Coeff { get { return new SqlParameter("@Coeff", SqlDbType.Float); } }
            /// <summary>
            /// @Poids
            /// </summary>
            public static SqlParameter Poids { get { return new SqlParameter("@Poids", SqlDbType.Float); } }
        }
        
        public static class ValeurZoneLibre
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @TypeZoneLibreId
            /// </summary>
            public static SqlParameter TypeZoneLibreId { get { return new SqlParameter("@TypeZoneLibreId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @Libelle
            /// </summary>
            public static SqlParameter Libelle { get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); } }
        }
        
        public static class ParamSynchro
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @DegustationASynchroniser
            /// </summary>
            public static SqlParameter DegustationASynchroniser { get { return new SqlParameter("@DegustationASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @DocumentAchatASynchroniser
            /// </summary>
            public static SqlParameter DocumentAchatASynchroniser { get { return new SqlParameter("@DocumentAchatASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @DocumentVenteASynchroniser
            /// </summary>
            public static SqlParameter DocumentVenteASynchroniser { get { return new SqlParameter("@DocumentVenteASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @InventaireASynchroniser
            /// </summary>
            public static SqlParameter InventaireASynchroniser { get { return new SqlParameter("@InventaireASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @PerteASynchroniser
            /// </summary>
            public static SqlParameter PerteASynchroniser { get { return new SqlParameter("@PerteASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @TransfertDepotASynchroniser
            /// </summary>
            public static SqlParameter TransfertDepotASynchroniser { get { return new SqlParameter("@TransfertDepotASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @TravailFaconASynchroniser
            /// </summary>
            public static SqlParameter TravailFaconASynchroniser { get { return new SqlParameter("@TravailFaconASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @CoupageASynchroniser
            /// </summary>
            public static SqlParameter CoupageASynchroniser { get { return new SqlParameter("@CoupageASynchroniser", SqlDbType.Bit); } }
            /// <summary>
            /// @VoirNotification
            /// </summary>
            public static SqlParameter VoirNotification { get { return new SqlParameter("@VoirNotification", SqlDbType.Bit); } }
        }
        
        public static class LotBouteilles
        {
            /// <summary>
            /// @TYPELOTBOUTEILLESID
            /// </summary>
            public static SqlParameter TypeLotBouteillesId { get { return new SqlParameter("@TYPELOTBOUTEILLESID", SqlDbType.NVarChar); } }
            /// <summary>
            /// @LOTID
            /// </summary>
            public static SqlParameter LotId { get { return new SqlParameter("@LOTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CONTENANTID
            /// </summary>
            public static SqlParameter ContenantId { get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @CONDIBTID
            /// </summary>
            public static SqlParameter CondiBtId { get { return new SqlParameter("@CONDIBTID", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @QUANTITE
            /// </summary>
            public static SqlParameter Quantite { get { return new SqlParameter("@QUANTITE", SqlDbType.Int); } }
            /// <summary>
            /// @LOTMISE
            /// </summary>
            public static SqlParameter LotMise { get { return new SqlParameter("@LOTMISE", SqlDbType.NVarChar); } }
        }
        
        /// <summary>
        /// A single Bit placeholder taking a bool Value.
        /// </summary>
        public static class ParamMiseBt
        {
            /// <summary>
            /// @NUMEROTATIONAUTOMATIQUE
            /// </summary>
            public static SqlParameter NumerotationAutomatique { get { return new SqlParameter("@NUMEROTATIONAUTOMATIQUE", SqlDbType.Bit); } }
        }
        
        public static class FournisseurInterprofession
        {
            /// <summary>
            /// @TiersId
            /// </summary>
            public static SqlParameter TiersId { get { return new SqlParameter("@TiersId", SqlDbType.UniqueIdentifier); } }
            /// <summary>
            /// @NumInterprofession
            /// </summary>
            public static SqlParameter NumInterprofession { get { return new SqlParameter("@NumInterprofession", SqlDbType.NVarChar); } }
        }
    }
}
