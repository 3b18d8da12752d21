/*
 * Builds the SqlClient parameter objects used by the shipment SQL commands, grouped into nested
 * static classes so that each group holds the names and SQL Server types one table or family of
 * commands expects. Each property getter creates a new SqlParameter on every read. The classes
 * therefore hold no shared state, and the caller owns the returned object: it sets Value, plus
 * Direction, Precision or Scale where needed, and adds the object to one command. Several groups
 * repeat a name such as @EXPEDITIONID, @COLISAGEID or @NRDEBUT, so those properties all bind the
 * same placeholder whichever group supplies them.
 */
namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Définit les paramètres sql
    /// </summary>
    public static class ParametresSQLExpeditions
    {
        /// <summary>
        /// Entité EXPParam
        /// </summary>
        public static class EXPParam
        {
            #region ParametresSQL EXPParam
            /// <summary>
            /// paramètre ID
            /// </summary>
            public static SqlParameter Id
            {
                get
                {
                    // Every read returns a fresh object. A cached one would break on the second
                    // command, because SqlClient will not add a SqlParameter that another
                    // command's collection already holds. The same @Id name and type are also
                    // built by EXPColisIdentite.Id, so one command should take only one of the
                    // two.
                    return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// Paramètre IdDomaine
            /// </summary>
            public static SqlParameter DomaineId
            {
                get
                {
                    // Int carries a 32-bit value, so the caller assigns an int.
                    // EXPParamUniteTransporteur.DomaineId builds the same @DomaineId name and
                    // type, so either property fills the same placeholder.
                    return new SqlParameter("@DomaineId", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpPackLstFormCode
            /// </summary>
            public static SqlParameter ImpPackLstFormCode
            {
                get
                {
                    // The explicit size of 10 limits the characters this NVarChar value sends.
                    // Without a size, SqlClient would infer one from each assigned string instead.
                    // All nine ...FormCode parameters in this class use this same type and size,
                    // so a code longer than ten characters cannot reach the server through any of
                    // them.
                    return new SqlParameter("@ImpPackLstFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpPropColFormCode
            /// </summary>
            public static SqlParameter ImpPropColFormCode
            {
                get
                {
                    // Belongs to one of nine four-part groups in this class: a ...FormCode string,
                    // an ...Actif flag, an ...Nb count and a ...Grp flag. Each printed-document
                    // prefix (PackLst, PropCol, BordExp, EtiquPal, EtiquArt, EtiquCol, PrepProd,
                    // AvisExp, CMR) has all four.
                    return new SqlParameter("@ImpPropColFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpBordExpFormCode
            /// </summary>
            public static SqlParameter ImpBordExpFormCode
            {
                get
                {
                    // Same NVarChar(10) shape as the other form codes. Only the placeholder name
                    // differs, so the SQL text must spell @ImpBordExpFormCode exactly as written
                    // here.
                    return new SqlParameter("@ImpBordExpFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquPalFormCode
            /// </summary>
            public static SqlParameter ImpEtiquPalFormCode
            {
                get
                {
                    // Form code for the EtiquPal group. Its flags and count are ImpEtiquPalActif,
                    // ImpEtiquPalNb and ImpEtiquPalGrp further down.
                    return new SqlParameter("@ImpEtiquPalFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquArtFormCode
            /// </summary>
            public static SqlParameter ImpEtiquArtFormCode
            {
                get
                {
                    // Form code for the EtiquArt group. It pairs with ImpEtiquArtActif,
                    // ImpEtiquArtNb and ImpEtiquArtGrp.
                    return new SqlParameter("@ImpEtiquArtFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquColFormCode
            /// </summary>
            public static SqlParameter ImpEtiquColFormCode
            {
                get
                {
                    // Form code for the EtiquCol group. It pairs with ImpEtiquColActif,
                    // ImpEtiquColNb and ImpEtiquColGrp.
                    return new SqlParameter("@ImpEtiquColFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpPrepProdFormCode
            /// </summary>
            public static SqlParameter ImpPrepProdFormCode
            {
                get
                {
                    // Form code for the PrepProd group, capped at ten characters like the others.
                    return new SqlParameter("@ImpPrepProdFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpAvisExpFormCode
            /// </summary>
            public static SqlParameter ImpAvisExpFormCode
            {
                get
                {
                    // Form code for the AvisExp group. It pairs with ImpAvisExpActif, ImpAvisExpNb
                    // and ImpAvisExpGrp.
                    return new SqlParameter("@ImpAvisExpFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre ImpCMRFormCode
            /// </summary>
            public static SqlParameter ImpCMRFormCode
            {
                get
                {
                    // Last of the nine form codes. Its CMR group is completed by ImpCMRActif,
                    // ImpCMRNb and ImpCMRGrp at the end of this class.
                    return new SqlParameter("@ImpCMRFormCode", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre OptiRemplissage
            /// </summary>
            public static SqlParameter OptiRemplissage
            {
                get
                {
                    // Bit takes a bool value. OptiRemplissage, BonTransp and ImpBonTranspGrp are
                    // the Bit parameters here that stand outside the four-part print groups.
                    return new SqlParameter("@OptiRemplissage", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre RegrpCondi
            /// </summary>
            public static SqlParameter RegrpCondi
            {
                get
                {
                    // Here the value is NVarChar capped at ten characters. The EXPColisage group
                    // instead builds @REGROUPEMENTCONDI as VarChar with no size, so the same kind
                    // of setting travels with a different type and limit depending on which group
                    // builds the command.
                    return new SqlParameter("@RegrpCondi", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre RegrpEmballage
            /// </summary>
            public static SqlParameter RegrpEmballage
            {
                get
                {
                    // Same type and cap as RegrpCondi. EXPColisage.RegroupementEmbal uses a
                    // different name and a sizeless VarChar.
                    return new SqlParameter("@RegrpEmballage", SqlDbType.NVarChar, 10);
                }
            }

            /// <summary>
            /// Paramètre BonTransp
            /// </summary>
            public static SqlParameter BonTransp
            {
                get
                {
                    // A bool flag with no matching form code, count or per-document group in this
                    // class.
                    return new SqlParameter("@BonTransp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpBonTranspGrp
            /// </summary>
            public static SqlParameter ImpBonTranspGrp
            {
                get
                {
                    // ImpBonTranspGrp has no ...FormCode, ...Actif or ...Nb partner. It is a lone
                    // Bit, unlike the ...Grp flags of the nine print groups.
                    return new SqlParameter("@ImpBonTranspGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquColActif
            /// </summary>
            public static SqlParameter ImpEtiquColActif
            {
                get
                {
                    // ...Actif flags are Bit, so the caller assigns true or false. To send SQL
                    // NULL instead, Value must be DBNull.Value, because a null Value is not sent
                    // as NULL by SqlClient.
                    return new SqlParameter("@ImpEtiquColActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquColNb
            /// </summary>
            public static SqlParameter ImpEtiquColNb
            {
                get
                {
                    // ...Nb parameters are Int and take an int count. Nothing here sets a range,
                    // so zero or negative values go through unchanged and any limit must be
                    // enforced by the caller or the SQL.
                    return new SqlParameter("@ImpEtiquColNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquColGrp
            /// </summary>
            public static SqlParameter ImpEtiquColGrp
            {
                get
                {
                    // ...Grp flags are Bit like ...Actif. Each print group therefore carries two
                    // bool values next to its int count.
                    return new SqlParameter("@ImpEtiquColGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquPalActif
            /// </summary>
            public static SqlParameter ImpEtiquPalActif
            {
                get
                {
                    // Actif flag of the EtiquPal group.
                    return new SqlParameter("@ImpEtiquPalActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquPalNb
            /// </summary>
            public static SqlParameter ImpEtiquPalNb
            {
                get
                {
                    // Int count of the EtiquPal group.
                    return new SqlParameter("@ImpEtiquPalNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquPalGrp
            /// </summary>
            public static SqlParameter ImpEtiquPalGrp
            {
                get
                {
                    // Grp flag of the EtiquPal group.
                    return new SqlParameter("@ImpEtiquPalGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquArtActif
            /// </summary>
            public static SqlParameter ImpEtiquArtActif
            {
                get
                {
                    // Actif flag of the EtiquArt group.
                    return new SqlParameter("@ImpEtiquArtActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquArtNb
            /// </summary>
            public static SqlParameter ImpEtiquArtNb
            {
                get
                {
                    // Int count of the EtiquArt group.
                    return new SqlParameter("@ImpEtiquArtNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpEtiquArtGrp
            /// </summary>
            public static SqlParameter ImpEtiquArtGrp
            {
                get
                {
                    // Grp flag of the EtiquArt group.
                    return new SqlParameter("@ImpEtiquArtGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPropColActif
            /// </summary>
            public static SqlParameter ImpPropColActif
            {
                get
                {
                    // Actif flag of the PropCol group. Its form code is ImpPropColFormCode above.
                    return new SqlParameter("@ImpPropColActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPropColNb
            /// </summary>
            public static SqlParameter ImpPropColNb
            {
                get
                {
                    // Int count of the PropCol group.
                    return new SqlParameter("@ImpPropColNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpPropColGrp
            /// </summary>
            public static SqlParameter ImpPropColGrp
            {
                get
                {
                    // Grp flag of the PropCol group.
                    return new SqlParameter("@ImpPropColGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpBordExpActif
            /// </summary>
            public static SqlParameter ImpBordExpActif
            {
                get
                {
                    // Actif flag of the BordExp group.
                    return new SqlParameter("@ImpBordExpActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpBordExpNb
            /// </summary>
            public static SqlParameter ImpBordExpNb
            {
                get
                {
                    // Int count of the BordExp group.
                    return new SqlParameter("@ImpBordExpNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpBordExpGrp
            /// </summary>
            public static SqlParameter ImpBordExpGrp
            {
                get
                {
                    // Grp flag of the BordExp group.
                    return new SqlParameter("@ImpBordExpGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPrepProdActif
            /// </summary>
            public static SqlParameter ImpPrepProdActif
            {
                get
                {
                    // Actif flag of the PrepProd group.
                    return new SqlParameter("@ImpPrepProdActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPrepProdNb
            /// </summary>
            public static SqlParameter ImpPrepProdNb
            {
                get
                {
                    // Int count of the PrepProd group.
                    return new SqlParameter("@ImpPrepProdNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpPrepProdGrp
            /// </summary>
            public static SqlParameter ImpPrepProdGrp
            {
                get
                {
                    // Grp flag of the PrepProd group.
                    return new SqlParameter("@ImpPrepProdGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPackLstActif
            /// </summary>
            public static SqlParameter ImpPackLstActif
            {
                get
                {
                    // Actif flag of the PackLst group. The form code for PackLst is the first
                    // ...FormCode property of this class.
                    return new SqlParameter("@ImpPackLstActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpPackLstNb
            /// </summary>
            public static SqlParameter ImpPackLstNb
            {
                get
                {
                    // Int count of the PackLst group.
                    return new SqlParameter("@ImpPackLstNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpPackLstGrp
            /// </summary>
            public static SqlParameter ImpPackLstGrp
            {
                get
                {
                    // Grp flag of the PackLst group.
                    return new SqlParameter("@ImpPackLstGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpAvisExpActif
            /// </summary>
            public static SqlParameter ImpAvisExpActif
            {
                get
                {
                    // Actif flag of the AvisExp group.
                    return new SqlParameter("@ImpAvisExpActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpAvisExpNb
            /// </summary>
            public static SqlParameter ImpAvisExpNb
            {
                get
                {
                    // Int count of the AvisExp group.
                    return new SqlParameter("@ImpAvisExpNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpAvisExpGrp
            /// </summary>
            public static SqlParameter ImpAvisExpGrp
            {
                get
                {
                    // Grp flag of the AvisExp group.
                    return new SqlParameter("@ImpAvisExpGrp", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpCMRActif
            /// </summary>
            public static SqlParameter ImpCMRActif
            {
                get
                {
                    // Actif flag of the CMR group.
                    return new SqlParameter("@ImpCMRActif", SqlDbType.Bit);
                }
            }

            /// <summary>
            /// Paramètre ImpCMRNb
            /// </summary>
            public static SqlParameter ImpCMRNb
            {
                get
                {
                    // Int count of the CMR group.
                    return new SqlParameter("@ImpCMRNb", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre ImpCMRGrp
            /// </summary>
            public static SqlParameter ImpCMRGrp
            {
                get
                {
                    // Grp flag of the CMR group, which closes the ninth and last four-part group
                    // of the class.
                    return new SqlParameter("@ImpCMRGrp", SqlDbType.Bit);
                }
            }
            #endregion
        }

        /// <summary>
        /// Entité EXPParamUniteTransporeur
        /// </summary>
        public static class EXPParamUniteTransporteur
        {
            #region ParametresSQL EXPParamTransporeur

            /// <summary>
            /// Paramètre EXPParamGenId
            /// </summary>
            public static SqlParameter EXPParamGenId
            {
                get
                {
                    // UniqueIdentifier expects a Guid value. This name is mixed-case like the
                    // EXPParam names, while most later groups use upper-case names.
                    return new SqlParameter("@EXPParamGenId", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// Paramètre IdDomaine
            /// </summary>
            public static SqlParameter DomaineId
            {
                get
                {
                    // Identical in name and type to EXPParam.DomaineId. The two properties are
                    // interchangeable for one command, but adding both puts two parameters with
                    // one name in the same collection.
                    return new SqlParameter("@DomaineId", SqlDbType.Int);
                }
            }

            /// <summary>
            /// Paramètre TransporteurID
            /// </summary>
            public static SqlParameter TransporteurId
            {
                get
                {
                    // The property is mixed-case, but the placeholder is upper-case
                    // @TRANSPORTEURID. That is the same name and type
                    // DocumentExpedition.TransporteurId builds.
                    return new SqlParameter("@TRANSPORTEURID", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// Paramètre ConditionnementID
            /// </summary>
            public static SqlParameter ConditionnementId
            {
                get
                {
                    // Same name and type as EXPColisageDetail.ConditionnementId, so either one
                    // binds @CONDITIONNEMENTID.
                    return new SqlParameter("@CONDITIONNEMENTID", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// Paramètre COEF
            /// </summary>
            public static SqlParameter Coef
            {
                get
                {
                    // Float corresponds to a double on the .NET side. A coefficient set here keeps
                    // binary floating-point precision rather than the exact decimal precision of
                    // the Decimal parameters used by EXPColisage.
                    return new SqlParameter("@COEF", SqlDbType.Float);
                }
            }

            #endregion
        }

        /// <summary>
        /// Entité Expedition
        /// </summary>
        public static class Expedition
        {
            #region ParametresSQL Expedition
            /// <summary>
            /// paramètre ExpeditionId
            /// </summary>
            public static SqlParameter ExpeditionId
            {
                get
                {
                    // @EXPEDITIONID is also built, with the same UniqueIdentifier type, by
                    // DocumentExpedition.ExpeditionId and EXPColisage.ExpeditionId. Any of the
                    // three fills the same placeholder, but a command should receive only one.
                    return new SqlParameter("@EXPEDITIONID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre Nr
            /// </summary>
            public static SqlParameter Nr
            {
                get
                {
                    // Int, so the caller assigns an int value.
                    return new SqlParameter("@NR", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre DT_EXPEDITION
            /// </summary>
            public static SqlParameter DtExpedition
            {
                get
                {
                    // DateTime sends date and time of day. This differs from the Date parameters
                    // DLUO and DLC in EXPColisageDetail, which keep only the date part.
                    return new SqlParameter("@DTEXPEDITION", System.Data.SqlDbType.DateTime);
                }
            }

            /// <summary>
            /// paramètre CONSIGNESEXPEDITION
            /// </summary>
            public static SqlParameter ConsignesExpedition
            {
                get
                {
                    // No size is given for this NVarChar. SqlClient infers it from each assigned
                    // string, so free text of any length is passed as is.
                    return new SqlParameter("@CONSIGNESEXPEDITION", System.Data.SqlDbType.NVarChar);
                }
            }

            /// <summary>
            /// paramètre CMR
            /// </summary>
            public static SqlParameter CMRDocumentsFournis
            {
                get
                {
                    // The property is CMRDocumentsFournis, but the placeholder it binds is @CMR.
                    // The SQL text must use that short name.
                    return new SqlParameter("@CMR", System.Data.SqlDbType.NVarChar);
                }
            }

            /// <summary>
            /// paramètre COMMENTAIREPALETTE
            /// </summary>
            public static SqlParameter CommentairePalette
            {
                get
                {
                    // Sizeless NVarChar like the other free-text parameters in this group.
                    return new SqlParameter("@COMMENTAIREPALETTE", System.Data.SqlDbType.NVarChar);
                }
            }
            #endregion

        }

        /// <summary>
        /// Entité Palettisation
        /// </summary>
        public static class Palettisation
        {
            /// <summary>
            /// paramètre NRDEBUT
            /// </summary>
            public static SqlParameter NrDebut
            {
                get
                {
                    // @NRDEBUT and @NRFIN are also built by EXPColisage with the same Int type. A
                    // command mixing both groups binds one placeholder of each name.
                    return new SqlParameter("@NRDEBUT", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre NRFIN
            /// </summary>
            public static SqlParameter NrFin
            {
                get
                {
                    // Int end of the range that starts with NrDebut. Nothing here checks that it
                    // is not below the start, so any ordering rule lives in the caller or the SQL.
                    return new SqlParameter("@NRFIN", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre PALETTEID
            /// </summary>
            public static SqlParameter PaletteId
            {
                get
                {
                    // UniqueIdentifier, so the caller assigns a Guid.
                    return new SqlParameter("@PALETTEID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre CAPACITETHEORIQUE
            /// </summary>
            public static SqlParameter CapaciteTheorique
            {
                get
                {
                    // Here @CAPACITETHEORIQUE is Float and takes a double.
                    // EXPColisage.CapaciteTheorique builds the same name as Decimal, so the CLR
                    // type to assign depends on which property the caller reads.
                    return new SqlParameter("@CAPACITETHEORIQUE", System.Data.SqlDbType.Float);
                }
            }

            /// <summary>
            /// paramètre NBPALETTES
            /// </summary>
            public static SqlParameter NbPalettes
            {
                get
                {
                    // Int count, with no range enforced by this code.
                    return new SqlParameter("@NBPALETTES", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre TARE
            /// </summary>
            public static SqlParameter Tare
            {
                get
                {
                    // Float, so the tare is passed as a double. EXPColisage.TareEmballage uses
                    // Decimal under a different name.
                    return new SqlParameter("@TARE", System.Data.SqlDbType.Float);
                }
            }

            /// <summary>
            /// paramètre COMMENTAIRE
            /// </summary>
            public static SqlParameter Commentaire
            {
                get
                {
                    // Sizeless NVarChar: the length comes from each assigned value.
                    return new SqlParameter("@COMMENTAIRE", System.Data.SqlDbType.NVarChar);
                }
            }
        }

        /// <summary>
        /// Entité PalettisationDetail
        /// </summary>
        public static class PalettisationDetail
        {
            /// <summary>
            /// paramètre PALETTISATIONID
            /// </summary>
            public static SqlParameter PalettisationId
            {
                get
                {
                    // UniqueIdentifier key given as a Guid.
                    return new SqlParameter("@PALETTISATIONID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre COLISAGEID
            /// </summary>
            public static SqlParameter ColisageId
            {
                get
                {
                    // Same @COLISAGEID name and type as EXPColisage.ColisageId and
                    // EXPColisageDetail.ColisageId.
                    return new SqlParameter("@COLISAGEID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre NBCOLIS
            /// </summary>
            public static SqlParameter NbColis
            {
                get
                {
                    // Same @NBCOLIS name and Int type as EXPColisage.NbColis.
                    return new SqlParameter("@NBCOLIS", System.Data.SqlDbType.Int);
                }
            }
        }

        /// <summary>
        /// Entité PaletteIdentite
        /// </summary>
        public static class PaletteIdentite
        {
            /// <summary>
            /// paramètre NRPALETTE
            /// </summary>
            public static SqlParameter NrPalette
            {
                get
                {
                    // Int, so the caller assigns an int.
                    return new SqlParameter("@NRPALETTE", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre SSCC
            /// </summary>
            public static SqlParameter SSCC
            {
                get
                {
                    // This NVarChar has no size, unlike EXPColisIdentite.Sscc, which caps @Sscc at
                    // sixty characters. The two identities can therefore accept values of
                    // different lengths.
                    return new SqlParameter("@SSCC", System.Data.SqlDbType.NVarChar);
                }
            }
        }

        /// <summary>
        /// Entité DocumentExpedition
        /// </summary>
        public static class DocumentExpedition
        {
            /// <summary>
            /// paramètre ESTETIQUETTECOLISEDITEE
            /// </summary>
            public static SqlParameter EstEtiquetteColisEditee
            {
                get
                {
                    // Each Est... property of this group is Bit and takes a bool. Leaving Value
                    // null does not send SQL NULL; DBNull.Value is needed for that.
                    return new SqlParameter("@ESTETIQUETTECOLISEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTPREPARATIONPRODUITSEDITEE
            /// </summary>
            public static SqlParameter EstPreparationProduitsEditee
            {
                get
                {
                    // Bool flag, built the same way as the other Est... flags in this group.
                    return new SqlParameter("@ESTPREPARATIONPRODUITSEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTBORDEREAUEXPEDITIONEDITEE
            /// </summary>
            public static SqlParameter EstBordereauExpeditionEditee
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTBORDEREAUEXPEDITIONEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTPROPOSITIONCOLISAGEEDITEE
            /// </summary>
            public static SqlParameter EstPropositionColisageEditee
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTPROPOSITIONCOLISAGEEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTETIQUETTEPALETTEEDITEE
            /// </summary>
            public static SqlParameter EstEtiquettePaletteEditee
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTETIQUETTEPALETTEEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTPACKINGLISTEDITEE
            /// </summary>
            public static SqlParameter EstPackingListEditee
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTPACKINGLISTEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTAVISEXPEDITIONEDITEE
            /// </summary>
            public static SqlParameter EstAvisExpeditionEditee
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTAVISEXPEDITIONEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTDAADSAEDITEE
            /// </summary>
            public static SqlParameter EstDAADSAEditee
            {
                get
                {
                    // Bool flag. The placeholder name must match @ESTDAADSAEDITEE exactly as
                    // spelled here.
                    return new SqlParameter("@ESTDAADSAEDITEE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre ESTEXPEDIE
            /// </summary>
            public static SqlParameter EstExpedie
            {
                get
                {
                    // Bool flag, the last Est... Bit parameter before the date and key parameters
                    // of this group.
                    return new SqlParameter("@ESTEXPEDIE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre DTLIVRAISON
            /// </summary>
            public static SqlParameter DtLivraison
            {
                get
                {
                    // DateTime, so the time of day is kept along with the date.
                    return new SqlParameter("@DTLIVRAISON", System.Data.SqlDbType.DateTime);
                }
            }

            /// <summary>
            /// paramètre TRANSPORTEURID
            /// </summary>
            public static SqlParameter TransporteurId
            {
                get
                {
                    // Same name and type as EXPParamUniteTransporteur.TransporteurId.
                    return new SqlParameter("@TRANSPORTEURID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre EXPEDITIONID
            /// </summary>
            public static SqlParameter ExpeditionId
            {
                get
                {
                    // One of three identical @EXPEDITIONID builders, next to
                    // Expedition.ExpeditionId and EXPColisage.ExpeditionId.
                    return new SqlParameter("@EXPEDITIONID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre DOCUMENTID
            /// </summary>
            public static SqlParameter DocumentId
            {
                get
                {
                    // Same @DOCUMENTID name and type as EXPColisage.DocumentId.
                    return new SqlParameter("@DOCUMENTID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre NRORDRE
            /// </summary>
            public static SqlParameter NrOrdre
            {
                get
                {
                    // Same @NRORDRE name and Int type as EXPColisageDetail.NrOrdre.
                    return new SqlParameter("@NRORDRE", System.Data.SqlDbType.Int);
                }
            }
        }

        /// <summary>
        /// Entité EXPColisage
        /// </summary>
        public static class EXPColisage
        {
            /// <summary>
            /// paramètre COLISAGEID
            /// </summary>
            public static SqlParameter ColisageId
            {
                get
                {
                    // UniqueIdentifier, so the caller assigns a Guid. The name is shared with
                    // PalettisationDetail and EXPColisageDetail.
                    return new SqlParameter("@COLISAGEID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre NBCOLIS
            /// </summary>
            public static SqlParameter NbColis
            {
                get
                {
                    // Int count under the same name as PalettisationDetail.NbColis.
                    return new SqlParameter("@NBCOLIS", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre NRDEBUT
            /// </summary>
            public static SqlParameter NrDebut
            {
                get
                {
                    // Same name and Int type as Palettisation.NrDebut.
                    return new SqlParameter("@NRDEBUT", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre NRFIN
            /// </summary>
            public static SqlParameter NrFin
            {
                get
                {
                    // Same name and Int type as Palettisation.NrFin.
                    return new SqlParameter("@NRFIN", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre EMBALLAGEID
            /// </summary>
            public static SqlParameter EmballageId
            {
                get
                {
                    // UniqueIdentifier key, assigned as a Guid.
                    return new SqlParameter("@EMBALLAGEID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre EXPEDITIONID
            /// </summary>
            public static SqlParameter ExpeditionId
            {
                get
                {
                    // Third builder of @EXPEDITIONID, alongside Expedition and DocumentExpedition.
                    return new SqlParameter("@EXPEDITIONID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre DOCUMENTID
            /// </summary>
            public static SqlParameter DocumentId
            {
                get
                {
                    // Same name and type as DocumentExpedition.DocumentId.
                    return new SqlParameter("@DOCUMENTID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre REGROUPEMENTCONDI
            /// </summary>
            public static SqlParameter RegroupementCondi
            {
                get
                {
                    // VarChar with no size: non-Unicode text whose length SqlClient infers from
                    // the value. This contrasts with EXPParam.RegrpCondi, which is NVarChar capped
                    // at ten characters.
                    return new SqlParameter("@REGROUPEMENTCONDI", System.Data.SqlDbType.VarChar);
                }
            }

            /// <summary>
            /// paramètre REGROUPEMENTEMBAL
            /// </summary>
            public static SqlParameter RegroupementEmbal
            {
                get
                {
                    // Sizeless VarChar, the counterpart of EXPParam.RegrpEmballage, which is
                    // NVarChar(10).
                    return new SqlParameter("@REGROUPEMENTEMBAL", System.Data.SqlDbType.VarChar);
                }
            }

            /// <summary>
            /// paramètre ESTMODIFIABLE
            /// </summary>
            public static SqlParameter EstModifiable
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTMODIFIABLE", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre POIDSBRUT
            /// </summary>
            public static SqlParameter PoidsBrut
            {
                get
                {
                    // Decimal with no precision or scale set here. A caller that needs fixed
                    // values must set them on the returned object.
                    return new SqlParameter("@POIDSBRUT", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre POIDSNET
            /// </summary>
            public static SqlParameter PoidsNet
            {
                get
                {
                    // Decimal, built like PoidsBrut and under the same name as
                    // EXPColisageDetail.PoidsNet.
                    return new SqlParameter("@POIDSNET", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre ESTCOLISAGEMANUEL
            /// </summary>
            public static SqlParameter EstColisageManuel
            {
                get
                {
                    // Bool flag.
                    return new SqlParameter("@ESTCOLISAGEMANUEL", System.Data.SqlDbType.Bit);
                }
            }

            /// <summary>
            /// paramètre CAPACITETHEORIQUE
            /// </summary>
            public static SqlParameter CapaciteTheorique
            {
                get
                {
                    // Decimal here, while Palettisation.CapaciteTheorique builds the same name as
                    // Float. A decimal value suits this property, and a double suits the other.
                    return new SqlParameter("@CAPACITETHEORIQUE", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre TAREEMBALLAGE
            /// </summary>
            public static SqlParameter TareEmballage
            {
                get
                {
                    // Decimal with no precision or scale set.
                    return new SqlParameter("@TAREEMBALLAGE", System.Data.SqlDbType.Decimal);
                }
            }
        }

        /// <summary>
        /// Entité EXPColisageDetail
        /// </summary>
        public static class EXPColisageDetail
        {
            /// <summary>
            /// paramètre COLISAGEDETAILID
            /// </summary>
            public static SqlParameter ColisageDetailId
            {
                get
                {
                    // UniqueIdentifier, so the caller assigns a Guid.
                    return new SqlParameter("@COLISAGEDETAILID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre DOCUMENTDETAILID
            /// </summary>
            public static SqlParameter DocumentDetailId
            {
                get
                {
                    // UniqueIdentifier key, assigned as a Guid.
                    return new SqlParameter("@DOCUMENTDETAILID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre PRODUITID
            /// </summary>
            public static SqlParameter ProduitId
            {
                get
                {
                    // UniqueIdentifier key, assigned as a Guid.
                    return new SqlParameter("@PRODUITID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre LOTID
            /// </summary>
            public static SqlParameter LotId
            {
                get
                {
                    // UniqueIdentifier key, assigned as a Guid.
                    return new SqlParameter("@LOTID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre QTPARCOLIS
            /// </summary>
            public static SqlParameter QtParColis
            {
                get
                {
                    // Decimal, so fractional quantities per package pass unchanged. No precision
                    // or scale is fixed here.
                    return new SqlParameter("@QTPARCOLIS", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre LIBSUBST
            /// </summary>
            public static SqlParameter LibSubt
            {
                get
                {
                    // The property is LibSubt, while the placeholder is @LIBSUBST. The SQL must
                    // use the placeholder's spelling. Sizeless NVarChar.
                    return new SqlParameter("@LIBSUBST", System.Data.SqlDbType.NVarChar);
                }
            }

            /// <summary>
            /// paramètre POIDSBRUT
            /// </summary>
            public static SqlParameter PoidsBrut
            {
                get
                {
                    // Same name and Decimal type as EXPColisage.PoidsBrut, so the two groups
                    // should not both add it to one command.
                    return new SqlParameter("@POIDSBRUT", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre POIDSNET
            /// </summary>
            public static SqlParameter PoidsNet
            {
                get
                {
                    // Same name and Decimal type as EXPColisage.PoidsNet.
                    return new SqlParameter("@POIDSNET", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre CONDITIONNEMENTID
            /// </summary>
            public static SqlParameter ConditionnementId
            {
                get
                {
                    // Same name and type as EXPParamUniteTransporteur.ConditionnementId.
                    return new SqlParameter("@CONDITIONNEMENTID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre COLISAGEID
            /// </summary>
            public static SqlParameter ColisageId
            {
                get
                {
                    // One of three @COLISAGEID builders in this file, all UniqueIdentifier.
                    return new SqlParameter("@COLISAGEID", System.Data.SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre VOLUME
            /// </summary>
            public static SqlParameter Volume
            {
                get
                {
                    // Decimal with no precision or scale set.
                    return new SqlParameter("@VOLUME", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre QUANTITEEQ75
            /// </summary>
            public static SqlParameter QuantiteEq75
            {
                get
                {
                    // Decimal with no precision or scale set.
                    return new SqlParameter("@QUANTITEEQ75", System.Data.SqlDbType.Decimal);
                }
            }

            /// <summary>
            /// paramètre GTIN
            /// </summary>
            public static SqlParameter GTIN
            {
                get
                {
                    // Sizeless NVarChar, so the length comes from each assigned string.
                    return new SqlParameter("@GTIN", System.Data.SqlDbType.NVarChar);
                }
            }

            /// <summary>
            /// paramètre DLUO
            /// </summary>
            public static SqlParameter DLUO
            {
                get
                {
                    // Date keeps only the calendar day: a DateTime value's time of day is not
                    // stored through this parameter.
                    return new SqlParameter("@DLUO", System.Data.SqlDbType.Date);
                }
            }

            /// <summary>
            /// paramètre DLC
            /// </summary>
            public static SqlParameter DLC
            {
                get
                {
                    // Date parameter like DLUO, so only the day part of the value is kept.
                    return new SqlParameter("@DLC", System.Data.SqlDbType.Date);
                }
            }

            /// <summary>
            /// paramètre LIBARID
            /// </summary>
            public static SqlParameter LibarId
            {
                get
                {
                    // Int rather than UniqueIdentifier, unlike most ...Id parameters in this file,
                    // so the caller assigns an int.
                    return new SqlParameter("@LIBARID", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre ARTASSENID
            /// </summary>
            public static SqlParameter ArtAssEnId
            {
                get
                {
                    // Int, like LibarId, rather than a Guid.
                    return new SqlParameter("@ARTASSENID", System.Data.SqlDbType.Int);
                }
            }

            /// <summary>
            /// paramètre NRORDRE
            /// </summary>
            public static SqlParameter NrOrdre
            {
                get
                {
                    // Same name and Int type as DocumentExpedition.NrOrdre.
                    return new SqlParameter("@NRORDRE", System.Data.SqlDbType.Int);
                }
            }
        }

        /// <summary>
        /// Entité EXPColisIdentite
        /// </summary>
        public static class EXPColisIdentite
        {
            /// <summary>
            /// paramètre Id
            /// </summary>
            public static SqlParameter Id
            {
                get
                {
                    // Same @Id name and type as EXPParam.Id. A command should take only one of
                    // them.
                    return new SqlParameter("@Id", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre EXPColisageId
            /// </summary>
            public static SqlParameter EXPColisageId
            {
                get
                {
                    // UniqueIdentifier, so the caller assigns a Guid. The mixed-case name differs
                    // from the upper-case @COLISAGEID used by the colisage groups.
                    return new SqlParameter("@EXPColisageId", SqlDbType.UniqueIdentifier);
                }
            }

            /// <summary>
            /// paramètre Sscc
            /// </summary>
            public static SqlParameter Sscc
            {
                get
                {
                    // The size of 60 limits the characters sent, whereas PaletteIdentite.SSCC
                    // leaves its length to be inferred from the value.
                    return new SqlParameter("@Sscc", SqlDbType.NVarChar, 60);
                }
            }

            /// <summary>
            /// paramètre NrColis
            /// </summary>
            public static SqlParameter NrColis
            {
                get
                {
                    // Int, so the caller assigns an int. Nothing in this code checks its range.
                    return new SqlParameter("@NrColis", SqlDbType.Int);
                }
            }
        }
    }
}
