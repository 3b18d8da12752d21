using System;
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Each getter builds a new SqlParameter on every access rather than caching one. An instance
    /// can belong to only one SqlParameterCollection at a time, so a shared static instance would
    /// throw when a second command adds it. Callers get a parameter with name and type set but no
    /// Value. They must assign Value before running the command, and use DBNull.Value for SQL NULL,
    /// because a parameter left with a null Value is not sent at all.
    /// </summary>
    public static class ParametresSQLParametres
    {

        #region Barrique

        public static class Barrique
        {
            /// <summary>
            /// Clé étrangère de BARRIQUECONTENANT
            /// </summary>
            public static SqlParameter BarriqueContenantId
            {
                // A Guid value is expected. Assigning a string or int here makes the conversion
                // fail when the command runs, not when Value is set.
                get { return new SqlParameter("@BARRIQUECONTENANTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Clé étrangère de MODELEBARRIQUE
            /// </summary>
            public static SqlParameter ModeleBarriqueId
            {
                get { return new SqlParameter("@MODELEBARRIQUEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Nombre de passages de vins
            /// </summary>
            public static SqlParameter NbPassagesVins
            {
                // Maps to a 32-bit int, so a counter above 2,147,483,647 cannot be sent.
                get { return new SqlParameter("@NBPASSAGESVINS", SqlDbType.Int); }
            }
            /// <summary>
            /// Lot (achat)
            /// </summary>
            public static SqlParameter Lot
            {
                // With no size given, SqlClient infers the size from the assigned string each
                // time, so no length limit is applied here.
                get { return new SqlParameter("@LOT", SqlDbType.NVarChar);}
            }
            /// <summary>
            /// Date d'achat
            /// </summary>
            public static SqlParameter DtAchat
            {
                // DateTime2 accepts the full .NET DateTime range, including DateTime.MinValue,
                // unlike SqlDbType.DateTime.
                get { return new SqlParameter("@DTACHAT", SqlDbType.DateTime2); }
            }
            /// <summary>
            /// Date de fabrication
            /// </summary>
            public static SqlParameter DtFabrication
            {
                get { return new SqlParameter("@DTFABRICATION", SqlDbType.DateTime2); }
            }

        }
        #endregion
        #region PileBarriques

        public static class PileBarriques
        {
            /// <summary>
            /// Clé étrangère de PILEBARRIQUESCONTENANT
            /// </summary>
            public static SqlParameter PileBarriquesContenantId
            {
                get { return new SqlParameter("@PILEBARRIQUESCONTENANTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Clé étrangère de MODELEBARRIQUE
            /// </summary>
            public static SqlParameter ModeleBarriqueId
            {
                get { return new SqlParameter("@MODELEBARRIQUEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Clé étrangère de MODELEPILEBARRIQUES
            /// </summary>
            public static SqlParameter ModelePileBarriquesId
            {
                // Typed as NVarChar, so callers must pass a string, even though the other *Id
                // members here are Guids.
                get { return new SqlParameter("@MODELEPILEBARRIQUESID", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Quantité sur le sol
            /// </summary>
            public static SqlParameter NbBarriquesSol
            {
                // The property is NbBarriquesSol but the SQL name is @NBBARRIQUESAUSOL. Queries
                // must use the SQL name, not the property name.
                get { return new SqlParameter("@NBBARRIQUESAUSOL", SqlDbType.Int); }
            }
            /// <summary>
            /// Nombre d'étages
            /// </summary>
            public static SqlParameter NbEtages
            {
                get { return new SqlParameter("@NBETAGES", SqlDbType.Int); }
            }

        }
        #endregion
        #region Batiment

        public static class Batiment
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Dépôt
            /// </summary>
            public static SqlParameter DepotId
            {
                get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code
            /// </summary>
            public static SqlParameter Code
            {
                // Size 14 caps the value sent. A longer string is cut to its first 14 characters
                // rather than rejected, so validate the length upstream if truncation must not
                // happen.
                get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); }
            }
            /// <summary>
            /// Libellé de l'entité
            /// </summary>
            public static SqlParameter Nom
            {
                // Size 180 limits the label in the same way as Code: extra characters are
                // truncated on send.
                get { return new SqlParameter("@Nom", SqlDbType.NVarChar, 180); }
            }
            /// <summary>
            /// Date de première utilisation
            /// </summary>
            public static SqlParameter DtPremUti
            {
                // The third argument is the Size, not a precision; DateTime2 keeps its default
                // fractional-second scale.
                get { return new SqlParameter("@DtPremUti", SqlDbType.DateTime2, 7);  }
            }
            /// <summary>
            /// Date de réforme
            /// </summary>
            public static SqlParameter DtReforme
            {
                get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                // Observations are capped at 2000 characters here. Contenant and Materiel declare
                // their observations with other types and sizes, so the limits are not
                // interchangeable.
                get { return new SqlParameter("@Observations", SqlDbType.NVarChar, 2000); }
            }

        }
        #endregion
        #region Cepage

        /// <summary>
        /// Grape variety parameters. Id is a Guid while CepageRefId is an int, so the two keys are
        /// not interchangeable.
        /// </summary>
        public static class Cepage
        {
            /// <summary>
            /// Clé primaire
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code
            /// </summary>
            public static SqlParameter Code
            {
                // Size 7: a code longer than 7 characters is truncated when sent.
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar, 7);}
            }
            /// <summary>
            /// Libellé
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar, 90); }
            }
            /// <summary>
            /// Id du cépage officiel associé au cépage réel
            /// </summary>
            public static SqlParameter CepageRefId
            {
                // An int key, unlike the Guid Id of the same class. Passing a Guid here fails at
                // execution.
                get { return new SqlParameter("@CEPAGEREFID", SqlDbType.Int); }
            }
            /// <summary>
            /// type de raisin
            /// </summary>
            public static SqlParameter TypeRaisinId
            {
                // A 5-character string key, not a Guid.
                get { return new SqlParameter("@TYPERAISINID", SqlDbType.NVarChar, 5); }
            }

        }
        #endregion
        #region CodeLibelle

        public static class CodeLibelle
        {
            /// <summary>
            /// Champ clé
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Nom libre de l'occurence
            /// </summary>
            public static SqlParameter Libelle
            {
                // No size is set, so the length comes from the assigned string.
                get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); }
            }

        }
        #endregion
        #region Contenant

        public static class Contenant
        {
            /// <summary>
            /// Lien vers la spécialisation à laquelle ce contenant est lié
            /// </summary>
            public static SqlParameter ContenantId
            {
                get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Etat du contenant à l'origine, permet de savoir si:
            /// - Il fait ou non partie de l'Entreprise
            /// - S'il d"épend d'un service externe
            /// </summary>
            public static SqlParameter EtatOrigineId
            {
                // A string key, not a Guid, although the name ends in Id.
                get { return new SqlParameter("@ETATORIGINEID", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Lien vers le batiment dans lequel est le contenant (si on connait l'endroit)
            /// </summary>
            public static SqlParameter BatimentId
            {
                get { return new SqlParameter("@BATIMENTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers la société de l'Entreprise
            /// </summary>
            public static SqlParameter SocieteId
            {
                // Spelled @SocieteId, unlike the upper-case names around it.
                get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers le fournisseur du contenant (pour les prestations extèrieures)
            /// </summary>
            public static SqlParameter FournisseurId
            {
                get { return new SqlParameter("@FOURNISSEURID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers le depot dans lequel est le contenant
            /// </summary>
            public static SqlParameter DepotId
            {
                // Spelled @DepotId, the same name used by Batiment, GroupeContenants and
                // ParamIntervention.
                get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code du contenant
            /// </summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Capacité du contenant
            /// </summary>
            public static SqlParameter Capacite
            {
                // Decimal with no Precision or Scale set: SqlClient derives them from the assigned
                // value. For example, 1250.5m goes as precision 5, scale 1. The column's own scale
                // then decides any rounding.
                get { return new SqlParameter("@CAPACITE", SqlDbType.Decimal); }
            }
            /// <summary>
            /// Date de premiere utilisation
            /// </summary>
            public static SqlParameter DtPremUti
            {
                // SqlDbType.Date keeps only the day; any time part of the DateTime is dropped.
                get { return new SqlParameter("@DTPREMUTI", SqlDbType.Date); }
            }
            /// <summary>
            /// Date de mise à la réforme
            /// </summary>
            public static SqlParameter DtReforme
            {
                get { return new SqlParameter("@DTREFORME", SqlDbType.Date); }
            }
            /// <summary>
            /// Autorisation de mettre du vin en stockage dans le contenant
            /// </summary>
            public static SqlParameter Stockage
            {
                // Bit takes a bool: true is sent as 1, false as 0.
                get { return new SqlParameter("@STOCKAGE", SqlDbType.Bit); }
            }
            /// <summary>
            /// Autorisation de mettre du vin en vinification dans le contenant
            /// </summary>
            public static SqlParameter Vinification
            {
                get { return new SqlParameter("@VINIFICATION", SqlDbType.Bit); }
            }
            /// <summary>
            /// Code informatif de certification dans le cas du verre certifié alimentaire (info de stockage complémentaire, pas informatif vis a vis de la conformité coté CCOP)
            /// </summary>
            public static SqlParameter CertifAlimentarite
            {
                get { return new SqlParameter("@CERTIFALIMENTARITE", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                // No size is set, so long observations are sent at their full length; any limit
                // comes from the column.
                get { return new SqlParameter("@OBSERVATIONS", SqlDbType.NVarChar); }
            }


        }
        #endregion
        #region CritMesureProfilMesures
        /// <summary>
        /// Links between a measurement profile and its criteria. Ordre is an int chosen by the
        /// caller; nothing here checks that it is unique or contiguous.
        /// </summary>
        public static class CritMesureProfilMesures
        {
            /// <summary>
            /// Profil des mesures
            /// </summary>
            public static SqlParameter ProfilMesuresId
            {
                get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Critère de mesure
            /// </summary>
            public static SqlParameter CritereMesureId
            {
                get { return new SqlParameter("@CritereMesureId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Ordre
            /// </summary>
            public static SqlParameter Ordre
            {
                get { return new SqlParameter("@Ordre", SqlDbType.Int); }
            }
        }
        #endregion

        #region CritereMesure

        /// <summary>
        /// Measurement criterion parameters. The min and max values are doubles, so decimal
        /// fractions may not round-trip exactly.
        /// </summary>
        public static class CritereMesure
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code
            /// </summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); }
            }
            /// <summary>
            /// Type CritereMesure
            /// </summary>
            public static SqlParameter TypeCritereMesureId
            {
                // A 10-character string key; longer values are truncated on send.
                get { return new SqlParameter("@TypeCritereMesureId", SqlDbType.NVarChar, 10); }
            }
            /// <summary>
            /// Donnée système liée au critère
            /// </summary>
            public static SqlParameter DonneeSystemeId
            {
                // Same 10-character limit as TypeCritereMesureId.
                get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar, 10); }
            }
            /// <summary>
            /// Libellé 
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }
            /// <summary>
            /// Unité de mesure
            /// </summary>
            public static SqlParameter UniteMesureId
            {
                get { return new SqlParameter("@UniteMesureId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Borne minimum du critère
            /// </summary>
            public static SqlParameter SeuilMin
            {
                // Float maps to double. SeuilMin and SeuilMax are passed through as given; nothing
                // here checks that SeuilMin <= SeuilMax.
                get { return new SqlParameter("@SeuilMin", SqlDbType.Float); }
            }
            /// <summary>
            /// Borne maximum du critère
            /// </summary>
            public static SqlParameter SeuilMax
            {
                get { return new SqlParameter("@SeuilMax", SqlDbType.Float); }
            }
            /// <summary>
            /// Delta à partir duquel il faut avertir l'utilisateur'
            /// </summary>
            public static SqlParameter Delta
            {
                // Also a double. Zero and negative values are passed through unchanged.
                get { return new SqlParameter("@Delta", SqlDbType.Float); }
            }
            /// <summary>
            /// Indique si le critère a une valeur qui peut être calculée
            /// </summary>
            public static SqlParameter EstCalculable
            {
                get { return new SqlParameter("@EstCalculable", SqlDbType.Bit); }
            }
            /// <summary>
            /// Borne minimum du champ valeur sur l'interface
            /// </summary>
            public static SqlParameter ValeurMin
            {
                get { return new SqlParameter("@ValeurMin", SqlDbType.Float); }
            }
            /// <summary>
            /// Borne maximum du champ valeur sur l'interface
            /// </summary>
            public static SqlParameter ValeurMax
            {
                get { return new SqlParameter("@ValeurMax", SqlDbType.Float); }
            }
            /// <summary>
            /// Nombre de décimales  (valeurs admises : 0,2,5)
            /// </summary>
            public static SqlParameter NbDecimales
            {
                // TinyInt holds 0 to 255 only. A negative value or one above 255 fails when the
                // command runs.
                get { return new SqlParameter("@NbDecimales", SqlDbType.TinyInt); }
            }

        }
        #endregion

        #region CourbeAnalytique

        public static class CourbeAnalytique
        {
            /// <summary>
            /// Profil des courbes
            /// </summary>
            public static SqlParameter ProfilCourbesId
            {
                get { return new SqlParameter("@ProfilCourbesId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Critère de mesure
            /// </summary>
            public static SqlParameter CritereMesureId
            {
                get { return new SqlParameter("@CritereMesureId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Ordre dans lequel s'afficheront les critères dans le profil
            /// </summary>
            public static SqlParameter Ordre
            {
                get { return new SqlParameter("@Ordre", SqlDbType.Int); }
            }
            /// <summary>
            /// Couleur du trait HTML
            /// </summary>
            public static SqlParameter Couleur
            {
                // The colour is sent as an int, for example 0xFF0000 = 16711680. Colour strings
                // such as "#FF0000" must be converted to an int first.
                get { return new SqlParameter("@Couleur", SqlDbType.Int); }
            }
            /// <summary>
            /// Valeur minimum dans le profil (venant de la table des critères uniquement pour les critères de type Numérique)
            /// </summary>
            public static SqlParameter ValeurMin
            {
                // Double, like CritereMesure.ValeurMin. This copy belongs to the profile row.
                get { return new SqlParameter("@ValeurMin", SqlDbType.Float); }
            }
            /// <summary>
            /// Valeur maximum dans le profil (venant de la table des critères uniquement pour les critères de type Numérique)
            /// </summary>
            public static SqlParameter ValeurMax
            {
                get { return new SqlParameter("@ValeurMax", SqlDbType.Float); }
            }

        }
        #endregion

        #region Cuve

        /// <summary>
        /// Vat parameters, keyed by the container id as CUVECONTENANTID.
        /// </summary>
        public static class Cuve
        {
            /// <summary>
            /// CuveContenant
            /// </summary>
            public static SqlParameter CuveContenantId
            {
                get { return new SqlParameter("@CUVECONTENANTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Id type cuve
            /// </summary>
            public static SqlParameter TypeCuveId
            {
                get { return new SqlParameter("@TYPECUVEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Id type froid
            /// </summary>
            public static SqlParameter TypeFroidId
            {
                get { return new SqlParameter("@TYPEFROIDID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Uniquement pour les cuves creuses
            /// </summary>
            public static SqlParameter ModeleCuveId
            {
                get { return new SqlParameter("@MODELECUVEID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Hauteur de la cuve (en cm)
            /// </summary>
            public static SqlParameter Hauteur
            {
                // Height is a whole number; any fractional part must be rounded by the caller
                // before assigning.
                get { return new SqlParameter("@HAUTEUR", SqlDbType.Int); }
            }

        }
        #endregion
        #region Encepagement

        /// <summary>
        /// Plantation parameters. CepageId here is an int, whereas LotVendange.CepageId is a Guid.
        /// </summary>
        public static class Encepagement
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Parcelle
            /// </summary>
            public static SqlParameter ParcelleId
            {
                get { return new SqlParameter("@ParcelleId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Famille de produit
            /// </summary>
            public static SqlParameter FamPdtId
            {
                get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Cépage
            /// </summary>
            public static SqlParameter CepageId
            {
                // Int-typed, matching Cepage.CepageRefId rather than the Guid Cepage.Id.
                get { return new SqlParameter("@CepageId", SqlDbType.Int); }
            }
            /// <summary>
            /// Surface
            /// </summary>
            public static SqlParameter Surface
            {
                // Surface as a double; units are set by the column, not here.
                get { return new SqlParameter("@Surface", SqlDbType.Float); }
            }
            /// <summary>
            /// Date de plantation
            /// </summary>
            public static SqlParameter DtPlantation
            {
                get { return new SqlParameter("@DtPlantation", SqlDbType.DateTime2); }
            }
            /// <summary>
            /// Date de la réforme
            /// </summary>
            public static SqlParameter DtReforme
            {
                get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2); }
            }

        }
        #endregion
        #region Entreprise

        /// <summary>
        /// Holds a single key for the company's third-party record.
        /// </summary>
        public static class Entreprise
        {
            /// <summary>
            /// Tiers de l'entreprise
            /// </summary>
            public static SqlParameter EntrepriseSocieteId
            {
                get { return new SqlParameter("@ENTREPRISESOCIETEID", SqlDbType.UniqueIdentifier); }
            }

        }
        #endregion
        #region Entretien

        /// <summary>
        /// Maintenance parameters. Dt and Heure are separate parameters with different SQL types.
        /// </summary>
        public static class Entretien
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Unité culturale
            /// </summary>
            public static SqlParameter LotId
            {
                get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Matériel auquel l'entretien est associé
            /// </summary>
            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Intervention à laquelle l'entretien est associé
            /// </summary>
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type entretien, les valeurs possibles pour type entretien sont définies dans la table DONNEESYSTEME
            /// </summary>
            public static SqlParameter TypeEntretienId
            {
                get { return new SqlParameter("@TypeEntretienId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Produit oenologique associé à l'entretien du matériel
            /// </summary>
            public static SqlParameter PdtEntretienId
            {
                get { return new SqlParameter("@PdtEntretienId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Date entretien
            /// </summary>
            public static SqlParameter Dt
            {
                // DateTime2; the 7 is the Size argument.
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Heure saisie
            /// </summary>
            public static SqlParameter Heure
            {
                // SqlDbType.DateTime cannot hold DateTime.MinValue; a time-only value must carry a
                // date within the SQL datetime range.
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }

        }
        #endregion
        #region EntretienMateriel

        public static class EntretienMateriel
        {
            /// <summary>
            /// Entretien
            /// </summary>
            public static SqlParameter EntretienId
            {
                get { return new SqlParameter("@EntretienId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Matériel
            /// </summary>
            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }

        }
        #endregion
        #region GroupeContenants

        /// <summary>
        /// Container group parameters.
        /// </summary>
        public static class GroupeContenants
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type de contenant du groupe
            /// </summary>
            public static SqlParameter TypeContenantId
            {
                // A string key despite the Id suffix.
                get { return new SqlParameter("@TypeContenantId", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Société
            /// </summary>
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Depot
            /// </summary>
            public static SqlParameter DepotId
            {
                get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code
            /// </summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@Code", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                // Text is the legacy large-text type. The value is sent whole, with no size limit
                // set here.
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }

        }
        #endregion
        #region GroupeContenantsMvt

        /// <summary>
        /// Container movements within a group. Dt and DtHeureSaisie are both DateTime2 and are set
        /// separately.
        /// </summary>
        public static class GroupeContenantsMvt
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Contenant du groupe de contenants
            /// </summary>
            public static SqlParameter ContenantId
            {
                get { return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code type de mouvement attribué au contenant du groupe
            /// </summary>
            public static SqlParameter TypeMvtESId
            {
                // Movement type as a string code, not a Guid.
                get { return new SqlParameter("@TypeMvtESId", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Groupe de contenants
            /// </summary>
            public static SqlParameter GroupeContenantsId
            {
                get { return new SqlParameter("@GroupeContenantsId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Date du mouvement
            /// </summary>
            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2); }
            }
            /// <summary>
            /// Date et Heure saisie
            /// </summary>
            public static SqlParameter DtHeureSaisie
            {
                get { return new SqlParameter("@DtHeureSaisie", SqlDbType.DateTime2); }
            }

        }
        #endregion

        #region Lieu

        /// <summary>
        /// A location tied either to a depot or to a postal address; both keys are Guids.
        /// </summary>
        public static class Lieu
        {
            /// <summary>
            /// Dépôt associé au lieu s'il se trouve dans ce cas
            /// </summary>
            public static SqlParameter LieuDepotId
            {
                get { return new SqlParameter("@LIEUDEPOTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Adresse associée au lieu s'il se trouve dans ce cas
            /// </summary>
            public static SqlParameter AdrPostaleId
            {
                get { return new SqlParameter("@ADRPOSTALEID", SqlDbType.UniqueIdentifier); }
            }

        }
        #endregion
        #region LotVendange

        /// <summary>
        /// Harvest lot parameters. CepageId is a Guid here, unlike Encepagement.
        /// </summary>
        public static class LotVendange
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Id qualité vendange
            /// </summary>
            public static SqlParameter QualiteVendangeId
            {
                get { return new SqlParameter("@QualiteVendangeId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Famille de produit
            /// </summary>
            public static SqlParameter FamPdtId
            {
                get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Cepage
            /// </summary>
            public static SqlParameter CepageId
            {
                get { return new SqlParameter("@CepageId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers l'etat physique de la vigne (la famille de la donnée système doit être 'ETATVIGNE')
            /// </summary>
            public static SqlParameter EtatVigneId
            {
                get { return new SqlParameter("@EtatVigneId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Référence vers le matériel viticole ayant participé à la récolte
            /// </summary>
            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type de vendange
            /// </summary>
            public static SqlParameter TypeVendangeId
            {
                get { return new SqlParameter("@TypeVendangeId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Unité de mesure
            /// </summary>
            public static SqlParameter UniteId
            {
                get { return new SqlParameter("@UniteId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Contenu
            /// </summary>
            public static SqlParameter ContenuId
            {
                get { return new SqlParameter("@ContenuId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers la parcelle d'origine cet attribut n'est accessible qu'en lecture seule.
            /// </summary> 
            public static SqlParameter ParcelleId
            {
                get { return new SqlParameter("@ParcelleId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Profil des mesures associé au lot de vendange
            /// </summary>
            public static SqlParameter ProfilMesuresId
            {
                get { return new SqlParameter("@ProfilMesuresId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Niveau du remplissage
            /// </summary>
            public static SqlParameter RemplissageId
            {
                get { return new SqlParameter("@RemplissageId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Date de la vendange
            /// </summary>
            public static SqlParameter Dt
            {
                // DateTime2 for the harvest date; the 7 is the Size argument.
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Code lot
            /// </summary>
            public static SqlParameter Lot
            {
                // Size 40: longer lot codes are truncated on send.
                get { return new SqlParameter("@Lot", SqlDbType.NVarChar, 40); }
            }
            /// <summary>
            /// Quantité récoltée
            /// </summary>
            public static SqlParameter Quantite
            {
                // Precision 15 and Scale 4 allow up to 11 digits before the decimal point and 4
                // after, so at most 99,999,999,999.9999. A value with more integer digits fails
                // when the command runs.
                get { return new SqlParameter("@Quantite", SqlDbType.Decimal) {Precision = (Byte) (15), Scale = (Byte) (4)}; }
            }
            /// <summary>
            /// Conditions météorologiques au moment de la vendange
            /// </summary>
            public static SqlParameter Meteo
            {
                // Size 60 limits the weather text.
                get { return new SqlParameter("@Meteo", SqlDbType.NVarChar, 60); }
            }

        }
        #endregion

        #region Materiel

        /// <summary>
        /// Equipment parameters.
        /// </summary>
        public static class Materiel
        {
            /// <summary>
            /// Id du matériel
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Empreint à la famille MATTYPE
            /// </summary>
            public static SqlParameter TypeMaterielId
            {
                // A 10-character string key.
                get { return new SqlParameter("@TypeMaterielId", SqlDbType.NVarChar, 10); }
            }
            /// <summary>
            /// Catégorie de matériel
            /// </summary>
            public static SqlParameter CategorieMaterielId
            {
                get { return new SqlParameter("@CategorieMaterielId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Adresse fournisseur du matériel
            /// </summary>
            public static SqlParameter FournisseurId
            {
                get { return new SqlParameter("@FournisseurId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code de l'entité 
            /// </summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@Code", SqlDbType.NVarChar, 14); }
            }
            /// <summary>
            /// Libellé de l'entité
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }
            /// <summary>
            /// Marque de l'entité
            /// </summary>
            public static SqlParameter Marque
            {
                get { return new SqlParameter("@Marque", SqlDbType.NVarChar, 180); }
            }
            /// <summary>
            /// Date d'achat
            /// </summary>
            public static SqlParameter DtAchat
            {
                get { return new SqlParameter("@DtAchat", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Date de réforme
            /// </summary>
            public static SqlParameter DtReforme
            {
                get { return new SqlParameter("@DtReforme", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                // Text type, as in GroupeContenants.
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }

        }
        #endregion
        #region ModeleBarrique
        /// <summary>
        /// Barrel model parameters. All names are upper case.
        /// </summary>
        public static class ModeleBarrique
        {
            /// <summary>
            /// Lien vers le produit oeno
            /// </summary>
            public static SqlParameter ProduitId
            {
                get { return new SqlParameter("@PRODUITID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Famille de produit
            /// </summary>
            public static SqlParameter FamPdtId
            {
                get { return new SqlParameter("@FAMPDTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Text type for the model's observations.
            /// </summary>
            public static SqlParameter Observations
            {
                get { return new SqlParameter("@OBSERVATIONS", SqlDbType.Text); }
            }
            /// <summary>
            /// Bit, so callers pass a bool.
            /// </summary>
            public static SqlParameter FondBrule
            {
                get { return new SqlParameter("@FONDBRULE", SqlDbType.Bit); }
            }
            public static SqlParameter TypeBoisId
            {
                get { return new SqlParameter("@TYPEBOISID", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter OrigineBoisId
            {
                get { return new SqlParameter("@ORIGINEBOISID", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter TypeGrainId
            {
                get { return new SqlParameter("@TYPEGRAINID", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter TypeChauffeId
            {
                get { return new SqlParameter("@TYPECHAUFFEID", SqlDbType.UniqueIdentifier); }
            }
            public static SqlParameter FournisseurId
            {
                get { return new SqlParameter("@FOURNISSEURID", SqlDbType.UniqueIdentifier); }
            }
        }
        #endregion
        #region ModeleOperation

        public static class ModeleOperation
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type d'opération
            /// </summary>
            public static SqlParameter TypeOperationId
            {
                get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// ID du matériel
            /// </summary>
            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Modèle d'intervention auquel appartient le modèle d'opération
            /// </summary>
            public static SqlParameter ModeleInterventionId
            {
                get { return new SqlParameter("@ModeleInterventionId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Pdt Oenol
            /// </summary>
            public static SqlParameter PdtOenotId
            {
                // The SQL name is @PdtOenotId, with a t before Id.
                get { return new SqlParameter("@PdtOenotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Dose utilisée (eau/G    Poudre/mG    Comprimés/un)
            /// </summary>
            public static SqlParameter Dose
            {
                // Dose as a double. The unit depends on the product, following the forms listed in
                // the summary above.
                get { return new SqlParameter("@Dose", SqlDbType.Float); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }

        }
        #endregion
        #region Operation

        /// <summary>
        /// Operation parameters. Date, time and quantity are carried separately.
        /// </summary>
        public static class Operation
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type d'opération
            /// </summary>
            public static SqlParameter TypeOperationId
            {
                get { return new SqlParameter("@TypeOperationId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// ID du matériel
            /// </summary>
            public static SqlParameter MaterielId
            {
                get { return new SqlParameter("@MaterielId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Unité culturale
            /// </summary>
            public static SqlParameter LotId
            {
                get { return new SqlParameter("@LotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Intervention
            /// </summary>
            public static SqlParameter InterventionId
            {
                get { return new SqlParameter("@InterventionId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Pdt Oenol
            /// </summary>
            public static SqlParameter PdtOenoId
            {
                // The SQL name is @PdtOenoId, without the t used in ModeleOperation.
                get { return new SqlParameter("@PdtOenoId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Dose utilisée (eau/G    Poudre/mG    Comprimés/un)
            /// </summary>
            public static SqlParameter Dose
            {
                get { return new SqlParameter("@Dose", SqlDbType.Float); }
            }
            /// <summary>
            /// Observations
            /// </summary>
            public static SqlParameter Observations
            {
                get { return new SqlParameter("@Observations", SqlDbType.Text); }
            }
            /// <summary>
            /// Date opération
            /// </summary>
            public static SqlParameter Dt
            {
                get { return new SqlParameter("@Dt", SqlDbType.DateTime2, 7); }
            }
            /// <summary>
            /// Heure saisie
            /// </summary>
            public static SqlParameter Heure
            {
                // DateTime type, with the same range limit as Entretien.Heure.
                get { return new SqlParameter("@Heure", SqlDbType.DateTime); }
            }
            /// <summary>
            /// Quantité du matériel utilisé
            /// </summary>
            public static SqlParameter Quantite
            {
                // Quantity as a double, unlike LotVendange.Quantite, which is a fixed-scale
                // decimal.
                get { return new SqlParameter("@Quantite", SqlDbType.Float); }
            }

        }
        #endregion

        #region Parcelle

        /// <summary>
        /// Plot parameters. Code and Libelle have no size, so their length comes from the value.
        /// </summary>
        public static class Parcelle
        {
            /// <summary>
            /// Apporteur
            /// </summary>
            public static SqlParameter ApporteurId
            {
                get { return new SqlParameter("@ApporteurId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Code de l'entité
            /// </summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@Code", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Libellé de l'entité
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); }
            }

        }
        #endregion

        #region ParamCampagne

        /// <summary>
        /// Campaign setting. The month is passed as given, with no range check here.
        /// </summary>
        public static class ParamCampagne
        {
            /// <summary>
            /// Premier mois de la campagne vendange
            /// </summary>
            public static SqlParameter MoisDebut
            {
                get { return new SqlParameter("@MoisDebut", SqlDbType.Int); }
            }

        }
        #endregion
        #region ParamGeneral

        /// <summary>
        /// General settings.
        /// </summary>
        public static class ParamGeneral
        {
            /// <summary>
            /// Pourcentage significatif
            /// </summary>
            public static SqlParameter PourcentageSignificatif
            {
                // Double. Whether 10 means 10 % or 0.1 is decided by the code that reads it, not
                // here.
                get { return new SqlParameter("@PourcentageSignificatif", SqlDbType.Float); }
            }
            /// <summary>
            ///  Utiliser heure courante pour les interventions et dégustations
            /// </summary>
            public static SqlParameter UtiliserHeureCourante
            {
                get { return new SqlParameter("@UtiliserHeureCourante", SqlDbType.Bit); }
            }

        }

        #endregion
        #region ParamIntervention

        /// <summary>
        /// Intervention settings for a depot.
        /// </summary>
        public static class ParamIntervention
        {
            /// <summary>
            /// Dépôt associé
            /// </summary>
            public static SqlParameter DepotId
            {
                get { return new SqlParameter("@DepotId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Profil Courbe associé à l'édition d'apport
            /// </summary>
            public static SqlParameter EditionApportProfilId
            {
                // A Guid pointing to a curve profile.
                get { return new SqlParameter("@EditionApportProfilId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// UtiliserModeles
            /// </summary>
            public static SqlParameter UtiliserModeles
            {
                get { return new SqlParameter("@UtiliserModeles", SqlDbType.Bit); }
            }
            /// <summary>
            /// Utiliser heure courante pour les interventions et dégustations
            /// </summary>
            public static SqlParameter UtiliserHeure
            {
                get { return new SqlParameter("@UtiliserHeure", SqlDbType.Bit); }
            }
            /// <summary>
            /// Alimenter registre des degrés et sorties par CCOP
            /// </summary>
            public static SqlParameter AlimenterDegreRegistresComptaMat
            {
                get { return new SqlParameter("@AlimenterDegreRegistresComptaMat", SqlDbType.Bit); }
            }

        }
        #endregion
        #region ParamAnalyse
        /// <summary>
        /// Paramètres relatifs à l'écran : Paramétrage des analyses
        /// </summary>
        public static class ParamAnalyse
        {
            /// <summary>
            /// Profil des dégustations associé à l'apport
            /// </summary>
            public static SqlParameter ProfilDegustationId
            {
                get { return new SqlParameter("@ProfilDegustationId", SqlDbType.UniqueIdentifier); }
            }
        }
        #endregion

        #region ParamLegendes
        /// <summary>
        /// Paramètres liés aux légendes dans la vue cuverie
        /// </summary>
        public static class ParamLegendes
        {
            /// <summary>
            /// Légende active d'affichage dans la vue cuverie
            /// </summary>
            public static SqlParameter LegendeCouranteId
            {
                get { return new SqlParameter("@LegendeCouranteId", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Afficher le niveau de remplissage
            /// </summary>
            public static SqlParameter VoirNiveauRemplissage
            {
                get { return new SqlParameter("@VoirNiveauRemplissage", SqlDbType.Bit); }
            }

        }
        #endregion
        #region ParamUniteContenu
        /// <summary>
        /// Unité de mesure des contenus
        /// </summary>
        public static class ParamUniteContenu
        {

            /// <summary>
            /// Donnée du système d'unité des contenus
            /// </summary>
            public static SqlParameter DonneeSystemeId
            {
                // A string key. The same @DonneeSystemeId name is used by ParamUniteRaisins,
                // Unite, TypeZoneLibre and CritereMesure.
                get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); }
            }

        }
        #endregion
        #region ParamUniteRaisins
        /// <summary>
        /// Unité de mesure des raisins
        /// </summary>
        public static class ParamUniteRaisins
        {

            /// <summary>
            /// Donnée du système d'unité des raisins
            /// </summary>
            public static SqlParameter DonneeSystemeId
            {
                // Same name and type as ParamUniteContenu.DonneeSystemeId; only the target table
                // differs.
                get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); }
            }

        }
        #endregion


        #region Produit

        /// <summary>
        /// Product parameters.
        /// </summary>
        public static class Produit
        {
            /// <summary>
            /// Clé primaire
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Lien vers la cuvée référencecomptable associée a l'élément de produit.
            /// </summary>
            public static SqlParameter CuveeId
            {
                get { return new SqlParameter("@CuveeId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type de produit
            /// </summary>
            public static SqlParameter TypeProduitId
            {
                get { return new SqlParameter("@TypeProduitId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Id famille de produit
            /// </summary>
            public static SqlParameter FamPdtId
            {
                get { return new SqlParameter("@FamPdtId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Identifiant
            /// </summary>
            public static SqlParameter Code
            {
                // Code is typed as UniqueIdentifier here, so it takes a Guid, unlike the string
                // Code of other classes.
                get { return new SqlParameter("@Code", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Couleur seconde plus précise que la DS
            /// </summary>
            public static SqlParameter CouleurProduitId
            {
                get { return new SqlParameter("@CouleurProduitId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Donnée du système de couleur
            /// </summary>
            public static SqlParameter CouleurId
            {
                // A string key, while CouleurProduitId is a Guid.
                get { return new SqlParameter("@CouleurId", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Nom libre de l'occurence
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); }
            }
			
        }
		#endregion


		#region ProfilMesures

        /// <summary>
        /// Measurement profile parameters.
        /// </summary>
        public static class ProfilMesures
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Type profil des mesures
            /// </summary>
            public static SqlParameter TypeProfilMesuresId
            {
                // A 10-character string key.
                get { return new SqlParameter("@TypeProfilMesuresId", SqlDbType.NVarChar,10); }
            }
            /// <summary>
            /// Libellé de l'entité (obligatoire et non null
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }

        }
        #endregion
        #region ProfilCourbes

        /// <summary>
        /// Curve profile parameters. The names and types are the same as in ProfilMesures.
        /// </summary>
        public static class ProfilCourbes
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Profil des mesures
            /// </summary>
            public static SqlParameter TypeProfilMesuresId
            {
                get { return new SqlParameter("@TypeProfilMesuresId", SqlDbType.NVarChar, 10); }
            }
            /// <summary>
            /// Libellé de l'entité (obligatoire et non null
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }

        }
        #endregion

        #region PdtOeno

        /// <summary>
        /// Oenological product parameters.
        /// </summary>
        public static class PdtOeno
        {
            /// <summary>
            /// Clé étrangère vers la table produit
            /// </summary>
            public static SqlParameter ProduitId
            {
                get { return new SqlParameter("@ProduitId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Donnée système type produit oeno
            /// </summary>
            public static SqlParameter TypePdtOenoId
            {
                get { return new SqlParameter("@TypePdtOenoId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Donnée système unité (ex lt/ha)
            /// </summary>
            public static SqlParameter UniteUtilPdtOenoId
            {
                get { return new SqlParameter("@UniteUtilPdtOenoId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Gestion du pdt au stock
            /// </summary>
            public static SqlParameter GestionStock
            {
                get { return new SqlParameter("@GestionStock", SqlDbType.Bit); }
            }
            /// <summary>
            /// Dose préconisée
            /// </summary>
            public static SqlParameter DosePreconisee
            {
                get { return new SqlParameter("@DosePreconisee", SqlDbType.Float); }
            }
            /// <summary>
            /// Dose Homologuée
            /// </summary>
            public static SqlParameter DoseHomologuee
            {
                get { return new SqlParameter("@DoseHomologuee", SqlDbType.Float); }
            }
            /// <summary>
            /// Coefficient de conversion article : coefficient de conversion pour dosage ex comprimé d'alu 2.5 gramme -> 2.5
            /// </summary>
            public static SqlParameter CoeffConversion
            {
                // A multiplier applied when converting doses. For example, a 2.5 g tablet is
                // stored as 2.5, so 4 tablets make 10 g.
                get { return new SqlParameter("@CoeffConversion", SqlDbType.Float); }
            }
            /// <summary>
            /// Seuil d'alerte stock
            /// </summary>
            public static SqlParameter SeuilAlerteStock
            {
                get { return new SqlParameter("@SeuilAlerteStock", SqlDbType.Float); }
            }
            /// <summary>
            /// Identifiant du type de traitement produit oeno
            /// </summary>
            public static SqlParameter TypeTraitementPdtOenoId
            {
                // Upper case @TYPETRAITEMENTPDTOENOID, unlike the mixed-case names around it, and
                // typed as a string.
                get { return new SqlParameter("@TYPETRAITEMENTPDTOENOID", SqlDbType.NVarChar); }
            }

        }
        #endregion
        #region TypeZoneLibre

        /// <summary>
        /// Types of free fields.
        /// </summary>
        public static class TypeZoneLibre
        {
            /// <summary>
            /// Identifiant du type de la zone libre
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Donnée système lié au type de la zone libre
            /// </summary>
            public static SqlParameter DonneeSystemeId
            {
                get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Nom libre de l'occurence
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); }
            }

        }
        #endregion

        #region Unite

        /// <summary>
        /// Unit parameters.
        /// </summary>
        public static class Unite
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Système de l'unité
            /// </summary>
            public static SqlParameter DonneeSystemeId
            {
                get { return new SqlParameter("@DonneeSystemeId", SqlDbType.NVarChar, 10); }
            }
            /// <summary>
            /// Libellé de l'entité (obligatoire et non null
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar, 180); }
            }
            /// <summary>
            /// Coefficient de conversion de l'unité par rapport à l'unité de référence
            /// </summary>
            public static SqlParameter Coeff
            {
                // A ratio to the reference unit as a double. For example, 0.75 for a 75 cl bottle
                // when the reference is the litre.
                get { return new SqlParameter("@Coeff", SqlDbType.Float); }
            }
            /// <summary>
            /// Poids de l'unité (ex : poids de la bouteille vide)
            /// </summary>
            public static SqlParameter Poids
            {
                // Weight as a double, for example the empty bottle.
                get { return new SqlParameter("@Poids", SqlDbType.Float); }
            }

        }
        #endregion
        #region ValeurZoneLibre

        /// <summary>
        /// Values of free fields; each value points to a TypeZoneLibre Guid.
        /// </summary>
        public static class ValeurZoneLibre
        {
            /// <summary>
            /// Identifiant de la valeur de la zone libre
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Identifiant du type de la zone libre associée à la valeur
            /// </summary>
            public static SqlParameter TypeZoneLibreId
            {
                get { return new SqlParameter("@TypeZoneLibreId", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Nom libre de l'occurence
            /// </summary>
            public static SqlParameter Libelle
            {
                get { return new SqlParameter("@Libelle", SqlDbType.NVarChar); }
            }

        }
        #endregion

        #region ParamSynchro

        /// <summary>
        /// Synchronisation switches. Each is a Bit, so each takes a bool.
        /// </summary>
        public static class ParamSynchro
        {
            /// <summary>
            /// Clé de l'entité
            /// </summary>
            public static SqlParameter Id
            {
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Degustation à synchroniser ?
            /// </summary>
            public static SqlParameter DegustationASynchroniser
            {
                get { return new SqlParameter("@DegustationASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// DocumentAchat à synchroniser ?
            /// </summary>
            public static SqlParameter DocumentAchatASynchroniser
            {
                get { return new SqlParameter("@DocumentAchatASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// DocumentVente à synchroniser ?
            /// </summary>
            public static SqlParameter DocumentVenteASynchroniser
            {
                get { return new SqlParameter("@DocumentVenteASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// Inventaire  à synchroniser ?
            /// </summary>
            public static SqlParameter InventaireASynchroniser
            {
                get { return new SqlParameter("@InventaireASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// Perte  à synchroniser ?
            /// </summary>
            public static SqlParameter PerteASynchroniser
            {
                get { return new SqlParameter("@PerteASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// TransfertDepot  à synchroniser ?
            /// </summary>
            public static SqlParameter TransfertDepotASynchroniser
            {
                get { return new SqlParameter("@TransfertDepotASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// TravailFacon à synchroniser ?
            /// </summary>
            public static SqlParameter TravailFaconASynchroniser
            {
                get { return new SqlParameter("@TravailFaconASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// Coupage à synchroniser ?
            /// </summary>
            public static SqlParameter CoupageASynchroniser
            {
                get { return new SqlParameter("@CoupageASynchroniser", SqlDbType.Bit); }
            }
            /// <summary>
            /// Voir les notifications
            /// </summary>
            public static SqlParameter VoirNotification
            {
                get { return new SqlParameter("@VoirNotification", SqlDbType.Bit); }
            }

        }
        #endregion
        #region LotBouteilles

        /// <summary>
        /// Bottle lot parameters. All names are upper case.
        /// </summary>
        public static class LotBouteilles
        {
            /// <summary>
            /// Type du Lot de bouteilles
            /// </summary>
            public static SqlParameter TypeLotBouteillesId
            {
                // A string key despite the Id suffix.
                get { return new SqlParameter("@TYPELOTBOUTEILLESID", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// Lot
            /// </summary>
            public static SqlParameter LotId
            {
                get { return new SqlParameter("@LOTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Contenant
            /// </summary>
            public static SqlParameter ContenantId
            {
                get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Conditionnement
            /// </summary>
            public static SqlParameter CondiBtId
            {
                get { return new SqlParameter("@CONDIBTID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// Quantité de bouteilles
            /// </summary>
            public static SqlParameter Quantite
            {
                // A whole bottle count as an int.
                get { return new SqlParameter("@QUANTITE", SqlDbType.Int); }
            }
            /// <summary>
            /// Numéro de lot de mise
            /// </summary>
            public static SqlParameter LotMise
            {
                get { return new SqlParameter("@LOTMISE", SqlDbType.NVarChar); }
            }

        }
        #endregion

        #region ParamMiseBt
        /// <summary>
        /// Bottling setting: switches automatic numbering on or off.
        /// </summary>
        public static class ParamMiseBt
        {
            public static SqlParameter NumerotationAutomatique
            {
                get { return new SqlParameter("@NUMEROTATIONAUTOMATIQUE", SqlDbType.Bit); }
            }
        }
        #endregion

        #region FournisseurInterprofession
        /// <summary>
        /// Supplier parameters: the third-party Guid and the interprofession number.
        /// </summary>
        public static class FournisseurInterprofession
        {
            public static SqlParameter TiersId
            {
                get { return new SqlParameter("@TiersId", SqlDbType.UniqueIdentifier); }
            }

            public static SqlParameter NumInterprofession
            {
                // No size is set, so the length follows the assigned string.
                get { return new SqlParameter("@NumInterprofession", SqlDbType.NVarChar); }
            }

        }
        #endregion

    }
}
