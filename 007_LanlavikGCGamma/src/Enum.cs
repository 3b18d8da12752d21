/*
 * Defines the coded values used in Gamma messages: other countries, wine categories, excise
 * product codes, transport modes, and origin, circulation, package and destination types. Most
 * members carry an XmlEnum name, which XmlSerializer writes instead of the member name. They also
 * carry an EnumValueDescription whose second argument repeats that code. The underlying integers
 * follow declaration order and often differ from the code, so a cast to int does not give the
 * code. A few enums add alias members that reuse an existing value.
 */
using System;
using System.Xml.Serialization;


namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// QV and QW have no XmlEnum name; their descriptions repeat the member name as both label and
    /// code.
    /// </summary>
    public enum AutresPaysGamma
    {
        [Lanlavik.Data.EnumValueDescription("QV", "QV")]
        QV,
        [Lanlavik.Data.EnumValueDescription("QW", "QW")]
        QW,
        // named by the movement-title GAMMA messages for a destination country missing from the third-country reference table:
        // the customs codes of countries not specified within intra-Community trade (QV) and within trade with third countries (QW)
        NonCommunautaireUnionEuropeenne = QV,
        /// <summary>
        /// Each alias is the same integer as the member it renames (QV is 0, QW is 1). Equality
        /// tests therefore cannot tell them apart, a switch cannot take both as case labels, and
        /// ToString on such a value may return either name.
        /// </summary>
        NonCommunautaire = QW
    };

    public enum CategProduitVinicoleEnum
    {
        /// <summary>
        /// Codes run 1 to 5 while the integers run 0 to 4: VinsAvecAopIgp is 2 as an int but is
        /// written 3 in XML.
        /// </summary>
        [XmlEnum(Name = "1")]
        [Lanlavik.Data.EnumValueDescription("VinsSansAopIGp", "1")]
        VinsSansAopIGp,
        [XmlEnum(Name = "2")]
        [Lanlavik.Data.EnumValueDescription("VinsCepageSansAopIGp", "2")]
        VinsCepageSansAopIGp,
        [XmlEnum(Name = "3")]
        [Lanlavik.Data.EnumValueDescription("VinsAvecAopIgp", "3")]
        VinsAvecAopIgp,
        [XmlEnum(Name = "4")]
        [Lanlavik.Data.EnumValueDescription("VinsImportes", "4")]
        VinsImportes,
        [XmlEnum(Name = "5")]
        [Lanlavik.Data.EnumValueDescription("Autres", "5")]
        Autres
    };


    /// <summary>
    /// Here the first description argument is a label such as Biere or Spiritueux and the second is
    /// the code, which is also the member name.
    /// </summary>
    public enum CodeProduitAcciseEnum
    {
        [XmlEnum(Name = "B000")]
        [Lanlavik.Data.EnumValueDescription("Biere", "B000")]
        B000,
        [XmlEnum(Name = "W200")]
        [Lanlavik.Data.EnumValueDescription("ProduitNonEffervescent", "W200")]
        W200,
        [XmlEnum(Name = "W300")]
        [Lanlavik.Data.EnumValueDescription("ProduitPetillant", "W300")]
        W300,
        [XmlEnum(Name = "I000")]
        [Lanlavik.Data.EnumValueDescription("ProduitIntermediaire", "I000")]
        I000,
        [XmlEnum(Name = "S200")]
        [Lanlavik.Data.EnumValueDescription("Spiritueux", "S200")]
        S200,
        [XmlEnum(Name = "S300")]
        [Lanlavik.Data.EnumValueDescription("AlcoolEthylique", "S300")]
        S300,
        [XmlEnum(Name = "S400")]
        [Lanlavik.Data.EnumValueDescription("AlcoolPartDenature", "S400")]
        S400,
        [XmlEnum(Name = "S500")]
        [Lanlavik.Data.EnumValueDescription("AutresProduitsAlcool", "S500")]
        S500,
        [XmlEnum(Name = "E920")]
        [Lanlavik.Data.EnumValueDescription("Autres", "E920")]
        E920,
        [XmlEnum(Name = "X000")]
        [Lanlavik.Data.EnumValueDescription("ProduitVitiJusMouts", "X000")]
        X000,
        [XmlEnum(Name = "X001")]
        [Lanlavik.Data.EnumValueDescription("ProduitVitiRaisinsMarcsLies", "X001")]
        X001,
        /// <summary>
        /// B000 through X002 take the integers 0 to 11 by order, so the explicit 12 on VRAC
        /// continues the sequence. Any member added before VRAC without a value makes one implicit
        /// member take 12 and become an alias of VRAC.
        /// </summary>
        [XmlEnum(Name = "X002")]
        [Lanlavik.Data.EnumValueDescription("CapsulesCRD", "X002")]
        X002,
        // named by the movement-title GAMMA messages (bulk and bag-in-box lines take their quantity rounded up); no file shows their codes: their names stand as their codes
        [Lanlavik.Data.EnumValueDescription("VRAC", "VRAC")]
        VRAC = 12,
        [Lanlavik.Data.EnumValueDescription("BIBCARTON", "BIBCARTON")]
        BIBCARTON = 13
    }

    public enum ModeTransportEnum
    {
        [XmlEnum(Name = "0")]
        [Lanlavik.Data.EnumValueDescription("Autre", "0")]
        Autre,
        [XmlEnum(Name = "1")]
        [Lanlavik.Data.EnumValueDescription("Maritime", "1")]
        Maritime,
        [XmlEnum(Name = "2")]
        [Lanlavik.Data.EnumValueDescription("Ferroviaire", "2")]
        Ferroviaire,
        [XmlEnum(Name = "3")]
        [Lanlavik.Data.EnumValueDescription("Routier", "3")]
        Routier,
        [XmlEnum(Name = "4")]
        [Lanlavik.Data.EnumValueDescription("Aerien", "4")]
        Aerien,
        [XmlEnum(Name = "5")]
        [Lanlavik.Data.EnumValueDescription("EnvoiPostal", "5")]
        EnvoiPostal,
        /// <summary>
        /// Code 6 is missing, so the integer equals the code only from Autre (0) to EnvoiPostal
        /// (5); InstallationFixe is 6 but written 7, and VoieNavigable is 7 but written 8.
        /// </summary>
        [XmlEnum(Name = "7")]
        [Lanlavik.Data.EnumValueDescription("InstallationFixe", "7")]
        InstallationFixe,
        [XmlEnum(Name = "8")]
        [Lanlavik.Data.EnumValueDescription("VoieNavigable", "8")]
        VoieNavigable
    }

    /// <summary>
    /// Entrepot is 0 and Importation is 1, each one below its code; Document is also 0, so at run
    /// time it is the very same value as Entrepot.
    /// </summary>
    public enum OrigineTypeEnum
    {
        [XmlEnum(Name = "1")]
        [Lanlavik.Data.EnumValueDescription("Entrepot", "1")]
        Entrepot,
        [XmlEnum(Name = "2")]
        [Lanlavik.Data.EnumValueDescription("Importation", "2")]
        Importation,
        // named by the movement-title GAMMA messages: a document of GC leaves the fiscal warehouse (origin 1)
        Document = Entrepot
    }

    /// <summary>
    /// The codes are letters, IC and N, while the integers are 0 and 1. NonExport holds 0 like
    /// Intracommunautaire and Export holds 1 like National, so each alias compares equal to its
    /// counterpart.
    /// </summary>
    public enum TypeCirculation1Enum
    {
        [XmlEnum(Name = "IC")]
        [Lanlavik.Data.EnumValueDescription("Intracommunautaire", "IC")]
        Intracommunautaire,
        [XmlEnum(Name = "N")]
        [Lanlavik.Data.EnumValueDescription("National", "N")]
        National,
        // named by the movement-title DSA message: an EU destination other than France is intra-Community; otherwise (France: the
        // message takes no destination outside France and the EU) the circulation is national
        NonExport = Intracommunautaire,
        Export = National
    }

    /// <summary>
    /// Two-letter codes unrelated to the integers, which follow declaration order from Sac at 0 to
    /// VracLiquide at 29. Inserting or moving a member changes the integer of each later member but
    /// not any code.
    /// </summary>
    public enum TypeColisEnum
    {
        [XmlEnum(Name = "BG")]
        [Lanlavik.Data.EnumValueDescription("Sac", "BG")]
        Sac,
        [XmlEnum(Name = "BO")]
        [Lanlavik.Data.EnumValueDescription("BouteilleNonProtegeeCylindrique", "BO")]
        BouteilleNonProtegeeCylindrique,
        [XmlEnum(Name = "BQ")]
        [Lanlavik.Data.EnumValueDescription("BouteilleProtegeeCylindrique", "BQ")]
        BouteilleProtegeeCylindrique,
        [XmlEnum(Name = "BC")]
        [Lanlavik.Data.EnumValueDescription("CasierABouteilles", "BC")]
        CasierABouteilles,
        [XmlEnum(Name = "BS")]
        [Lanlavik.Data.EnumValueDescription("BouteilleNonProtegeeBulbeuse", "BS")]
        BouteilleNonProtegeeBulbeuse,
        [XmlEnum(Name = "BV")]
        [Lanlavik.Data.EnumValueDescription("BouteilleProtegeeBulbeuse", "BV")]
        BouteilleProtegeeBulbeuse,
        [XmlEnum(Name = "BT")]
        [Lanlavik.Data.EnumValueDescription("Piece", "BT")]
        Piece,
        [XmlEnum(Name = "BU")]
        [Lanlavik.Data.EnumValueDescription("Barrique", "BU")]
        Barrique,
        [XmlEnum(Name = "CA")]
        [Lanlavik.Data.EnumValueDescription("BidonRectangulaire", "CA")]
        BidonRectangulaire,
        [XmlEnum(Name = "CB")]
        [Lanlavik.Data.EnumValueDescription("CasierBiere", "CB")]
        CasierBiere,
        [XmlEnum(Name = "CK")]
        [Lanlavik.Data.EnumValueDescription("Foudre", "CK")]
        Foudre,
        [XmlEnum(Name = "CT")]
        [Lanlavik.Data.EnumValueDescription("Carton", "CT")]
        Carton,
        [XmlEnum(Name = "DJ")]
        [Lanlavik.Data.EnumValueDescription("DameJeanneNonProtegee", "DJ")]
        DameJeanneNonProtegee,
        [XmlEnum(Name = "DP")]
        [Lanlavik.Data.EnumValueDescription("DameJeanneProtegee", "DP")]
        DameJeanneProtegee,
        [XmlEnum(Name = "DR")]
        [Lanlavik.Data.EnumValueDescription("FutEnveloppe", "DR")]
        FutEnveloppe,
        [XmlEnum(Name = "FC")]
        [Lanlavik.Data.EnumValueDescription("Cageot", "FC")]
        Cageot,
        [XmlEnum(Name = "FI")]
        [Lanlavik.Data.EnumValueDescription("Futaille", "FI")]
        Futaille,
        [XmlEnum(Name = "FL")]
        [Lanlavik.Data.EnumValueDescription("Flacon", "FL")]
        Flacon,
        [XmlEnum(Name = "FO")]
        [Lanlavik.Data.EnumValueDescription("Coffret", "FO")]
        Coffret,
        [XmlEnum(Name = "HG")]
        [Lanlavik.Data.EnumValueDescription("Tonneau", "HG")]
        Tonneau,
        [XmlEnum(Name = "HR")]
        [Lanlavik.Data.EnumValueDescription("Panier", "HR")]
        Panier,
        [XmlEnum(Name = "JG")]
        [Lanlavik.Data.EnumValueDescription("Cruche", "JG")]
        Cruche,
        [XmlEnum(Name = "JR")]
        [Lanlavik.Data.EnumValueDescription("Jarre", "JR")]
        Jarre,
        [XmlEnum(Name = "KG")]
        [Lanlavik.Data.EnumValueDescription("Tonnelet", "KG")]
        Tonnelet,
        [XmlEnum(Name = "NE")]
        [Lanlavik.Data.EnumValueDescription("MarchandisesNonEmballees", "NE")]
        MarchandisesNonEmballees,
        [XmlEnum(Name = "PC")]
        [Lanlavik.Data.EnumValueDescription("Colis", "PC")]
        Colis,
        [XmlEnum(Name = "PH")]
        [Lanlavik.Data.EnumValueDescription("Pichet", "PH")]
        Pichet,
        [XmlEnum(Name = "PT")]
        [Lanlavik.Data.EnumValueDescription("Pot", "PT")]
        Pot,
        [XmlEnum(Name = "VA")]
        [Lanlavik.Data.EnumValueDescription("Cuve", "VA")]
        Cuve,
        [XmlEnum(Name = "VL")]
        [Lanlavik.Data.EnumValueDescription("VracLiquide", "VL")]
        VracLiquide
    }

    public enum TypeDestinationEnum
    {
        [XmlEnum(Name = "1")]
        [Lanlavik.Data.EnumValueDescription("Entrepot", "1")]
        Entrepot,
        [XmlEnum(Name = "2")]
        [Lanlavik.Data.EnumValueDescription("OperateurEnregistre", "2")]
        OperateurEnregistre,
        [XmlEnum(Name = "3")]
        [Lanlavik.Data.EnumValueDescription("OperateurTempEnregistre", "3")]
        OperateurTempEnregistre,
        [XmlEnum(Name = "4")]
        [Lanlavik.Data.EnumValueDescription("LivraisonDirecte", "4")]
        LivraisonDirecte,
        [XmlEnum(Name = "5")]
        [Lanlavik.Data.EnumValueDescription("OrganisationExemptee", "5")]
        OrganisationExemptee,
        [XmlEnum(Name = "6")]
        [Lanlavik.Data.EnumValueDescription("Exportation", "6")]
        Exportation,
        /// <summary>
        /// Code 7 is missing, so Inconnue is the integer 6 but is written 8; Entrepot to
        /// Exportation are each one below their codes 1 to 6.
        /// </summary>
        [XmlEnum(Name = "8")]
        [Lanlavik.Data.EnumValueDescription("Inconnue", "8")]
        Inconnue
    }
}
