/*
 * Describes a carrier in two shapes. The data-contract types centre on TransporteurExpedition with
 * its address, administrative references and shipping costs. The XmlSerializer interop types
 * centre on TransporteurInterop with nested cost, zone and tariff classes.
 * TransporteurInteropBaseRGIteration links ids to a table: its constructor adds one RGChampBase
 * per mapped entry to the inherited Champs list. Each entry pairs a string id from
 * TransporteurInteropBaseRGChampCst with a FieldDescription column of a TableTransporteurInterop
 * built from the caller's alias. Only the five amount entries declare double as both value type
 * and column type.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DataTransfer;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Carrier as attached to a shipment, identified by its Guid Id, with flat text members and
    /// three nested objects for address, administrative numbers and costs.
    /// </summary>
    [DataContract]
    public class TransporteurExpedition
    {
        /// <summary>
        /// The only member marked as key in this class; Code and Nom carry no key attribute.
        /// </summary>
        [Key, DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Nom { get; set; }
        [DataMember]
        public string FormeBonTransport { get; set; }
        [DataMember]
        public string BlocNote { get; set; }
        /// <summary>
        /// Serialized under the name LivreNousMeme, while the interop mapping uses the id and
        /// column LivrNousMeme, so searches for one spelling miss the other.
        /// </summary>
        [DataMember]
        public bool LivreNousMeme { get; set; }
        [DataMember]
        public AdressePostale Adresse { get; set; }
        /// <summary>
        /// Typed as TransporteurRefAdmin, not as TransporteurInformationsAdministratives declared
        /// below, although both hold the same three number strings.
        /// </summary>
        [DataMember]
        public TransporteurRefAdmin ReferenceAdministrative { get; set; }
        [DataMember]
        public FraisPortTransporteur FraisPort { get; set; }
    }
 
    /// <summary>
    /// Separate data contract with the same three strings as TransporteurRefAdmin; it is distinct
    /// from TransporteurRefAdminInterop, which spells the middle one NrTVA.
    /// </summary>
    [DataContract]
    public class TransporteurInformationsAdministratives
    {
        [DataMember]
        public string NrAccise { get; set; }
        [DataMember]
        public string NrClient { get; set; }
        [DataMember]
        public string NrTva { get; set; }
    }

    /// <summary>
    /// Ids used as NomId in TransporteurInteropBaseRGIteration. Each value equals its member name,
    /// and each id that the constructor maps is also passed unchanged as the column name to
    /// FieldDescription. Renaming a value therefore changes both the id and the bound column.
    /// </summary>
    public static class TransporteurInteropBaseRGChampCst
    {
        public static readonly String Code = "Code";
        public static readonly String Nom = "Nom";
        public static readonly String Libelle = "Libelle";
        public static readonly String CodePostal = "CodePostal";
        public static readonly String Ville = "Ville";
        public static readonly String Pays = "Pays";
        public static readonly String Telephone1 = "Telephone1";
        public static readonly String Telephone2 = "Telephone2";
        public static readonly String Telephone3 = "Telephone3";
        public static readonly String Fax1 = "Fax1";
        public static readonly String Fax2 = "Fax2";
        public static readonly String TypeUtilisationTelephone1 = "TypeUtilisationTelephone1";
        public static readonly String TypeUtilisationTelephone2 = "TypeUtilisationTelephone2";
        public static readonly String TypeUtilisationTelephone3 = "TypeUtilisationTelephone3";
        public static readonly String TypeUtilisationFax1 = "TypeUtilisationFax1";
        public static readonly String TypeUtilisationFax2 = "TypeUtilisationFax2";
        public static readonly String NrAccise = "NrAccise";
        public static readonly String NrTva = "NrTva";
        public static readonly String Unite = "Unite";
        public static readonly String MontantFraisFixe = "MontantFraisFixe";
        public static readonly String MontantFraisContreRemboursement = "MontantFraisContreRemboursement";
        public static readonly String MontantFraisFranco = "MontantFraisFranco";
        public static readonly String MontantFraisPortAvance = "MontantFraisPortAvance";
        public static readonly String MontantFraisPortDu = "MontantFraisPortDu";
        public static readonly String NrClient = "NrClient";
        public static readonly String Titre = "Titre";
        public static readonly String Prenom = "Prenom";
        /// <summary>
        /// This spelling is shared by the mapped id and the column name, so it must stay as is
        /// unless the column changes too.
        /// </summary>
        public static readonly String LivrNousMeme = "LivrNousMeme";
        public static readonly String Adresse = "Adresse";
        public static readonly String Email = "Email";
        public static readonly String BlocNote = "BlocNote";
        public static readonly String Province = "Province";
    }

    /// <summary>
    /// Itération de base d'un transporteur : serialisation / désérialisation en XML
    /// </summary>
    public class TransporteurInteropBaseRGIteration : RGIterationBase
    {
        #region / Méthodes - Constructeur

        /// <summary>
        /// Overrides the inherited Nom with "Trans", which differs from the "Transporteur" returned
        /// by TransporteurBaseRGIteration.
        /// </summary>
        public override string Nom
        {
            get
            {
                return "Trans";
            }
        }

        /// <summary>
        /// Adds 31 entries to Champs, each NomId once, in the order of the calls below. Every
        /// column refers to the same table object, so all share the alias passed in.
        /// </summary>
        public TransporteurInteropBaseRGIteration(string alias)
        {
            // A single table instance is created and reused by every FieldDescription below,
            // instead of one table per column.
            TableTransporteurInterop table = new TableTransporteurInterop(alias);
            // The rgChamp variable is reused, but each block assigns a new RGChampBase before
            // setting ChampBDD. Omitting the new would modify an entry already added to Champs.
            RGChampBase rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Code };
            rgChamp.ChampBDD = new FieldDescription("Code", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Nom };
            rgChamp.ChampBDD = new FieldDescription("Nom", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Libelle };
            rgChamp.ChampBDD = new FieldDescription("Libelle", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.CodePostal };
            rgChamp.ChampBDD = new FieldDescription("CodePostal", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Ville };
            rgChamp.ChampBDD = new FieldDescription("Ville", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Pays };
            rgChamp.ChampBDD = new FieldDescription("Pays", table);
            Champs.Add(rgChamp);

            // Three phone columns and two fax columns, each mapped as plain text with no
            // TypeValeur.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Telephone1 };
            rgChamp.ChampBDD = new FieldDescription("Telephone1", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Telephone2 };
            rgChamp.ChampBDD = new FieldDescription("Telephone2", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Telephone3 };
            rgChamp.ChampBDD = new FieldDescription("Telephone3", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Fax1 };
            rgChamp.ChampBDD = new FieldDescription("Fax1", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Fax2 };
            rgChamp.ChampBDD = new FieldDescription("Fax2", table);
            Champs.Add(rgChamp);

            // Each phone and fax number has a matching usage column with the same 1 to 3 and 1 to
            // 2 suffixes, registered after all the numbers.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone1 };
            rgChamp.ChampBDD = new FieldDescription("TypeUtilisationTelephone1", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone2 };
            rgChamp.ChampBDD = new FieldDescription("TypeUtilisationTelephone2", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone3 };
            rgChamp.ChampBDD = new FieldDescription("TypeUtilisationTelephone3", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.TypeUtilisationFax1 };
            rgChamp.ChampBDD = new FieldDescription("TypeUtilisationFax1", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.TypeUtilisationFax2 };
            rgChamp.ChampBDD = new FieldDescription("TypeUtilisationFax2", table);
            Champs.Add(rgChamp);

            // These three ids match the member names of TransporteurRefAdmin, but here they are
            // flat columns of the table.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.NrAccise };
            rgChamp.ChampBDD = new FieldDescription("NrAccise", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.NrClient };
            rgChamp.ChampBDD = new FieldDescription("NrClient", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.NrTva };
            rgChamp.ChampBDD = new FieldDescription("NrTva", table);
            Champs.Add(rgChamp);
            
            // Only the five amount entries set TypeValeur and the column's TypeParadox, both to
            // double. Every other entry leaves both unset, so a new numeric field needs both
            // initializers to match.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.MontantFraisContreRemboursement, TypeValeur = typeof(double) };
            rgChamp.ChampBDD = new FieldDescription("MontantFraisContreRemboursement", table) { TypeParadox=typeof(double) };
            Champs.Add(rgChamp);

            // The registration order differs from the constant list:
            // MontantFraisContreRemboursement is added before MontantFraisFixe here, although it
            // is declared after it.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.MontantFraisFixe, TypeValeur = typeof(double) };
            rgChamp.ChampBDD = new FieldDescription("MontantFraisFixe", table) { TypeParadox = typeof(double) };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.MontantFraisFranco, TypeValeur = typeof(double) };
            rgChamp.ChampBDD = new FieldDescription("MontantFraisFranco", table) { TypeParadox = typeof(double) };
            Champs.Add(rgChamp);
            
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.MontantFraisPortAvance, TypeValeur = typeof(double) };
            rgChamp.ChampBDD = new FieldDescription("MontantFraisPortAvance", table) { TypeParadox = typeof(double) };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.MontantFraisPortDu, TypeValeur = typeof(double) };
            rgChamp.ChampBDD = new FieldDescription("MontantFraisPortDu", table) { TypeParadox = typeof(double) };
            Champs.Add(rgChamp);
            
            // Unite is registered after the amounts, without a value type.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Unite };
            rgChamp.ChampBDD = new FieldDescription("Unite", table);
            Champs.Add(rgChamp);
            
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Titre };
            rgChamp.ChampBDD = new FieldDescription("Titre", table);
            Champs.Add(rgChamp);
         
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Prenom };
            rgChamp.ChampBDD = new FieldDescription("Prenom", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.LivrNousMeme };
            rgChamp.ChampBDD = new FieldDescription("LivrNousMeme", table);
            Champs.Add(rgChamp);

            // Adresse is mapped as one column, whereas TransporteurInterop carries the address as
            // a nested AdresseInterop object.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Adresse };
            rgChamp.ChampBDD = new FieldDescription("Adresse", table);
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.Email };
            rgChamp.ChampBDD = new FieldDescription("Email", table);
            Champs.Add(rgChamp);

            // Last entry added; it ends the Champs list built by this constructor.
            rgChamp = new RGChampBase() { NomId = TransporteurInteropBaseRGChampCst.BlocNote };
            rgChamp.ChampBDD = new FieldDescription("BlocNote", table);
            Champs.Add(rgChamp);
        }
        #endregion
    }

    /// <summary>
    /// XmlSerializer shape for the FraisPort section of TransporteurInterop. Each property is
    /// written as a child element named after the property. An object left null is not written.
    /// </summary>
    public class TransporteurFraisPortInterop
    {
        /// <summary>
        /// Unité des tarifs
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Unite { get; set; }
        /// <summary>
        /// Frais fixes
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public FraisFixesInterop FraisFixes { get; set; }
        /// <summary>
        /// Zones géo
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public ZoneGeographiqueCollectionContainer ZonesGeographiques { get; set; }

    }

    /// <summary>
    /// Five double amounts. As value types, each is written even when it is 0, and any element
    /// missing on read leaves the property at 0.
    /// </summary>
    public class FraisFixesInterop
    {
        /// <summary>
        /// Montant De port dû
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double Du { get; set; }

        /// <summary>
        /// Montant De port franco
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double FrancoPort { get; set; }

        /// <summary>
        /// Montant De port contre rembourssement
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double ContreRemboursement { get; set; }

        /// <summary>
        /// Montant De frais fixe
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double Fixe { get; set; }

        /// <summary>
        /// Montant De port avancé
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double Avance { get; set; }
    }

    /// <summary>
    /// One geographic zone with Code, Libelle, Pays and ZoneTarifaire as text elements, plus a
    /// nested container of its tariff lines.
    /// </summary>
    public class ZoneGeographiqueInterop
    {
        /// <summary>
        /// Code
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Code { get; set; }
        /// <summary>
        /// Libellé
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Libelle { get; set; }
        [System.Xml.Serialization.XmlElement()]
        /// <summary>
        /// Pays
        /// </summary>
        public String Pays { get; set; }
        /// <summary>
        /// Zone Tarifaire
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String ZoneTarifaire { get; set; }
        [System.Xml.Serialization.XmlElement()]
        /// <summary>
        /// Tarifs des zones géographiques
        /// </summary>
        public TarifZoneGeographiqueInteropCollectionContainer TarifsZoneGeographique { get; set; }
    }

    /// <summary>
    /// One tariff line of a zone. Quantite, Montant and FALP are doubles and Forfait is a bool, so
    /// when their elements are absent on read they stay at 0 and false.
    /// </summary>
    public class TarifZoneGeographiqueInterop
    {
        /// <summary>
        /// Code de zone tarif
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String ZoneTarif { get; set; }
        /// <summary>
        /// Quantité pour la tarif en background
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double Quantite { get; set; }
        /// <summary>
        /// Montant du tarif correspondant à la quantité
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double Montant { get; set; }
        /// <summary>
        /// Devise du tarif
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Devise { get; set; }
        /// <summary>
        /// forfait si true
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool Forfait { get; set; }
        /// <summary>
        /// Frais d'avance port en background
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Double FALP { get; set; }
    }

    /// <summary>
    /// XML element names follow the property names, so the number is written as NrTVA here but as
    /// NrTva in the data contracts.
    /// </summary>
    public class TransporteurRefAdminInterop
    {
        [System.Xml.Serialization.XmlElement()]
        public String NrAccise { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public String NrTVA { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public String NrClient { get; set; }
    }

    /// <summary>
    /// Root XmlSerializer shape of a carrier. Where TransporteurExpedition has Id, this type has
    /// TiersId. Its nested members use the interop classes instead of the data-contract ones.
    /// </summary>
    public class TransporteurInterop 
    {
        [System.Xml.Serialization.XmlElement()]
        public String Code { get; set; }
        /// <summary>
        /// A Guid value type, so a missing element reads as Guid.Empty and a value is always
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Guid TiersId { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public String BlocNote { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public bool LivreNousMeme { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public String FormeBonTransport { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public AdresseInterop Adresse { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public TransporteurRefAdminInterop ReferenceAdministrative { get; set; }
        [System.Xml.Serialization.XmlElement()]
        public TransporteurFraisPortInterop FraisPort { get; set; }
    }
}
