using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.IW.ServiceModel.Serialization;


namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Permet de savoir quelle application ERP calcule les données
    /// </summary>
    [Flags]
    public enum ERPApplicationEnum
    {
        /// <summary>
        /// Flags: GC and Cuve can be combined, e.g. 3 means both applications compute the data.
        /// </summary>
        None = 0,
        GC = 1,
        Cuve = 2,
        // Appended: no file shows its value (FonteSucreRules reads it); the next power of two.
        GC_COMPTAMAT = 4,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        GA,
        GCApp,
        Gamma,
        GestionCommerciale,
        ReadCuverie,
        // named by callers; no file shows its code
        Cuverie,
        // named by the sugar melt and disgorging entries (015), each for the application it is: the one that the DALs of part 014 stamp on
        // the melts (GCApp) and disgorgings (GA) they load
        GESCOML = GCApp,
        ERPGescovitiAppliGC = GA,
        // named by the chaptalisation entry (015: the commercial-management application); no file shows its code: the next free bit
        GestionCom = 16,
    }

    /// <summary>
    /// Flags with only one bit so far; new members must take the next power of two (2, 4, ...).
    /// </summary>
    [Flags]
    public enum EtatFenetreCritere
    {
        None = 0,
        SocieteId = 1,
        // named by the screens that keep a window state (no file shows their values): the next powers of two; Defaut is None
        UtilisateurPoste = 2,
        UtilisateurPC = 4,
        Repartition = 8,
        Defaut = None,
    }
    /// <summary>
    /// Enumération du sens de navigation pour les critères dynamiques.
    /// </summary>
    public enum GcNavigationSensEnum
    {
        /// <summary>
        /// No explicit values: reordering members changes their numbers.
        /// </summary>
        Suivant,
        Precedent,
        Premier,
        Dernier,
        // named by callers (FournisseurService's last supplier): Dernier under another name
        DernierTiers = Dernier
    }
    /// <summary>
    /// Shared shape for reference entities picked by code and shown by label.
    /// </summary>
    public interface ICodeLibelle
    {
        String Code { get; set; }
        Guid Id { get; set; }
        String Libelle { get; set; }
    }
    /// <summary>
    /// Unlike ICodeLibelle, the identifier here is a string, not a Guid.
    /// </summary>
    public interface ICodeResource
    {
        String Id { get; set; }
        String Libelle { get; set; }
    }

    

    public interface ICouleurEntite
    {
        String Couleur { get; set; }
    }

    /// <summary>
    /// Pairs the name used in code with the name used in SQL, so both must stay in step.
    /// </summary>
    public interface IDBDescriptionElement
    {
        String Name { get; }
        String SQLName { get; }
    }

    public interface IDonneeSystemeEntite
    {
        string DonneeSystemeId { get; set; }
    }
    
    public interface IInutilisableEntite
    {
        bool Inutilisable { get; set; }
    }

    public interface IOrdreEntite
    {
        /// <summary>
        /// Nullable so that entities with no explicit position can still be sorted.
        /// </summary>
        Nullable<Int32> Ordre { get; set; }
    }

    public interface IParamMail
    {
        // création des relations tiers automatiques à partir d'un mail par GC Web
        bool CreationRelationTiersAuto { get; set; }
                        
        // objet du message du mail concernant le bon de commande
        string ObjetMessage { get; set; }

    }

    public interface ITableBase
    {
        IDBDescriptionElement Schema { get; set; }
    }

    public interface IVisibiliteEntite
    {
        bool Visibilite { get; set; }
    }

    /// <summary>
    /// liste des libellé des motifs voir GImpCst
    /// </summary>
    public enum MotifRemplissageEnum
    {
        /// <summary>
        /// Values are contiguous except 0x15, which is skipped; keep the numbers as they are when
        /// mapping to drawing styles.
        /// </summary>
        None = 0x0,
        DiagGrid = 0x1,
        DiagGridFat = 0x2,
        DiagGridThin = 0x3,
        Grid = 0x4,
        Circles = 0x5,
        Crosses = 0x6,
        HorzLines = 0x7,
        HorzLinesFat = 0x8,
        HorzLinesThin = 0x9,
        DiagUpLines = 0xA,
        DiagUpLinesFat = 0xB,
        DiagUpLinesThin = 0xC,
        DiagDownLines = 0xD,
        DiagDownLinesFat = 0xE,
        DiagDownLinesThin = 0xF,
        VertLines = 0x10,
        VertLinesFat = 0x11,
        VertLinesThin = 0x12,
        PointsDiag = 0x13,
        PointsSmall = 0x14,
        Waves = 0x16,
        DiagCrosses = 0x17,
    }

    /// <summary>
    /// Liste des orientations d'impression
    /// </summary>
    public enum OrientationImpressionEnum
    {
        /// <summary>
        /// Paysage is 0, so an unset value means landscape.
        /// </summary>
        Paysage,
        Portrait,
    }
    public static class RGIterationCst
    {
        /// <summary>
        /// Ordre de tri des éléments de l'iteration
        /// </summary>
        public enum RGOrdreTri
        {
            /// <summary>
            /// Tri Croissant
            /// </summary>
            Croissant,

            /// <summary>
            /// Tri Decroissant
            /// </summary>
            Decroissant,
            // named by callers (the shipment pallet printout): the same orders under their English names
            Ascending = Croissant,
            Descending = Decroissant
        }
    }
    /// <summary>
    /// Empty namespace keeps the contract name independent of the .NET namespace; values must stay
    /// fixed for service clients.
    /// </summary>
    [DataContract(Namespace = "")]
    public enum ReportGInfoRetourDestination
    {
        /// <summary>
        /// Impression de file
        /// </summary>
        [EnumMember]
        Imprimante = 0,

        /// <summary>
        /// Visualisation
        /// </summary>
        [EnumMember]
        Ecran = 1,

        /// <summary>
        /// Enregistrement en fichier
        /// </summary>
        [EnumMember]
        Fichier = 2,

        /// <summary>
        /// Mail
        /// </summary>
        [EnumMember]
        Mail = 3,

        /// <summary>
        /// Fax
        /// </summary>
        [EnumMember]
        Fax = 4,

        // named by callers (ReportGInteropService, part 009): the preview and the file under other names (same values)
        PrevisualisationEcran = Ecran,
        Enregistrer = Fichier,

        // named by ImprimerImages (part 015: the "current" output, written to a PDF name); no file shows its value:
        // appended on the next free value
        [EnumMember]
        EnCours = 5,
        // other names the DRM print screen (part 005) gives the same members
        Imprimer = Imprimante,
        // names the shipment prints give: an export or a file, a preview
        Exporter = Fichier, File = Fichier, Apercu = Ecran, Preview = Ecran,
    }
    /// <summary>
    /// Explicit numbers are part of the service contract; append new formats rather than
    /// renumbering.
    /// </summary>
    [DataContract(Namespace = "")]
    public enum ReportGInfoRetourTypeExportFichier
    {
        [EnumMember]
        Txt = 0,
        
        [EnumMember]
        Pdf = 1,

        // named by callers (ReportGInteropService, part 009): the text (CSV) and PDF exports under other names (same values)
        ExportCSV = Txt,
        ExportPDF = Pdf,
    }

    /// <summary>
    /// Flags: a status can combine bits, e.g. Partiel | Erreur = 0x6; None (0) means no bit set.
    /// </summary>
    [DataContract]
    [Flags]
    public enum StatutImportEnum
    {
        [EnumMember]
        None = 0x0,

        // named by callers (the standard-import interop): no status, another name of None
        Aucun = None,
        
        [EnumMember]
        Valide = 0x1,
        
        [EnumMember]
        Partiel = 0x2,
        
        [EnumMember]
        Erreur = 0x4,

        // named by callers; no file shows its code
        [EnumMember]
        ImportReussi = 0x8,

        [EnumMember]
        ImportErreurs = 0x10,
        // named by the inventories' import (ImportInventairesArticlesModule): a file imported without error; no file shows its code
        [EnumMember] OK = 0x20,
        // named by the customer/supplier import wizard (015): the report of a file whose third parties were updated; no file shows its code
        [EnumMember] MAJ = 0x40,
        // named by the settings duplication (015): a step done (another name of OK) and a step that failed; no file shows the latter's code
        Ok = OK,
        [EnumMember] ImportBloque = 0x80,
    }

    [DataContract(Namespace = "")]
    public enum StyleLigneEnum
    {
        /// <summary>
        /// Each value is a 16-bit on/off dash mask; Solid has all bits set (0xFFFF) and None none.
        /// </summary>
        [EnumMember]
        None = 0x0000,
        [EnumMember]
        Solid = 0xFFFF,
        [EnumMember]
        DotSmall = 0xAAAA,
        [EnumMember]
        DashSmall = 0xCCCC,
        [EnumMember]
        DashMedium = 0xF0F0,
        [EnumMember]
        DashLarge = 0xFF00,
        /// <summary>
        /// Bit pattern 0xFC20 reads as a long dash then a single dot when the 16 bits are scanned.
        /// </summary>
        [EnumMember]
        DashDot = 0xFC20,
        [EnumMember]
        DashDotDot = 0xF8F8,
        [EnumMember]
        DashDotDotDot = 0xF0EC,
        [EnumMember]
        Dash = 0xFCFC,
        [EnumMember]
        Dot = 0x8888
    }

    /// <summary>
    /// The short codes (NONE, PROVI, DEFIN) are what gets stored, so renaming a member is harmless
    /// but changing a code is not.
    /// </summary>
    [EnumDescriptionAttribute("Common.TypeEdition")]
    public enum TypeEditionEnum
    {
        [EnumValueDescriptionAttribute("NonRenseigne", "NONE")]
        None = 0,
        [EnumValueDescriptionAttribute("Provisoire", "PROVI")]
        Provisoire = 1,
        [EnumValueDescriptionAttribute("Definitive", "DEFIN")]
        Definitive = 2,
        // named by callers; no file shows its code
        EditionItineraireRecapitulatif = 3,
        EditionItinerairePrealable = 4,
        EditionItineraireFermentation = 5,
        InventaireAReintegrer = 6,
        // names the inventory entry gives: the final edition (Definitive above) and an inventory shown read-only (no file shows its code)
        Definitif = Definitive,
        Readonly = 7,
    }

    [EnumDescriptionAttribute("ReferenceResources.Commun.TypeOperateurComparaisonArith")]
    public enum TypeOperateurComparaisonArith
    {
        /// <summary>
        /// No explicit numbers: order defines the values, so insert new operators only at the end.
        /// </summary>
        [EnumValueDescriptionAttribute("INF", "INF")]
        INF,
        [EnumValueDescriptionAttribute("SUP", "SUP")]
        SUP,
        [EnumValueDescriptionAttribute("EGAL", "EGAL")]
        EGAL,
        [EnumValueDescriptionAttribute("DIFF", "DIFF")]
        DIFF,
        [EnumValueDescriptionAttribute("INFEG", "INFEG")]
        INFEG,
        [EnumValueDescriptionAttribute("SUPEG", "SUPEG")]
        SUPEG,
        [EnumValueDescriptionAttribute("AUCUN", "AUCUN")]
        AUCUN
    };

    /// <summary>
    /// Enumeration des séparateurs de décimaux
    /// </summary>
    public enum TypeSeparateurDecimalEnum
    { 
        /// <summary>
        /// Utiliser une virgule comme séparateur
        /// </summary>
        Virgule,

        /// <summary>
        ///  Utiliser un point comme séparateur
        /// </summary>
        Point
    }

    /// <summary>
    /// Défini le type de serialisation de classe GC exemple la classe Hotline
    /// </summary>
    public enum TypeSerialisationEnum
    {
        /// <summary>
        /// None is 0, the default when no serialization format is set.
        /// </summary>
        None,
        SerialisationJson,
        SerialisationXml,
        // named by callers; no file shows its code
        Json, Form, Xml, DataContract,
        // named by callers (PrestashopWebServiceHelper): another name of Xml (same value)
        XML = Xml,
        // named by callers (the ChorusPro and CodeOnLine helpers): JSON under another name, and a plain-text answer
        JSon = Json,
        Text = 7,
        // named by the campaigns list (015): JSON under another name
        JSON = Json,
    }

    public enum TypeTelephoneEnum
    {
        Fixe,
        Mobile,
        Fax,
        // named by the customer/supplier record (015): a personal mobile; no file shows its code
        PortablePerso = 3,
        // named by the list screens of third parties (015) for the mobile field (TelephonePortable): the mobile itself
        Portable = Mobile,
        // named by the carriers' entry (015) for the fax field (TelephoneFax): the fax itself
        TelephoneFax = Fax,
    }

    [DataContract]
    public enum VisibiliteCommunEnum
    {
        /// <summary>
        /// Value 0, so any default VisibiliteCommunEnum is Societe.
        /// </summary>
        [EnumMember]
        Societe = 0x0,
        [EnumMember]
        Cordees = 0x1,
        // named by callers; no file shows its code
        [EnumMember]
        TousLesTiers = 0x2,
        // named by callers (the stock consultation); no file shows their codes
        [EnumMember]
        Tout = 0x3,
        [EnumMember]
        MultiSociete = 0x4,
        // named by the unbottling entry (015); no file shows its code
        [EnumMember]
        ChampLibreConcept = 0x5,
        // names the shipment prints give the multi-company concept
        Multisociete = MultiSociete, Multisocietaire = MultiSociete,
        // named by the contract-work entry (015); no file shows its code: the next free value
        LoiSoleil = 0x6,
        // named by the tank movement entry (015: a default loaded with the reference data); no file shows its code: the next free value
        GestionArticlePourfournisseurDefaut = 0x7,
    }

    [DataContract]
    [Flags]
    public enum VisibiliteFamilleEnum
    {
        /// <summary>
        /// Flags combined per family, e.g. 0x05 means stock entry plus DRM declaration.
        /// </summary>
        [EnumMember]
        None = 0x00,
        [EnumMember]
        SaisieMetierStock = 0x01,
        [EnumMember]
        SaisieAvecArtAssocie = 0x02,
        [EnumMember]
        DeclarationDRM = 0x04,
        [EnumMember]
        Base = 0x08,
        // named by callers (VisibiliteGestionComUIService); no file shows its code (the next free bits)
        [EnumMember]
        FamilleTiers = 0x10,
        [EnumMember]
        FamilleProduit = 0x20,
        // other names the DRM print screen (part 005) gives the same members
        Declaration = DeclarationDRM,
        // named by the unbottling entry (015); no file shows its code (the next free bit)
        [EnumMember]
        GestionComEtAutresModules = 0x40,
        // the name the inventory entry gives the stock entry flag
        Stock = SaisieMetierStock,
        // named by the cellar register (015's SaisieRegistreCaveModule); no file shows its code (the next free bit)
        [EnumMember]
        Famille = 0x80,
        // named by the contract-work entry (015): the article families; no file shows its code: the next free bit
        Article = 256,
        // named by the bottling screen (015): the transaction dialogues; no file shows its code: the next free bit
        TransactionDialogue = 1024,
        // named by the dressing entry (015): the article's accounting account; no file shows its code: the next free bit
        [EnumMember]
        CompteComptableArticle = 512,
        // named by the tank movement entry (015: the reference data family); no file shows its code: the next free bit
        DonneesReference = 2048,
    }
}
