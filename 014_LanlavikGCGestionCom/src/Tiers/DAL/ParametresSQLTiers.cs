namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Cette classe est une classe statique qui donne accès à tous les paramètres SQL utilisés dans sur la zone Tiers.
    /// </summary>
    public static class ParametresSQLTiers
    {
        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés sur le domaine des Tiers.
        /// </summary>
        public static class Tiers
        {
            /// <summary>
            /// Identifiant du Tiers
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter TiersId
            {
                // Each read builds a new parameter because ADO.NET lets an instance belong to only
                // one command's parameter collection. Adding a shared instance to a second command
                // throws, so never cache these in a field. The caller must set Value on the copy
                // it receives.
                get { return new SqlParameter("@TIERSID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Code du Tiers
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter TiersCode
            {
                // No size is given, so ADO.NET derives the NVarChar length from the assigned value
                // on each execution. Values of different lengths can therefore produce separately
                // cached query plans on the server.
                get { return new SqlParameter("@TIERSCODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Identifiant de la Coordonnee du Tiers
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter CoordonneesId
            {
                // This is a GUID key like TiersId, so assign a Guid or DBNull.Value. A string will
                // not map to UniqueIdentifier.
                get { return new SqlParameter("@COORDONNEESID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Site codes and names go through unsized NVarChar, so their length is taken from the
        /// value. EstSiteCentral is a Bit, so only true, false or DBNull.Value are sent.
        /// </summary>
        public static class Site
        {
            /// <summary>
            /// Identifiant du Site
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter SiteId
            {
                get { return new SqlParameter("@SITEID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Code Site 
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter SiteCode
            {
                get { return new SqlParameter("@SITECODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Nom Site
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter SiteNom
            {
                get { return new SqlParameter("@SITENOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// EstSiteCentral
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstSiteCentral
            {
                // Bit takes a bool. Leaving Value null sends the parameter with no value, so
                // database nulls must be passed as DBNull.Value.
                get { return new SqlParameter("@ESTSITECENTRAL", SqlDbType.Bit); }
            }
        }

        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés sur le domaine des Collaborateurs.
        /// </summary>
        public static class Collaborateur
        {
            /// <summary>
            /// Identifiant du collaborateur
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter CollaborateurId
            {
                get { return new SqlParameter("@COLLABORATEURID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Code du collaborateur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Code
            {
                // The name @CODE is also used by Vendeur.Code, and @NOM and @PRENOM are repeated
                // there too. A collaborator parameter and a salesperson parameter of the same name
                // cannot be added to one command, because the names would clash.
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Nom du collaborateur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Nom
            {
                get { return new SqlParameter("@NOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Prénom du collaborateur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Prenom
            {
                get { return new SqlParameter("@PRENOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Mot de passe du collaborateur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Mdp
            {
                // This is an unsized NVarChar like the other strings, so the length comes from
                // whatever value is assigned.
                get { return new SqlParameter("@MDP", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// EstVendeur 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstVendeur
            {
                get { return new SqlParameter("@ESTVENDEUR", SqlDbType.Bit); }
            }
        }

        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés sur le domaine des Vendeur.
        /// </summary>
        public static class Vendeur
        {
            /// <summary>
            /// Identifiant du vendeur
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter VendeurId
            {
                get { return new SqlParameter("@VENDEURID", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            /// Code du vendeur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Code
            {
                // This carries the same name as Collaborateur.Code, so one command can hold only
                // one of the two.
                get { return new SqlParameter("@CODE", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Nom du vendeur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Nom
            {
                get { return new SqlParameter("@NOM", SqlDbType.NVarChar); }
            }

            /// <summary>
            /// Prénom du vendeur
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Prenom
            {
                get { return new SqlParameter("@PRENOM", SqlDbType.NVarChar); }
            }

        }

        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés sur le domaine des ParamEDISociete.
        /// </summary>
        public static class ParamEDISociete
        {
            /// <summary>
            /// Id du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter Id
            {
                // The type here is UniqueIdentifier, while ContactTiers.Id uses the same name @Id
                // as NVarChar. Pick the one that matches the target column; swapping them changes
                // how the value is converted.
                get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            ///SocieteId du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SocieteId", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            ///CaracExtension du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter CaracExtension
            {
                // The size is fixed at 2 characters. ADO.NET cuts a longer input string to the
                // declared size before sending it, so a 3-character value reaches the database as
                // its first 2 characters with no error.
                get { return new SqlParameter("@CaracExtension", SqlDbType.NVarChar, 2); }
            }

            /// <summary>
            ///PrefixPays du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter PrefixPays
            {
                // The limit is 2 characters, as for CaracExtension, and longer values are cut
                // silently.
                get { return new SqlParameter("@PrefixPays", SqlDbType.NVarChar, 2); }
            }

            /// <summary>
            ///Cnuf du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Cnuf
            {
                // Sized at 20. A 25-character value is sent as its first 20 characters. Changing
                // the size must follow the column definition.
                get { return new SqlParameter("@Cnuf", SqlDbType.NVarChar, 20); }
            }

            /// <summary>
            ///NSeq du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter NSeq
            {
                // The declared length is 20, so longer values are cut before execution. Although
                // the name suggests a number, the value is passed as text.
                get { return new SqlParameter("@NSeq", SqlDbType.NVarChar, 20); }
            }

            /// <summary>
            ///Cip du paramétrage EDI
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter Cip
            {
                // This one also has a 20-character limit that truncates longer values without
                // raising an error.
                get { return new SqlParameter("@Cip", SqlDbType.NVarChar, 20); }
            }
        }

        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés sur le domaine des ContactTiers.
        /// </summary>
        public static class ContactTiers
        {
            /// <summary>
            ///Identifiant du tiers 
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter PersonnePhysiqueTiersId
            {
                // This is a GUID identifying the contact's tiers, and it takes a Guid value.
                get { return new SqlParameter("@PersonnePhysiqueTiersId", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            ///TypeMessInst 
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter TypeMessInstId
            {
                get { return new SqlParameter("@TypeMessInstId", SqlDbType.UniqueIdentifier); }
            }

            /// <summary>
            ///Id 
            /// </summary>
            /// <value>Un paramètre SQL</value>
            public static SqlParameter Id
            {
                // Unlike the other identifiers in this file, this @Id is declared as NVarChar, so
                // a Guid assigned here is sent as text. It clashes by name with ParamEDISociete.Id
                // if both are in one command.
                get { return new SqlParameter("@Id", SqlDbType.NVarChar); }
            }

            /// <summary>
            ///IdentifiantMessInst 
            /// </summary>
            /// <value>Un paramètre SQL de type chaine de caractère</value>
            public static SqlParameter IdentifiantMessInst
            {
                // The text is unsized, so its length follows the value.
                get { return new SqlParameter("@IdentifiantMessInst", SqlDbType.NVarChar); }
            }

            /// <summary>
            ///ResponsableLivraison 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter ResponsableLivraison
            {
                // Each of the following flags is a Bit and expects a bool or DBNull.Value.
                get { return new SqlParameter("@ResponsableLivraison", SqlDbType.Bit); }
            }

            /// <summary>
            ///ResponsableFacturation 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter ResponsableFacturation
            {
                get { return new SqlParameter("@ResponsableFacturation", SqlDbType.Bit); }
            }

            /// <summary>
            ///AccepteContactsComm 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter AccepteContactsComm
            {
                get { return new SqlParameter("@AccepteContactsComm", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireDevis 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireDevis
            {
                // The Estdestinataire flags form a set of per-document switches. The parameter
                // names keep this exact casing, which must match the names used in the SQL text.
                get { return new SqlParameter("@EstdestinataireDevis", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireReserv 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireReserv
            {
                get { return new SqlParameter("@EstdestinataireReserv", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireCommande 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireCommande
            {
                get { return new SqlParameter("@EstdestinataireCommande", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireLivraison 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireLivraison
            {
                get { return new SqlParameter("@EstdestinataireLivraison", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireFacture 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireFacture
            {
                get { return new SqlParameter("@EstdestinataireFacture", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireTicket 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireTicket
            {
                get { return new SqlParameter("@EstdestinataireTicket", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireExpedition 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireExpedition
            {
                get { return new SqlParameter("@EstdestinataireExpedition", SqlDbType.Bit); }
            }

            /// <summary>
            ///EstdestinataireRelance 
            /// </summary>
            /// <value>Un paramètre SQL de type Bool</value>
            public static SqlParameter EstdestinataireRelance
            {
                get { return new SqlParameter("@EstdestinataireRelance", SqlDbType.Bit); }
            }
        }

        /// <summary>
        /// Cette classe donne accès à tous les paramètres SQL utilisés dans la table TaxeGazole.
        /// </summary>
        public static class TaxeGazole
        {
            /// <summary>
            /// La date de début de la durée de validité du taux de la taxe sur les Gazoles.
            /// </summary>
            /// <value>Un paramètre SQL de type Date</value>
            public static SqlParameter DateDebut
            {
                // DateTime only accepts values from 1753-01-01 onward. Passing DateTime.MinValue
                // fails at execution, so an open bound has to be sent as DBNull.Value.
                get { return new SqlParameter("@DATEDEBUT", SqlDbType.DateTime); }
            }

            /// <summary>
            /// La date de fin de la durée de validité du taux de la taxe sur les Gazoles.
            /// </summary>
            /// <value>Un paramètre SQL de type Date</value>
            public static SqlParameter DateFin
            {
                // This is the end of the validity period and has the same DateTime range limit as
                // DateDebut.
                get { return new SqlParameter("@DATEFIN", SqlDbType.DateTime); }
            }

            /// <summary>
            /// Le montant du taux de la taxe sur les Gazoles.
            /// </summary>
            /// <value>Un paramètre SQL de type Float</value>
            public static SqlParameter Taux
            {
                // Float maps to a .NET double, so rates are stored in binary floating point. For
                // example, 0.1 is not exact, and comparisons for equality on this column can miss.
                get { return new SqlParameter("@TAUX", SqlDbType.Float); }
            }
        }
    }
}
