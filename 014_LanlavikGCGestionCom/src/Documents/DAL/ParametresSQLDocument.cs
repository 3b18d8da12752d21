/*
 * Holds factories for the ADO.NET parameters that data-access code passes to stored procedures,
 * grouped into nested static classes by the record they describe: documents, document lines, due
 * dates, reference-table lookups, movement titles and their lines, clearances, manipulations and
 * free items. Every property getter builds and returns a brand-new SqlParameter carrying only a
 * name and a SQL type, leaving value, size, precision, scale and direction at their defaults.
 * Nothing is cached or shared between calls, so there is no state to initialise and no required
 * call order. A caller fetches the parameters it needs, sets each Value and adds them to a
 * command's parameter collection.
 */
namespace Lanlavik.GC.GestionCom.Documents.DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Static container only, never instantiated; the nested classes are independent of one
    /// another, so the same parameter name may appear in several of them, sometimes with a
    /// different SQL type, and the caller must pick the class matching the procedure it calls.
    /// </summary>
    public static class ParametresSQLDocument
    {
        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe Document
        /// </summary>
        public static class Document
        {
            /// <summary>
            /// Id
            /// </summary>
            public static SqlParameter DocumentId
            {
                // Returning a new instance on every read matters because a SqlParameter can belong
                // to only one SqlParameterCollection at a time; a cached instance added to a
                // second command would throw ArgumentException, and a value set for one call would
                // leak into the next.
                get { return new SqlParameter("@DOCUMENTID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// SocieteDestinationId
            /// </summary>
            public static SqlParameter SocieteDestinationId
            {
                // UniqueIdentifier expects a Guid value; the returned parameter has a null Value,
                // so the caller must assign one, using DBNull.Value when the procedure should
                // receive SQL NULL.
                get { return new SqlParameter("@SOCIETEDESTINATIONID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// TypeDocument
            /// </summary>
            public static SqlParameter TypeDocument
            {
                // No Size is set on NVarChar parameters, so SqlClient derives the size from the
                // assigned string at execution; a 7-character value is sent as Unicode text of 7
                // characters, 14 bytes.
                get { return new SqlParameter("@TYPEDOCUMENT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrDocument
            /// </summary>
            public static SqlParameter NrDocument
            {
                // The same "@NRDOCUMENT" name is also produced by TitreMouvement.NrDocument with
                // the same type; the two are interchangeable, but adding both to one command would
                // put the name in the collection twice.
                get { return new SqlParameter("@NRDOCUMENT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuTaxation
            /// </summary>
            public static SqlParameter LieuTaxation
            {
                get { return new SqlParameter("@LIEUTAXATION", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// GestionStock
            /// </summary>
            public static SqlParameter GestionStock
            {
                // Bit maps a .NET bool: true is sent as 1 and false as 0.
                get { return new SqlParameter("@GESTIONSTOCK", SqlDbType.Bit); }
            }

            /// <summary>
            /// PaysTaxationId
            /// </summary>
            public static SqlParameter PaysTaxationId
            {
                // Declared VarChar, not NVarChar like its neighbours, so the value travels as
                // non-Unicode text; despite the Id suffix the caller supplies a string here, not a
                // Guid.
                get { return new SqlParameter("@PAYSTAXATIONID", SqlDbType.VarChar); }
            }

            /// <summary>
            /// MontantHT
            /// </summary>
            public static SqlParameter MontantHT
            {
                // Decimal is created without Precision or Scale, so SqlClient takes them from the
                // assigned value; 1234.50m goes out with precision 6 and scale 2. The parameter
                // name is the literal string here, not the property name.
                get { return new SqlParameter("@MONTANHT", SqlDbType.Decimal); }
            }

            /// <summary>
            /// MontantTTC
            /// </summary>
            public static SqlParameter MontantTTC
            {
                // Typed like the other amount parameters; nothing in this class relates its value
                // to MontantHT, so any consistency between the two amounts is up to the caller or
                // the procedure.
                get { return new SqlParameter("@MONTANTTTC", SqlDbType.Decimal); }
            }

            /// <summary>
            /// EstExportTVAUE
            /// </summary>
            public static SqlParameter EstExportTVAUE
            {
                // Bit flag; its name is written in mixed case, unlike most other parameter names
                // in this file, and is sent exactly as written.
                get { return new SqlParameter("@EstExportTVAUE", SqlDbType.Bit); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe DocDetail
        /// </summary>
        public static class DocDetail
        {
            /// <summary>
            /// DocDetailId
            /// </summary>
            public static SqlParameter DocDetailId
            {
                get { return new SqlParameter("@DOCDETAILID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// NrLigne
            /// </summary>
            public static SqlParameter NrLigne
            {
                // Int is a 32-bit value, so line numbers must lie within int range, up to
                // 2,147,483,647.
                get { return new SqlParameter("@NRLIGNE", SqlDbType.Int); }
            }

            /// <summary>
            /// MvtComptaMatDetailDestId
            /// </summary>
            public static SqlParameter MvtComptaMatDetailDestId
            {
                get { return new SqlParameter("@MVTCOMPTAMATDETAILDESTID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// DepotOrigineId
            /// </summary>
            public static SqlParameter DepotOrigineId
            {
                // Origin and destination depots are both plain UniqueIdentifier parameters;
                // nothing here prevents the caller passing the same Guid to both.
                get { return new SqlParameter("@DEPOTORIGINEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// DepotDestinationId
            /// </summary>
            public static SqlParameter DepotDestinationId
            {
                get { return new SqlParameter("@DEPOTDESTINATIONID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// MontantDroits
            /// </summary>
            public static SqlParameter MontantDroits
            {
                // Decimal with precision and scale taken from the value, like the document
                // amounts.
                get { return new SqlParameter("@MONTANTDROITS", SqlDbType.Decimal); }
            }

            /// <summary>
            /// GratuiteId
            /// </summary>
            public static SqlParameter GratuiteId
            {
                // Same name and type as Gratuite.GratuiteId, so either property yields an
                // equivalent parameter.
                get { return new SqlParameter("@GRATUITEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// TypeLigne
            /// </summary>
            public static SqlParameter TypeLigne
            {
                // Char is fixed-length and non-Unicode; with no Size set, the length comes from
                // the value assigned at execution.
                get { return new SqlParameter("@TYPELIGNE", SqlDbType.Char); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe DocumentEcheance
        /// </summary>
        public static class DocumentEcheance
        {
            /// <summary>
            /// DocumentEcheanceId
            /// </summary>
            public static SqlParameter DocumentEcheanceId
            {
                // This class holds a single parameter; any other columns of the due-date record
                // are passed through parameters from the other nested classes.
                get { return new SqlParameter("@DOCUMENTECHEANCEID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de GAMMA
        /// </summary>
        public static class DonneesRefGAMMA
        {
            /// <summary>
            /// CodeTable
            /// </summary>
            public static SqlParameter CodeTable
            {
                // The lookup parameters for the reference tables are all NVarChar and sized from
                // their values.
                get { return new SqlParameter("@CODETABLE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Code
            /// </summary>
            public static SqlParameter Code
            {
                // "@CODE" is also produced by Gratuite.Code with the same type; the two are
                // interchangeable for any procedure that takes that name.
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable1
            /// </summary>
            public static SqlParameter CodeTable1
            {
                // The six numbered table parameters are separate names, so a procedure that
                // accepts several table codes receives each under its own name; nothing here links
                // them to CodeTable or checks their count.
                get { return new SqlParameter("@CODETABLE1", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable2
            /// </summary>
            public static SqlParameter CodeTable2
            {
                get { return new SqlParameter("@CODETABLE2", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable3
            /// </summary>
            public static SqlParameter CodeTable3
            {
                get { return new SqlParameter("@CODETABLE3", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable4
            /// </summary>
            public static SqlParameter CodeTable4
            {
                get { return new SqlParameter("@CODETABLE4", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable5
            /// </summary>
            public static SqlParameter CodeTable5
            {
                get { return new SqlParameter("@CODETABLE5", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeTable6
            /// </summary>
            public static SqlParameter CodeTable6
            {
                // Last of the numbered table parameters; a procedure expecting a seventh would
                // need another property added in the same pattern.
                get { return new SqlParameter("@CODETABLE6", SqlDbType.NVarChar); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe TitreMouvement
        /// </summary>
        public static class TitreMouvement
        {
            /// <summary>
            /// TitreMvtId
            /// </summary>
            public static SqlParameter TitreMvtId
            {
                // The movement-title key is a Guid parameter; value and direction are set by the
                // caller.
                get { return new SqlParameter("@TITREMVTID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// TitreMvtDetailId
            /// </summary>
            public static SqlParameter TitreMvtDetailId
            {
                // Same name and type as TitreMvtDetail.TitreMvtDetailId; both nested classes
                // return equivalent parameters.
                get { return new SqlParameter("@TITREMVTDETAILID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// TypeTitreMvtId
            /// </summary>
            public static SqlParameter TypeTitreMvtId
            {
                // The type of movement is passed as a Guid here, while TypeTitreMvtSpecifique
                // below passes a type as text under a separate name.
                get { return new SqlParameter("@TYPETITREMVTID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// DestAdresseId
            /// </summary>
            public static SqlParameter DestAdresseId
            {
                get { return new SqlParameter("@DESTADRESSEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// LieuLivrAdresseId
            /// </summary>
            public static SqlParameter LieuLivrAdresseId
            {
                get { return new SqlParameter("@LIEULIVRADRESSEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// TranspAdresseId
            /// </summary>
            public static SqlParameter TranspAdresseId
            {
                get { return new SqlParameter("@TRANSPADRESSEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Certificat1
            /// </summary>
            public static SqlParameter Certificat1
            {
                // The three certificate parameters are distinct names, all NVarChar and sized from
                // their values.
                get { return new SqlParameter("@CERTIFICAT1", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Certificat2
            /// </summary>
            public static SqlParameter Certificat2
            {
                get { return new SqlParameter("@CERTIFICAT2", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Certificat3
            /// </summary>
            public static SqlParameter Certificat3
            {
                get { return new SqlParameter("@CERTIFICAT3", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DtApurement
            /// </summary>
            public static SqlParameter DtApurement
            {
                // SqlDbType.DateTime keeps SQL Server datetime limits: values before 1753-01-01
                // raise an error, so DateTime.MinValue cannot be sent, and times round to 1/300
                // second, so 10:15:30.125 is stored as 10:15:30.127.
                get { return new SqlParameter("@DTAPUREMENT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// DtEnlev
            /// </summary>
            public static SqlParameter DtEnlev
            {
                // Same DateTime limits and rounding as the clearance date apply to this date.
                get { return new SqlParameter("@DTENLEV", SqlDbType.DateTime); }
            }

            /// <summary>
            /// DtDocument
            /// </summary>
            public static SqlParameter DtDocument
            {
                get { return new SqlParameter("@DTDOCUMENT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// DureeTransp
            /// </summary>
            public static SqlParameter DureeTransp
            {
                // Transport duration is an Int; the unit it is counted in is carried by
                // DureeTranspType, not by this parameter.
                get { return new SqlParameter("@DUREETRANSP", SqlDbType.Int); }
            }

            /// <summary>
            /// NrProcSecours
            /// </summary>
            public static SqlParameter NrProcSecours
            {
                get { return new SqlParameter("@NRPROCSECOURS", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrCRA
            /// </summary>
            public static SqlParameter NrCRA
            {
                get { return new SqlParameter("@NRCRA", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuExpeNrAccise
            /// </summary>
            public static SqlParameter LieuExpeNrAccise
            {
                get { return new SqlParameter("@LIEUEXPENRACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// ExpediteurNrAccise
            /// </summary>
            public static SqlParameter ExpediteurNrAccise
            {
                get { return new SqlParameter("@EXPEDITEURNRACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DureeTranspType
            /// </summary>
            public static SqlParameter DureeTranspType
            {
                // NChar is fixed-length Unicode; the length comes from the value when none is set.
                get { return new SqlParameter("@DUREETRANSPTYPE", SqlDbType.NChar); }
            }

            /// <summary>
            /// EstEnlevPropriete
            /// </summary>
            public static SqlParameter EstEnlevPropriete
            {
                // Bit flag sent as 1 for true and 0 for false.
                get { return new SqlParameter("@ESTENLEVPROPRIETE", SqlDbType.Bit); }
            }

            /// <summary>
            /// HeureEnlev
            /// </summary>
            public static SqlParameter HeureEnlev
            {
                // Unlike the other dates this one uses DateTime2, which accepts years from 1 to
                // 9999 and keeps 100-nanosecond precision, so DateTime.MinValue and fractional
                // seconds pass through without rounding.
                get { return new SqlParameter("@HEUREENLEV", SqlDbType.DateTime2); }
            }

            /// <summary>
            /// The destination place is sent as free text under its own name, distinct from the
            /// address Guid parameters above.
            /// </summary>
            public static SqlParameter LieuDeDestination
            {
                get { return new SqlParameter("@LIEUDEDESTINATION", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Separate text parameter for the intermediate destination; the caller sets it
            /// independently of LieuDeDestination.
            /// </summary>
            public static SqlParameter LieuDeDestinationVia
            {
                get { return new SqlParameter("@LIEUDEDESTINATIONVIA", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// The dispatch place is text, unlike LieuExpeNrAccise, which carries an excise number.
            /// </summary>
            public static SqlParameter LieuDExpedition
            {
                get { return new SqlParameter("@LIEUDEXPEDITION", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrAchat
            /// </summary>
            public static SqlParameter NrAchat
            {
                get { return new SqlParameter("@NRACHAT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrBordereau
            /// </summary>
            public static SqlParameter NrBordereau
            {
                get { return new SqlParameter("@NRBORDEREAU", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrImmat
            /// </summary>
            public static SqlParameter NrImmat
            {
                get { return new SqlParameter("@NRIMMAT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Decimal with precision and scale inferred from the value.
            /// </summary>
            public static SqlParameter VolAlcPur
            {
                get { return new SqlParameter("@VOLALCPUR", SqlDbType.Decimal); }
            }

            public static SqlParameter Volume
            {
                get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); }
            }

            /// <summary>
            /// Text parameter with the value sized at execution.
            /// </summary>
            public static SqlParameter OrigineExpe
            {
                get { return new SqlParameter("@ORIGINEEXPE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Carries a movement type as text, separate from the Guid in TypeTitreMvtId.
            /// </summary>
            public static SqlParameter TypeTitreMvtSpecifique
            {
                get { return new SqlParameter("@TYPETITREMVTSPECIFIQUE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// ModeTransport
            /// </summary>
            public static SqlParameter ModeTransport
            {
                // The transport parameters that follow are all NVarChar, sized from the values
                // assigned.
                get { return new SqlParameter("@MODETRANSPORT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// ModeTranspInfosCompl
            /// </summary>
            public static SqlParameter ModeTranspInfosCompl
            {
                get { return new SqlParameter("@MODETRANSPINFOSCOMPL", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// TypeGarant
            /// </summary>
            public static SqlParameter TypeGarant
            {
                get { return new SqlParameter("@TYPEGARANT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// OrganTransport
            /// </summary>
            public static SqlParameter OrganTransport
            {
                get { return new SqlParameter("@ORGANTRANSPORT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// UniteTransport
            /// </summary>
            public static SqlParameter UniteTransport
            {
                get { return new SqlParameter("@UNITETRANSPORT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// TypeDestination
            /// </summary>
            public static SqlParameter TypeDestination
            {
                get { return new SqlParameter("@TYPEDESTINATION", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuLivrTitre
            /// </summary>
            public static SqlParameter LieuLivrTitre
            {
                // The delivery-place name parts and identifiers are each separate NVarChar
                // parameters; none of them is derived from LieuLivrAdresseId.
                get { return new SqlParameter("@LIEULIVRTITRE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuLivrNom
            /// </summary>
            public static SqlParameter LieuLivrNom
            {
                get { return new SqlParameter("@LIEULIVRNOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuLivrPrenom
            /// </summary>
            public static SqlParameter LieuLivrPrenom
            {
                get { return new SqlParameter("@LIEULIVRPRENOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuLivrNrAccise
            /// </summary>
            public static SqlParameter LieuLivrNrAccise
            {
                get { return new SqlParameter("@LIEULIVRNRACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// LieuLivrNrTVA
            /// </summary>
            public static SqlParameter LieuLivrNrTVA
            {
                get { return new SqlParameter("@LIEULIVRNRTVA", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DestTitre
            /// </summary>
            public static SqlParameter DestTitre
            {
                // The recipient's name parts and numbers follow the same pattern as the
                // delivery-place group, each under its own name.
                get { return new SqlParameter("@DESTTITRE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DestNom
            /// </summary>
            public static SqlParameter DestNom
            {
                get { return new SqlParameter("@DESTNOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DestPrenom
            /// </summary>
            public static SqlParameter DestPrenom
            {
                get { return new SqlParameter("@DESTPRENOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DestNrAccise
            /// </summary>
            public static SqlParameter DestNrAccise
            {
                get { return new SqlParameter("@DESTNRACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DestNrTVA
            /// </summary>
            public static SqlParameter DestNrTVA
            {
                get { return new SqlParameter("@DESTNRTVA", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// TranspTitre
            /// </summary>
            public static SqlParameter TranspTitre
            {
                get { return new SqlParameter("@TRANSPTITRE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NrDocument
            /// </summary>
            public static SqlParameter NrDocument
            {
                // Identical in name and type to Document.NrDocument.
                get { return new SqlParameter("@NRDOCUMENT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// EntrFiscId
            /// </summary>
            public static SqlParameter EntrFiscId
            {
                // Guid parameter; a null value must be sent as DBNull.Value.
                get { return new SqlParameter("@ENTRFISCID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// EstClientCEE
            /// </summary>
            public static SqlParameter EstClientCEE
            {
                // Bit flag: true is sent as 1 and false as 0.
                get { return new SqlParameter("@ESTCLIENTCEE", SqlDbType.Bit); }
            }

            /// <summary>
            /// Transporter surname, sent as text alongside TranspTitre and TranspPrenom.
            /// </summary>
            public static SqlParameter TranspNom
            {
                get { return new SqlParameter("@TRANSPNOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Transporter first name, a separate text parameter.
            /// </summary>
            public static SqlParameter TranspPrenom
            {
                get { return new SqlParameter("@TRANSPPRENOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// TranspNrAccise
            /// </summary>
            public static SqlParameter TranspNrAccise
            {
                get { return new SqlParameter("@TRANSPNRACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// TranspNrTVA
            /// </summary>
            public static SqlParameter TranspNrTVA
            {
                get { return new SqlParameter("@TRANSPNRTVA", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// The movement-title number is text, distinct from the TitreMvtId Guid key.
            /// </summary>
            public static SqlParameter NrTitreMvt
            {
                get { return new SqlParameter("@NRTITREMVT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// MoyenTransp
            /// </summary>
            public static SqlParameter MoyenTransp
            {
                get { return new SqlParameter("@MOYENTRANSP", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// RepreFiscId
            /// </summary>
            public static SqlParameter RepreFiscId
            {
                // The fiscal representative, competent authority and customs office are each
                // referenced by Guid.
                get { return new SqlParameter("@REPREFISCID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// AutoriteCompId
            /// </summary>
            public static SqlParameter AutoriteCompId
            {
                get { return new SqlParameter("@AUTORITECOMPID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// BureauDouaneId
            /// </summary>
            public static SqlParameter BureauDouaneId
            {
                get { return new SqlParameter("@BUREAUDOUANEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// NrBureauDouane
            /// </summary>
            public static SqlParameter NrBureauDouane
            {
                // The customs office number is text, passed separately from BureauDouaneId.
                get { return new SqlParameter("@NRBUREAUDOUANE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NumUT
            /// </summary>
            public static SqlParameter NumUT
            {
                get { return new SqlParameter("@NUMUT", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NumEORI
            /// </summary>
            public static SqlParameter NumEORI
            {
                // Its name is in mixed case, unlike the other parameter names of this class, and
                // is sent exactly as written.
                get { return new SqlParameter("@NumEORI", SqlDbType.NVarChar); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe TitreMvtDetail
        /// </summary>
        public static class TitreMvtDetail
        {
            /// <summary>
            /// TitreMvtDetailId
            /// </summary>
            public static SqlParameter TitreMvtDetailId
            {
                // Key of the line record; equivalent to TitreMouvement.TitreMvtDetailId.
                get { return new SqlParameter("@TITREMVTDETAILID", SqlDbType.UniqueIdentifier); }
            }
            
            /// <summary>
            /// NomenUE
            /// </summary>
            public static SqlParameter NomenUE
            {
                // The product description parameters that follow are NVarChar and sized from their
                // values.
                get { return new SqlParameter("@NOMENUE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DescCommerciale
            /// </summary>
            public static SqlParameter DescCommerciale
            {
                get { return new SqlParameter("@DESCCOMMERCIALE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeProduitAccise
            /// </summary>
            public static SqlParameter CodeProduitAccise
            {
                get { return new SqlParameter("@CODEPRODUITACCISE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CategProduitVinicole
            /// </summary>
            public static SqlParameter CategProduitVinicole
            {
                get { return new SqlParameter("@CATEGPRODUITVINICOLE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// DesignationCommerciale
            /// </summary>
            public static SqlParameter DesignationCommerciale
            {
                get { return new SqlParameter("@DESIGNATIONCOMMERCIALE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Quantite
            /// </summary>
            public static SqlParameter Quantite
            {
                // SqlDbType.Float is an 8-byte double, so quantities are binary floating point:
                // 0.1 has no exact representation, unlike the Decimal parameters in this file.
                get { return new SqlParameter("@QUANTITE", SqlDbType.Float); }
            }

            /// <summary>
            /// TypeCol
            /// </summary>
            public static SqlParameter TypeCol
            {
                get { return new SqlParameter("@TYPECOL", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// NbCol
            /// </summary>
            public static SqlParameter NbCol
            {
                // Number of packages as a 32-bit int.
                get { return new SqlParameter("@NBCOL", SqlDbType.Int); }
            }

            /// <summary>
            /// PoidsB
            /// </summary>
            public static SqlParameter PoidsB
            {
                // Gross weight is Decimal with precision and scale from the value; nothing here
                // checks it against PoidsN.
                get { return new SqlParameter("@POIDSB", SqlDbType.Decimal); }
            }

            /// <summary>
            /// PoidsN
            /// </summary>
            public static SqlParameter PoidsN
            {
                get { return new SqlParameter("@POIDSN", SqlDbType.Decimal); }
            }

            /// <summary>
            /// Degre
            /// </summary>
            public static SqlParameter Degre
            {
                // Float like Quantite, so the strength is a double and not an exact decimal.
                get { return new SqlParameter("@DEGRE", SqlDbType.Float); }
            }

            /// <summary>
            /// Volume
            /// </summary>
            public static SqlParameter Volume
            {
                // Float here, while TitreMouvement.Volume builds "@VOLUME" as Decimal; pick the
                // class that matches the procedure's declared type.
                get { return new SqlParameter("@VOLUME", SqlDbType.Float); }
            }

            /// <summary>
            /// Unite
            /// </summary>
            public static SqlParameter Unite
            {
                get { return new SqlParameter("@UNITE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// ZoneViti
            /// </summary>
            public static SqlParameter ZoneViti
            {
                get { return new SqlParameter("@ZONEVITI", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// CodeCompl
            /// </summary>
            public static SqlParameter CodeCompl
            {
                get { return new SqlParameter("@CODECOMPL", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// MarFisc
            /// </summary>
            public static SqlParameter MarFisc
            {
                get { return new SqlParameter("@MARFISC", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// VinAlcId
            /// </summary>
            public static SqlParameter VinAlcId
            {
                // Guid reference; the caller supplies the value or DBNull.Value.
                get { return new SqlParameter("@VINALCID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// MvtComptaMatDetailId
            /// </summary>
            public static SqlParameter MvtComptaMatDetailId
            {
                // Guid reference passed by the caller.
                get { return new SqlParameter("@MVTCOMPTAMATDETAILID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Autres informations
            /// </summary>
            public static SqlParameter AutresInformations
            {
                // Free-text parameter sized from the value.
                get { return new SqlParameter("@AUTRESINFORMATIONS", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Indication Origine
            /// </summary>
            public static SqlParameter IndicationOrigine
            {
                // Free-text parameter sized from the value.
                get { return new SqlParameter("@INDICATIONORIGINE", SqlDbType.NVarChar); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe Apurement
        /// </summary>
        public static class Apurement
        {
            /// <summary>
            /// Date de debut
            /// </summary>
            public static SqlParameter DateDebut
            {
                // The period bounds use DateTime, with the same 1753 lower limit and 1/300-second
                // rounding as the movement dates.
                get { return new SqlParameter("@DATEDEBUT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// Date de fin
            /// </summary>
            public static SqlParameter DateFin
            {
                // Nothing here orders the bounds; a DateFin earlier than DateDebut is passed as
                // given.
                get { return new SqlParameter("@DATEFIN", SqlDbType.DateTime); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe Manipulation
        /// </summary>
        public static class Manipulation
        {
            /// <summary>
            /// Id de la manipulation
            /// </summary>
            public static SqlParameter ManipulationId
            {
                // Although named as an identifier, this parameter is NVarChar, so the caller
                // assigns a string, not a Guid.
                get { return new SqlParameter("@MANIPULATIONID", SqlDbType.NVarChar); }
            }
        }

        /// <summary>
        /// Classe permettant de stocker les paramètres de base de données de la classe Gratuite
        /// </summary>
        public static class Gratuite
        {
            /// <summary>
            /// Id de la gratuité
            /// </summary>
            public static SqlParameter GratuiteId
            {
                // Same name and type as DocDetail.GratuiteId.
                get { return new SqlParameter("@GRATUITEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Code de la gratuité
            /// </summary>
            public static SqlParameter Code
            {
                // Equivalent to DonneesRefGAMMA.Code, which produces the same name and type.
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Libelle de la gratuité
            /// </summary>
            public static SqlParameter Libelle
            {
                // Label text, with its size taken from the value at execution.
                get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); }
            }
        }
    }
}
