/*
 * Provides SqlParameter definitions for the SQL functions of the point-of-sale area: tills, till
 * days, general till settings, preferred products, till currency settings, refunds, and till-day
 * amounts. Each nested static class groups the parameters of one function. Each getter returns a
 * new SqlParameter carrying only a name and SqlDbType, leaving Value, Size and direction to the
 * caller. A fresh object per read lets one definition be added to several commands, since an
 * ADO.NET parameter can sit in only one collection at a time. Text parameters here are NVarChar,
 * and date parameters are DateTime.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace Lanlavik.GC.GestionCom.TPV.DAL
{
    /// <summary>
    /// Containt les définitions des parametres transférés par les fonctions SQL dans le namespace Lanlavik.GC.TPV.DAL
    /// </summary>
    public static class ParametresSQLTPV
    {
        /// <summary>
        /// Paramètres FN_SEL_Caisse...
        /// </summary>
        public static class Caisse
        {
            /// <summary>
            /// @CaisseId
            /// </summary>
            public static SqlParameter CaisseId
            {
                // A Guid-typed id. The property returns a new parameter on each read rather than a
                // shared one.
                get { return new SqlParameter("@CAISSEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @SiteId
            /// </summary>
            public static SqlParameter SiteId
            {
                get { return new SqlParameter("@SITEID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Paramètres FN_SEL_JourneeCaisse...
        /// </summary>
        public static class JourneeCaisse
        {
            /// <summary>
            /// @JourneeCaisseId
            /// </summary>
            public static SqlParameter JourneeCaisseId
            {
                get { return new SqlParameter("@JOURNEECAISSEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @Date
            /// </summary>
            public static SqlParameter Dt
            {
                // DateTime keeps the time of day, unlike the Date-typed @DT of the payments area.
                get { return new SqlParameter("@DT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// @estOuvert
            /// </summary>
            public static SqlParameter EstOuverte
            {
                // Bit maps to bool: true is sent as 1 and false as 0.
                get { return new SqlParameter("@ESTOUVERTE", SqlDbType.Bit); }
            }

            /// <summary>
            /// @CollaborateurId
            /// </summary>
            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@COLLABORATEURID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @DtDebut
            /// </summary>
            public static SqlParameter DtDebut
            {
                // Like @DTFIN below, typed DateTime, so the bound can include a time of day.
                get { return new SqlParameter("@DTDEBUT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// @DtFin
            /// </summary>
            public static SqlParameter DtFin
            {
                get { return new SqlParameter("@DTFIN", SqlDbType.DateTime); }
            }
        }

        /// <summary>
        /// paramètre fn_sel_tpvParamGenCaisse
        /// </summary>
        public static class ParamGenCaisse
        {
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id
            {
                // @ID is a bare name also used by TPVRemboursement.Id, so only the nested class
                // tells the two apart.
                get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); }
            }
            /// <summary>
            /// @CommentaireId
            /// </summary>
            public static SqlParameter CommentaireId
            {
                get { return new SqlParameter("@COMMENTAIREID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @__CodeFormeImpression
            /// </summary>
            public static SqlParameter FormeImpressionCode
            {
                // NVarChar is Unicode text. No Size is set, so the length comes from the value the
                // caller assigns.
                get { return new SqlParameter("@FORMEIMPRESSIONCODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @CodeFormeImpressionFact
            /// </summary>
            public static SqlParameter FormeImpressionFactCode
            {
                get { return new SqlParameter("@FORMEIMPRESSIONFACTCODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @__CodeCategorieTarifaire
            /// </summary>
            public static SqlParameter CategTarifaireCode
            {
                get { return new SqlParameter("@CATEGTARIFAIRECODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @ModeComptabilisation
            /// </summary>
            public static SqlParameter ModeComptabilisation
            {
                get { return new SqlParameter("@MODECOMPTABILISATION", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @MontantMax
            /// </summary>
            public static SqlParameter MontantMaxTTC
            {
                // Float is SQL float, an 8-byte floating-point type mapped to double, while other
                // amounts in this file use Decimal.
                get { return new SqlParameter("@MONTANTMAXTTC", SqlDbType.Float); }
            }

            /// <summary>
            /// @CompteTier
            /// </summary>
            public static SqlParameter CompteAttente
            {
                get { return new SqlParameter("@COMPTEATTENTE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @__CodeModeReglement
            /// </summary>
            public static SqlParameter ModeReglementEspece
            {
                get { return new SqlParameter("@MODEREGLEMENTESPECE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @ModeReglements
            /// </summary>
            public static SqlParameter ModesReglements
            {
                // Xml type: the set of payment modes travels as one XML document in a single
                // parameter rather than as several parameters.
                get { return new SqlParameter("@MODESREGLEMENTS", SqlDbType.Xml); }
            }

            /// <summary>
            /// @NbExemplaire
            /// </summary>
            public static SqlParameter NbExemplaire
            {
                // Int maps to a 32-bit .NET int.
                get { return new SqlParameter("@NBEXEMPLAIRE", SqlDbType.Int); }
            }

            /// <summary>
            /// @NbExemplaireFacture
            /// </summary>
            public static SqlParameter NbExemplaireFact
            {
                get { return new SqlParameter("@NBEXEMPLAIREFACT", SqlDbType.Int); }
            }

            /// <summary>
            /// @EstCodeBarreUtilise
            /// </summary>
            public static SqlParameter EstCodeBarreUtilise
            {
                get { return new SqlParameter("@ESTCODEBARREUTILISE", SqlDbType.Bit); }
            }

            /// <summary>
            /// @__CodeTypeArret
            /// </summary>
            public static SqlParameter TypeArretObligatoire
            {
                get { return new SqlParameter("@TYPEARRETOBLIGATOIRE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @TypeCategTarifaire
            /// </summary>
            public static SqlParameter TypeCategTarifaire
            {
                get { return new SqlParameter("@TYPECATEGTARIFAIRE", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// @UtiliserCodBarIM
            /// </summary>
            public static SqlParameter UtiliserCodBarIM
            {
                get { return new SqlParameter("@UTILISERCODBARIM", SqlDbType.Bit); }
            }
            /// <summary>
            /// @CodBarIMTenirCompteZeros :
            ///     Indique si les zero en début de code barre doivent être prix en compte
            /// </summary>
            public static SqlParameter CodBarIMTenirCompteZeros
            {
                // Unlike the upper-case names above, this name keeps mixed case, and it is passed
                // exactly as written.
                get { return new SqlParameter("@CodBarIMTenirCompteZeros", SqlDbType.Bit); }
            }

            /// <summary>
            /// @AffecterActComSurTicket
            /// </summary>
            public static SqlParameter AffecterActComSurTicket
            {
                get { return new SqlParameter("@AffecterActComSurTicket", SqlDbType.Bit); }
            }

            /// <summary>
            /// Sent as NVarChar text. With no Size set, the length follows the assigned value.
            /// </summary>
            public static SqlParameter ArticleRapideModeAffichage
            {
                get { return new SqlParameter("@ArticleRapideModeAffichage", SqlDbType.NVarChar); }
            }

            public static SqlParameter ArticleRapideTypeCaracBase
            {
                get { return new SqlParameter("@ArticleRapideTypeCaracBase", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Bit flag, so a bool value is expected.
            /// </summary>
            public static SqlParameter CatalogueAfficherImage
            {
                get { return new SqlParameter("@CatalogueAfficherImage", SqlDbType.Bit); }
            }

            public static SqlParameter CatalogueRegrouperResultatParCategorie
            {
                get { return new SqlParameter("@CatalogueRegrouperResultatParCategorie", SqlDbType.Bit); }
            }

            /// <summary>
            /// Sent as NVarChar text, like ArticleRapideModeAffichage.
            /// </summary>
            public static SqlParameter CatalogueTriParDefaut
            {
                get { return new SqlParameter("@CatalogueTriParDefaut", SqlDbType.NVarChar); }
            }

            public static SqlParameter CatalogueOngletParDefaut
            { 
                get { return new SqlParameter("@CatalogueOngletParDefaut", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// @__CodeFormeImpression
            /// </summary>
            public static SqlParameter FormeImpressionCodeBalance
            {
                // A distinct name from @FORMEIMPRESSIONCODE, so both codes can be supplied to the
                // same call.
                get { return new SqlParameter("@FORMEIMPRESSIONCODEBALANCE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @CodeFormeImpressionFact
            /// </summary>
            public static SqlParameter FormeImpressionFactCodeBalance
            {
                get { return new SqlParameter("@FORMEIMPRESSIONFACTCODEBALANCE", SqlDbType.NVarChar); }
            }
        }

        /// <summary>
        /// Paramètre fn_sel_tpvProduitPreferentiel
        /// </summary>
        public static class ProduitPreferentiel
        {
            /// <summary>
            /// @position :
            ///     Position du produit préférentiel
            /// </summary>
            public static SqlParameter Position
            {
                // Typed Int, so positions are whole numbers.
                get { return new SqlParameter("@POSITION", SqlDbType.Int); }
            }

            /// <summary>
            /// @TpvParamGenCaisseId
            /// </summary>
            public static SqlParameter TPVParamGenCaisseId
            {
                get { return new SqlParameter("@TPVPARAMGENCAISSEID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Paramètre fn_sel_ParamCaisseMonnaie
        /// </summary>
        public static class ParamCaisseMonnaie
        {
            /// <summary>
            /// @PaysId
            /// </summary>
            public static SqlParameter PaysId
            {
                // The country id is NVarChar text, not a Guid like most ids in this file.
                get { return new SqlParameter("@PAYSID", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// @CodeDevise
            /// </summary>
            public static SqlParameter CodeDevise
            {
                get { return new SqlParameter("@CODEDEVISE", SqlDbType.NVarChar); }
            }
        }

        public static class TPVRemboursement
        { 
            /// <summary>
            /// @ModeReglement
            /// </summary>
            public static SqlParameter ModeReglement { 
                get { return new SqlParameter("@MODEREGLEMENT", SqlDbType.NVarChar); }
            }
            /// <summary>
            /// @Id
            /// </summary>
            public static SqlParameter Id { 
                get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @SocieteId
            /// </summary>
            public static SqlParameter SocieteId { 
                get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// @DateCloture
            /// </summary>
            public static SqlParameter DateCloture { 
                // DateTime, so the closing date keeps its time of day.
                get { return new SqlParameter("@DATECLOTURE", SqlDbType.DateTime); }
            }

            /// <summary>
            /// @DateDebut
            /// </summary>
            public static SqlParameter DateDebut { 
                get { return new SqlParameter("@DATEDEBUT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// @SITEID
            /// </summary>
            public static SqlParameter SiteId { 
                get { return new SqlParameter("@SITEID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Two Decimal amount parameters, declared without Precision or Scale.
        /// </summary>
        public static class JourneeCaisseSociete
        { 
            /// <summary>
            /// @MtOuvertureTheorique
            /// </summary>
            public static SqlParameter MtOuvertureTheorique { 
                get { return new SqlParameter("@MTOUVERTURETHEORIQUE", SqlDbType.Decimal); }
            }

            /// <summary>
            /// @MtClotureConstate
            /// </summary>
            public static SqlParameter MtClotureConstate { 
                get { return new SqlParameter("@MTCLOTURECONSTATE", SqlDbType.Decimal); }
            }
        }
    }
}
