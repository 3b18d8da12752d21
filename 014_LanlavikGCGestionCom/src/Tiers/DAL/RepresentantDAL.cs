/*
 * Reads and writes sales representatives in GCGestCom.Representant, along with their commission
 * parameters and comments, and looks up the family-of-tiers and client codes linked to them. Every
 * public or internal method follows the same pattern: it creates a result, opens a
 * GCDataAccessSession tied to that result, gets its SQL from a private ObtenirCommand builder,
 * executes it, and calls session.Complete only when result.IsSuccess holds. Every statement binds
 * @DomaineId from GCService.RenvoyerDomaine, so rows belonging to other domains are never read,
 * updated or deleted. Entity fields map to columns with one inversion: Inutilisable is stored as
 * its negation, Actif.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Tools.IP.GC;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static class RepresentantDAL
    {
        #region Sauvegarde

        /// <summary>
        /// Inserts or updates one representative row in a single batch; the returned result carries
        /// no value.
        /// </summary>
        public static BusinessResult SauverRepresentant( Representant representant )
        {
            BusinessResult result = new BusinessResult();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandSauverRepresentant( session , representant ) )
                {
                    command.ExecuteNonQuery();
                }

                if ( result.IsSuccess )
                {
                    // session.Complete is reached only when result.IsSuccess holds after the
                    // command ran, so a failure recorded in result leaves the session uncompleted;
                    // every method below repeats this step.
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandSauverRepresentant ( DataAccessSession session , Representant representant )
        {
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "UPDATE GCGestCom.Representant " +
                    "SET Code = @Code " +
                    ",VisibleDansLesListes = @VisibleDansLesListes " +
                    ",Actif = @Actif " +
                    "WHERE DomaineId = @DomaineId AND Id = @Id " +
                    "IF @@ROWCOUNT=0 " +
                    "BEGIN " +
                    "INSERT INTO GCGestCom.Representant " +
                    "(DomaineId,Id,Code,VisibleDansLesListes,Actif) " +
                    "VALUES (@DomaineId,@Id,@Code,@VisibleDansLesListes,@Actif) " +
                    "END" );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@Id" , representant.Id );
            // Code is written as given; ChargerRepresentantParCode later finds representatives by
            // exact match on this column.
            command.SetParam( "@Code" , representant.Code );
            command.SetParam( "@VisibleDansLesListes" , representant.Visibilite );
            // The table stores activity while the entity stores unusability, so the flag is
            // negated here and negated back in ObtenirRepresentantDepuisReader. Inutilisable =
            // true is written as Actif = false.
            command.SetParam( "@Actif" , !( representant.Inutilisable ) );

            return command;
        }

        /// <summary>
        /// Reports whether a row with this id exists in the current domain. Value is the result of
        /// the first reader.Read: true when the SELECT returned a row, false otherwise.
        /// </summary>
        internal static BusinessResult<bool> ExisteRepresentant( Guid representantId )
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandExisteRepresentant( session , representantId ) )
                {
                    using ( DataAccessReaderResult reader = command.ExecuteReader() )
                    {
                        result.Value = reader.Read();
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandExisteRepresentant(
            DataAccessSession session ,
            Guid representantId )
        {
            // Only existence matters, so a single key column is selected and its value is never
            // read.
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "SELECT DomaineId " +
                    "FROM GCGestCom.Representant " +
                    "WHERE DomaineId = @DomaineId " +
                    "AND Id = @Id " );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@Id" , representantId );

            return command;
        }

        #endregion

        #region Accesseurs au contexte

        /// <summary>
        /// Returns the Code of a FamilleTiers row that points to this representative, or null when
        /// none does. If several families reference it, SELECT TOP 1 without ORDER BY returns one
        /// of them in no fixed order.
        /// </summary>
        internal static BusinessResult<string> ObtenirCodeFamilleTiersAssociee( Guid representantId )
        {
            BusinessResult<string> result = new BusinessResult<string>();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandCodeFamilleTiersAssociee( session, representantId ) )
                {
                    using ( DataAccessReaderResult reader = command.ExecuteReader() )
                    {
                        result.Value = reader.Read() ? reader.GetStringValue( "Code" ) : null;
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandCodeFamilleTiersAssociee(
            DataAccessSession session ,
            Guid representantId )
        {
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "SELECT TOP 1 Code " +
                    "FROM GCGestCom.FamilleTiers " +
                    "WHERE DomaineId = @DomaineId " +
                    "AND RepresentantId = @RepresentantId" );
            // The family must belong to the current domain as well as reference the
            // representative.
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );

            return command;
        }

        /// <summary>
        /// Returns the code of a client whose GCGestCom.Client row names this representative, or
        /// null when there is none.
        /// </summary>
        internal static BusinessResult<string> ObtenirCodeClientAssocie( Guid representantId )
        {
            BusinessResult<string> result = new BusinessResult<string>();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandCodeClientAssocie( session, representantId ) )
                {
                    using ( DataAccessReaderResult reader = command.ExecuteReader() )
                    {
                        result.Value = reader.Read() ? reader.GetStringValue( "Code" ) : null;
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandCodeClientAssocie( DataAccessSession session, Guid representantId )
        {
            // The code comes from CFGIP.Client, joined on TiersId to the GCGestCom.Client row that
            // holds RepresentantId. Only the GCGestCom side is filtered by domain, and the inner
            // join drops clients that have no CFGIP row.
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "SELECT TOP 1 ClientCFGIP.Code " +
                    "FROM GCGestCom.Client ClientGC " +
                    "JOIN CFGIP.Client ClientCFGIP " +
                    "ON ClientGC.Id = ClientCFGIP.TiersId " +
                    "WHERE ClientGC.DomaineId = @DomaineId " +
                    "AND ClientGC.RepresentantId = @RepresentantId" );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );

            return command;
        }

        /// <summary>
        /// Loads the representatives the filter allows, sorted by Code; Value is an empty list, not
        /// null, when nothing matches.
        /// </summary>
        internal static BusinessResult<IEnumerable<Representant>> ChargerRepresentantsAvecFiltre( TiersFiltre filtre )
        {
            var result = new BusinessResult<IEnumerable<Representant>>();
            using ( var session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( var command = ObtenirCommandChargerRepresentantsAvecFiltre( session , filtre ) )
                {
                    using ( var reader = command.ExecuteReader() )
                    {
                        var representants = new List<Representant>();
                        while ( reader.Read() )
                        {
                            // Each row read becomes one Representant, so the list keeps the
                            // query's Code order.
                            representants.Add( ObtenirRepresentantDepuisReader( reader ) );
                        }
                        result.Value = representants;
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the representative with this code in the current domain. Only the first row is
        /// read, and Value is assigned only when a row comes back.
        /// </summary>
        internal static BusinessResult<Representant> ChargerRepresentantParCode( string codeRepresentant )
        {
            var result = new BusinessResult<Representant>();
            using ( var session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( var command = ObtenirCommandChargerRepresentantParCode( session , codeRepresentant ) )
                {
                    using ( var reader = command.ExecuteReader() )
                    {
                        if( reader.Read() )
                            result.Value = ObtenirRepresentantDepuisReader( reader );
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Works like ChargerRepresentantParCode but is keyed on Id; Value is assigned only when a
        /// row comes back.
        /// </summary>
        internal static BusinessResult<Representant> ChargerRepresentantParId( Guid idRepresentant )
        {
            var result = new BusinessResult<Representant>();
            using ( var session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( var command = ObtenirCommandChargerRepresentantParId( session , idRepresentant ) )
                {
                    using ( var reader = command.ExecuteReader() )
                    {
                        if( reader.Read() )
                            result.Value = ObtenirRepresentantDepuisReader( reader );
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// This column list is shared by the three loaders and matches what
        /// ObtenirRepresentantDepuisReader reads. Its leading and trailing spaces keep SELECT and
        /// the following FROM apart when the strings are concatenated.
        /// </summary>
        static string DonnerChampChargerRepresentant()
        {
            return " Id,Code,VisibleDansLesListes,Actif ";
        }
        #endregion

        #region Accesseurs de commandes
        static DataAccessCommand ObtenirCommandChargerRepresentantsAvecFiltre( DataAccessSession session , TiersFiltre filtre )
        {
            var sb = new StringBuilder();
            sb.Append( "SELECT " + DonnerChampChargerRepresentant() );
            sb.Append( "FROM GCGestCom.Representant " );
            sb.Append( "WHERE DomaineId = @DomaineId " );
            if ( !filtre.PrendreInutilisables )
                sb.Append( "AND Actif = @Actif " );
            if ( !filtre.PrendreNonVisibles )
                sb.Append( "AND VisibleDansLesListes = @VisibleDansLesListes " );
            sb.Append( "ORDER BY Code " );

            DataAccessCommand command = session.CreateSqlCommand( sb.ToString() );

            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            // Both parameters are bound in every case. Whenever their clause is present the bound
            // value is true, because each clause is added only when the matching Prendre flag is
            // false.
            command.SetParam( "@VisibleDansLesListes" , !filtre.PrendreNonVisibles );
            command.SetParam( "@Actif" , !filtre.PrendreInutilisables );

            return command;
        }

        /// <summary>
        /// Matches the code exactly within the domain; if several rows shared a code,
        /// ChargerRepresentantParCode would read only the first.
        /// </summary>
        static DataAccessCommand ObtenirCommandChargerRepresentantParCode( DataAccessSession session , string codeRepresentant )
        {
            var sb = new StringBuilder();
            sb.Append( "SELECT " + DonnerChampChargerRepresentant() );
            sb.Append( "FROM GCGestCom.Representant " );
            sb.Append( "WHERE DomaineId = @DomaineId AND Code=@CODE" );

            DataAccessCommand command = session.CreateSqlCommand( sb.ToString() );

            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@Code" , codeRepresentant );

            return command;
        }

        static DataAccessCommand ObtenirCommandChargerRepresentantParId( DataAccessSession session , Guid idRepresentant )
        {
            var sb = new StringBuilder();
            sb.Append( "SELECT " + DonnerChampChargerRepresentant() );
            sb.Append( "FROM GCGestCom.Representant " );
            sb.Append( "WHERE DomaineId = @DomaineId AND Id=@ID" );

            DataAccessCommand command = session.CreateSqlCommand( sb.ToString() );

            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@ID" , idRepresentant );

            return command;
        }
        #endregion

        #region Obtention des entite

        /// <summary>
        /// Maps one reader row to a Representant. When id is supplied it replaces the Id column;
        /// the loaders in this class pass none. Actif is negated back into Inutilisable.
        /// </summary>
        static Representant ObtenirRepresentantDepuisReader( DataAccessReaderResult reader, Guid? id = null )
        {
            var representant = new Representant();
            representant.Id = id ?? reader.GetGuidValue( "Id" );
            representant.Code = reader.GetStringValue( "Code" );
            representant.Visibilite = reader.GetValue<bool>( "VisibleDansLesListes" );
            representant.Inutilisable = !reader.GetValue<bool>( "Actif" );

            return representant;
        }
        #endregion

        #region Suppression

        /// <summary>
        /// Deletes the representative row. The command executes inside a GCDataAccessSessionDelete
        /// scope built from the session, the command, the schema and table constants and the id,
        /// and that scope is disposed before result is tested. An id that is not stored matches no
        /// row.
        /// </summary>
        internal static BusinessResult SupprimerRepresentant( Guid representantId )
        {
            BusinessResult result = new BusinessResult();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof (RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandSupprimerRepresentant( session , representantId ) )
                {
                    using ( new GCDataAccessSessionDelete(
                        session ,
                        command ,
                        CommonCst.SchemaBDDGC.GCGestCom ,
                        CommonCst.TablesGC.GCGestCom.Representant ,
                        representantId ) )
                    {
                        command.ExecuteNonQuery();
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }
            return result;
        }

        static DataAccessCommand ObtenirCommandSupprimerRepresentant( DataAccessSession session , Guid representantId )
        {
            DataAccessCommand command =
                session.CreateSqlCommand( "DELETE FROM GCGestCom.Representant " +
                    "WHERE DomaineId = @DomaineId AND Id = @Id" );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@Id" , representantId );

            return command;
        }
        #endregion

        #region SuppressionCommentaire

        /// <summary>
        /// Removes every comment row attached to the representative in the current domain; when
        /// there are none, the DELETE affects zero rows.
        /// </summary>
        internal static BusinessResult SupprimerCommentaireRepresentant( Guid representantId )
        {
            BusinessResult result = new BusinessResult();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(RepresentantDAL) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandSupprimerCommentaireRepresentant( session , representantId ) )
                {
                    command.ExecuteNonQuery();
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }
            return result;
        }

        static DataAccessCommand ObtenirCommandSupprimerCommentaireRepresentant(
            DataAccessSession session ,
            Guid representantId )
        {
            DataAccessCommand command =
                session.CreateSqlCommand( "DELETE FROM GCGestCom.RepresentantCommentaire " +
                    "WHERE DomaineId = @DomaineId AND RepresentantId = @RepresentantId");
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );

            return command;
        }
        #endregion

        #region Sauvegarde parametre commission

        internal static BusinessResult SauverParametresCommission( RepresentantParamCommi parametresCommission , Guid representantId )
        {
            BusinessResult result = new BusinessResult();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandSauverParametresCommission( session , parametresCommission , representantId ) )
                {
                    command.ExecuteNonQuery();
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandSauverParametresCommission(
            DataAccessSession session ,
            RepresentantParamCommi parametresCommission ,
            Guid representantId )
        {
            // Example: the first save for a representative updates 0 rows and inserts; later saves
            // update the existing row and skip the INSERT. The INSERT lists the same six value
            // columns as the SET clause plus the two key columns.
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "UPDATE GCGestCom.RepresentantParamCommi " +
                    "SET VersementCommissionId = @VersementCommissionId " +
                    ",BaseCalculCommissionId = @BaseCalculCommissionId " +
                    ",Taux = @Taux " +
                    ",DeduireDroitBase = @DeduireDroitBase " +
                    ",DeduireRistourne = @DeduireRistourne " +
                    ",DeduireFraisPort = @DeduireFraisPort " +
                    "WHERE DomaineId = @DomaineId AND RepresentantId = @RepresentantId " +
                    "IF @@ROWCOUNT=0 " +
                    "BEGIN " +
                    "INSERT INTO GCGestCom.RepresentantParamCommi " +
                    "(DomaineId,RepresentantId,VersementCommissionId,BaseCalculCommissionId,Taux " +
                    ",DeduireDroitBase,DeduireRistourne,DeduireFraisPort) " +
                    "VALUES (@DomaineId,@RepresentantId," +
                    "@VersementCommissionId,@BaseCalculCommissionId,@Taux " +
                    ",@DeduireDroitBase,@DeduireRistourne,@DeduireFraisPort) " +
                    "END" );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );
            command.SetParam( "@VersementCommissionId" , parametresCommission.VersementCommissionId );
            command.SetParam( "@BaseCalculCommissionId" , parametresCommission.BaseCalculCommissionId );
            command.SetParam( "@Taux" , parametresCommission.Taux );
            command.SetParam( "@DeduireDroitBase" , parametresCommission.DeduireDroitBase );
            command.SetParam( "@DeduireRistourne" , parametresCommission.DeduireRistourne );
            command.SetParam( "@DeduireFraisPort" , parametresCommission.DeduireFraisPort );

            return command;
        }
        #endregion

        #region Chargement parametre commission

        /// <summary>
        /// Returns the commission parameters, with Value null when none are stored for the
        /// representative; only the first row is read.
        /// </summary>
        internal static BusinessResult<RepresentantParamCommi> ChargerParametresCommission( Guid representantId )
        {
            BusinessResult<RepresentantParamCommi> result = new BusinessResult<RepresentantParamCommi>();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandChargerParametresCommission( session , representantId ) )
                {
                    using ( DataAccessReaderResult reader = command.ExecuteReader() )
                    {
                        result.Value = reader.Read() ? ObtenirParamCommiDepuisReader( reader ) : null;
                    }
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        static DataAccessCommand ObtenirCommandChargerParametresCommission( DataAccessSession session , Guid representantId )
        {
            // Only the six value columns are selected; the key is not read back because the caller
            // already holds representantId.
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "SELECT VersementCommissionId,BaseCalculCommissionId,Taux,DeduireDroitBase,DeduireRistourne,DeduireFraisPort " +
                    "FROM GCGestCom.RepresentantParamCommi " +
                    "WHERE DomaineId = @DomaineId AND RepresentantId = @RepresentantId " );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );

            return command;
        }

        /// <summary>
        /// The two Id columns are read as strings, Taux as decimal and the three Deduire columns as
        /// bool.
        /// </summary>
        static RepresentantParamCommi ObtenirParamCommiDepuisReader( DataAccessReaderResult reader )
        {
            return new RepresentantParamCommi
            {
                VersementCommissionId = reader.GetStringValue( "VersementCommissionId" ),
                BaseCalculCommissionId = reader.GetStringValue( "BaseCalculCommissionId" ),
                Taux = reader.GetValue<decimal>( "Taux" ),
                DeduireDroitBase = reader.GetValue<bool>( "DeduireDroitBase" ),
                DeduireRistourne = reader.GetValue<bool>( "DeduireRistourne" ),
                DeduireFraisPort = reader.GetValue<bool>( "DeduireFraisPort" )
            };
        }

        #endregion

        #region Suppression parametre commission

        /// <summary>
        /// Deletes the representative's commission parameters in the current domain; with no stored
        /// row, the DELETE affects zero rows.
        /// </summary>
        internal static BusinessResult SupprimerParametresCommission( Guid representantId )
        {
            BusinessResult result = new BusinessResult();
            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof( RepresentantDAL ) ) )
            {
                using ( DataAccessCommand command = ObtenirCommandSupprimerParametresCommission( session , representantId ) )
                {
                    command.ExecuteNonQuery();
                }

                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }
            return result;
        }

        static DataAccessCommand ObtenirCommandSupprimerParametresCommission( DataAccessSession session , Guid representantId )
        {
            DataAccessCommand command =
                session.CreateSqlCommand(
                    "DELETE FROM GCGestCom.RepresentantParamCommi " +
                    "WHERE DomaineId = @DomaineId AND RepresentantId = @RepresentantId" );
            command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
            command.SetParam( "@RepresentantId" , representantId );

            return command;
        }
        #endregion
    }
}
