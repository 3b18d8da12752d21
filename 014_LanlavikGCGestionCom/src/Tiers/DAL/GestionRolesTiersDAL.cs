/*
 * Works out, for a set of third-party ids, which of eight roles each one holds in the current
 * domain: client, collaborator, depot, supplier, representative, fiscal representative, carrier
 * and seller. ObtenirRoles runs one query that tests every id against each role's table name in
 * GCGestCom.Tiers and folds the matches into one row per id. ObtenirTiersRolesDepuisReader then
 * turns each row into a RolesTiers whose flags are true where the role column is non-empty. Ids
 * with no matching Tiers row in the domain get no entry in the returned dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Entities;
using Tools.IP.GC;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    internal static class GestionRolesTiersDAL
    {
        /// <summary>
        /// Returns a dictionary keyed by tiers id. The dictionary is created before the session
        /// opens, so callers get an empty dictionary rather than null when no id matches.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid , RolesTiers>> ObtenirRoles( IEnumerable<Guid> tiersIds )
        {
            var result = new BusinessResult<Dictionary<Guid , RolesTiers>>();
            result.Value = new Dictionary<Guid , RolesTiers>();

            using ( GCDataAccessSession session = new GCDataAccessSession( result , typeof(GestionRolesTiersDAL) ) )
            {
                // Each UNION ALL branch keeps the Tiers rows whose NomTable names one role table
                // and writes that name into its own column, with '' in the other seven. GROUP BY
                // Id with MAX then merges the branches, because any non-empty name sorts above ''.
                // Example: an id stored as 'CFGIP.Client' passes only the first branch, so its
                // grouped row has Client = 'CFGIP.Client' and '' in every other column. A row must
                // match both the DomainId and the Value of the table parameter, as well as
                // @DomaineId.
                using ( var command = session.CreateSqlCommand( @"with cte AS
                (
	                select Id, NomTable AS Client, '' AS Collaborateur, '' AS Depot, '' AS Fournisseur , '' AS Representant , '' AS RepresentantFiscal, '' AS Transporteur, '' AS Vendeur
		                from GCGestCom.Tiers T
		                inner join @CLIENTSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'CFGIP.Client'
	                UNION ALL
	                select Id, '', NomTable, '', '', '', '', '', ''
		                from GCGestCom.Tiers T
		                INNER JOIN @COLLABORATEURSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'CFGIP.Collaborateur'
	                UNION ALL
	                select Id, '', '', NomTable, '', '', '', '', ''
		                from GCGestCom.Tiers T
		                inner join @DEPOTSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'GCGestCom.Depot'
	                UNION ALL
	                select Id, '', '', '', NomTable, '', '', '', ''
		                from GCGestCom.Tiers T
		                inner join @FOURNISSEURSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'CFGIP.Fournisseur'
	                UNION ALL
	                select Id, '', '', '', '', NomTable, '', '', ''
		                from GCGestCom.Tiers T 
		                inner join @REPRESENTANTSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'GCGestCom.Representant'
	                UNION ALL
	                select Id, '', '', '', '', '', NomTable, '', ''
		                from GCGestCom.Tiers T
		                inner join @REPRESENTANTSFISCALIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'GCGestCom.RepresentantFiscal'
	                UNION ALL
	                select Id, '', '', '', '', '', '', NomTable, ''
		                from GCGestCom.Tiers T
		                inner join @TRANSPORTEURSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'GCGestCom.Transporteur'
	                UNION ALL
	                select Id, '', '', '', '', '', '', '', NomTable
		                from GCGestCom.Tiers T	
		                inner join @VENDEURSIDS TIERSIDS ON TIERSIDS.DomainId = T.DomaineId AND TIERSIDS.Value = T.Id
		                where DomaineId=@DomaineId AND NomTable = 'GCGestCom.Vendeur' 
                )
                SELECT 
	                Id ,
	                MAX(Client) AS Client , 
	                MAX(Collaborateur) AS Collaborateur , 
	                MAX(Depot) AS Depot , 
	                MAX(Fournisseur) AS Fournisseur , 
	                MAX(Representant) AS Representant , 
	                MAX(RepresentantFiscal) AS RepresentantFiscal , 
	                MAX(Transporteur) AS Transporteur , 
	                MAX(Vendeur) AS Vendeur  
                from cte
                group by Id") )
                {
                    // The command starts with no parameters and then receives the domain plus
                    // eight table parameters, one for each name the query uses.
                    command.ClearParams();

                    command.SetParam( "@DomaineId" , GCService.RenvoyerDomaine() );
                    // The same tiersIds feed all eight table parameters, so each id is tested
                    // against every role; the NomTable filter in each branch decides which role it
                    // gets.
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@CLIENTSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@COLLABORATEURSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@DEPOTSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@FOURNISSEURSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@REPRESENTANTSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@REPRESENTANTSFISCALIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@TRANSPORTEURSIDS" ) );
                    command.SetParam( SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid( tiersIds , "@VENDEURSIDS" ) );

                    using ( DataAccessReaderResult reader = command.ExecuteReader() )
                    {
                        while ( reader.Read() )
                        {
                            // GROUP BY Id yields at most one row per id, so Add never meets a
                            // duplicate key here.
                            result.Value.Add( reader.GetGuidValue( "Id" ) , ObtenirTiersRolesDepuisReader( reader ) );
                        }
                    }
                }

                // Complete is reached only while result reports success, so a query that leaves
                // result in failure ends the session without completing it.
                if ( result.IsSuccess )
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the grouped columns to flags: a role is set when its column holds a table name, and
        /// cleared when the column holds '' or null. Example: a row with only Client filled gives
        /// EstClient true and the seven other flags false.
        /// </summary>
        static RolesTiers ObtenirTiersRolesDepuisReader( DataAccessReaderResult reader )
        {
            return new RolesTiers
            {
                EstClient = !string.IsNullOrEmpty( reader.GetStringValue( "Client" ) ) ,
                EstCollaborateur = !string.IsNullOrEmpty( reader.GetStringValue( "Collaborateur" ) ) ,
                EstDepot = !string.IsNullOrEmpty( reader.GetStringValue( "Depot" ) ) ,
                EstFournisseur = !string.IsNullOrEmpty( reader.GetStringValue( "Fournisseur" ) ) ,
                EstRepresentant = !string.IsNullOrEmpty( reader.GetStringValue( "Representant" ) ) ,
                EstRepresentantFiscal = !string.IsNullOrEmpty( reader.GetStringValue( "RepresentantFiscal" ) ) ,
                EstTransporteur = !string.IsNullOrEmpty( reader.GetStringValue( "Transporteur" ) ) ,
                EstVendeur = !string.IsNullOrEmpty( reader.GetStringValue( "Vendeur" ) )
            };
        }
    }
}
