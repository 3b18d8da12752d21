using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers.Archive.Meta
{

    #pragma warning disable 1591
    /// <summary>
    /// Enum des colonnes de l'entité HistoEtatDoc
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoEtatDoc")]
    internal enum HistoEtatDocColonneEnum
    {
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("EtatSynchroId", "EtatSynchroId")]
        EtatSynchroId,
        [EnumValueDescriptionAttribute("DocumentId", "DocumentId")]
        DocumentId,
        [EnumValueDescriptionAttribute("TauxRemise", "TauxRemise")]
        TauxRemise,
        [EnumValueDescriptionAttribute("CodeSociete", "CodeSociete")]
        CodeSociete,
        [EnumValueDescriptionAttribute("CodeSiteFact", "CodeSiteFact")]
        CodeSiteFact,
        [EnumValueDescriptionAttribute("CodeClient", "CodeClient")]
        CodeClient,
        [EnumValueDescriptionAttribute("NrDocument", "NrDocument")]
        NrDocument,
        [EnumValueDescriptionAttribute("TypeDocument", "TypeDocument")]
        TypeDocument,
    }

    /// <summary>
    /// Enum des colonnes de l'entité HistoEtatDocDetail
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoEtatDocDetail")]
    internal enum HistoEtatDocDetailColonneEnum
    {
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("HistoriqueEtatDocumentId", "HistoriqueEtatDocumentId")]
        HistoriqueEtatDocumentId,
        [EnumValueDescriptionAttribute("DocDetailId", "DocDetailId")]
        DocDetailId,
        [EnumValueDescriptionAttribute("NrLigne", "NrLigne")]
        NrLigne,
        [EnumValueDescriptionAttribute("CodeArticle", "CodeArticle")]
        CodeArticle,
        [EnumValueDescriptionAttribute("QuantiteUnitaire", "QuantiteUnitaire")]
        QuantiteUnitaire,
        [EnumValueDescriptionAttribute("PrixUnitaire", "PrixUnitaire")]
        PrixUnitaire,
        [EnumValueDescriptionAttribute("MontantTTC", "MontantTTC")]
        MontantTTC,
        [EnumValueDescriptionAttribute("MontantHT", "MontantHT")]
        MontantHT,
        [EnumValueDescriptionAttribute("LibelleArticle", "LibelleArticle")]
        LibelleArticle,
        [EnumValueDescriptionAttribute("MontantTVA", "MontantTVA")]
        MontantTVA,
        [EnumValueDescriptionAttribute("TauxRemise", "TauxRemise")]
        TauxRemise,
    }

    /// <summary>
    /// Enum des colonnes de l'entité HistoOpeDoc
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoOpeDoc")]
    internal enum HistoOpeDocColonneEnum
    {
        [EnumValueDescriptionAttribute("HistoriqueEtatDocumentId", "HistoriqueEtatDocumentId")]
        HistoriqueEtatDocumentId,
        [EnumValueDescriptionAttribute("TypeHistoriqueOperationId", "TypeHistoriqueOperationId")]
        TypeHistoriqueOperationId,
        [EnumValueDescriptionAttribute("Date", "Date")]
        Date,
        [EnumValueDescriptionAttribute("CodeUtilisateur", "CodeUtilisateur")]
        CodeUtilisateur,
    }

    /// <summary>
    /// Enum des colonnes de l'entité HistoOpeDocDetail
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoOpeDocDetail")]
    internal enum HistoOpeDocDetailColonneEnum
    {
        [EnumValueDescriptionAttribute("HistoriqueEtatDocDetailId", "HistoriqueEtatDocDetailId")]
        HistoriqueEtatDocDetailId,
        [EnumValueDescriptionAttribute("TypeHistoriqueOperationId", "TypeHistoriqueOperationId")]
        TypeHistoriqueOperationId,
        [EnumValueDescriptionAttribute("Date", "Date")]
        Date,
        [EnumValueDescriptionAttribute("CodeUtilisateur", "CodeUtilisateur")]
        CodeUtilisateur,
    }

    /// <summary>
    /// Enum des colonnes de l'entité HistoOpeSPDoc
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoOpeSPDoc")]
    internal enum HistoOpeSPDocColonneEnum
    {
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("TypeHistoriqueOperationId", "TypeHistoriqueOperationId")]
        TypeHistoriqueOperationId,
        [EnumValueDescriptionAttribute("ProprieteDocumentId", "ProprieteDocumentId")]
        ProprieteDocumentId,
        [EnumValueDescriptionAttribute("HistoriqueEtatDocumentId", "HistoriqueEtatDocumentId")]
        HistoriqueEtatDocumentId,
        [EnumValueDescriptionAttribute("Date", "Date")]
        Date,
        [EnumValueDescriptionAttribute("CodeUtilisateur", "CodeUtilisateur")]
        CodeUtilisateur,
        [EnumValueDescriptionAttribute("Valeur", "Valeur")]
        Valeur,
    }

    /// <summary>
    /// Enum des colonnes de l'entité HistoOpeSPDocDetail
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.HistoOpeSPDocDetail")]
    internal enum HistoOpeSPDocDetailColonneEnum
    {
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("TypeHistoriqueOperationId", "TypeHistoriqueOperationId")]
        TypeHistoriqueOperationId,
        [EnumValueDescriptionAttribute("ProprieteDocDetailId", "ProprieteDocDetailId")]
        ProprieteDocDetailId,
        [EnumValueDescriptionAttribute("HistoriqueEtatDocDetailId", "HistoriqueEtatDocDetailId")]
        HistoriqueEtatDocDetailId,
        [EnumValueDescriptionAttribute("Date", "Date")]
        Date,
        [EnumValueDescriptionAttribute("CodeUtilisateur", "CodeUtilisateur")]
        CodeUtilisateur,
        [EnumValueDescriptionAttribute("Valeur", "Valeur")]
        Valeur,
    }

    /// <summary>
    /// Enum des colonnes de l'entité ModRg
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.ModRg")]
    internal enum ModRgColonneEnum
    {
        [EnumValueDescriptionAttribute("Code", "Code")]
        Code,
        [EnumValueDescriptionAttribute("Lib", "Lib")]
        Lib,
        [EnumValueDescriptionAttribute("TypRg", "TypRg")]
        TypRg,
        [EnumValueDescriptionAttribute("EdBor", "EdBor")]
        EdBor,
        [EnumValueDescriptionAttribute("CptBq", "CptBq")]
        CptBq,
        [EnumValueDescriptionAttribute("Devise", "Devise")]
        Devise,
        [EnumValueDescriptionAttribute("CptBqSocie", "CptBqSocie")]
        CptBqSocie,
    }

    /// <summary>
    /// Enum des colonnes de l'entité Mvtfa
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.Mvtfa")]
    internal enum MvtfaColonneEnum
    {
        [EnumValueDescriptionAttribute("Numero", "Numero")]
        Numero,
        [EnumValueDescriptionAttribute("Dt", "Dt")]
        Dt,
        [EnumValueDescriptionAttribute("Clien", "Clien")]
        Clien,
        [EnumValueDescriptionAttribute("DocEn", "DocEn")]
        DocEn,
        [EnumValueDescriptionAttribute("TypDoc", "TypDoc")]
        TypDoc,
        [EnumValueDescriptionAttribute("Socie", "Socie")]
        Socie,
        [EnumValueDescriptionAttribute("NrEch", "NrEch")]
        NrEch,
        [EnumValueDescriptionAttribute("DtEch", "DtEch")]
        DtEch,
        [EnumValueDescriptionAttribute("IdMvt1", "IdMvt1")]
        IdMvt1,
        [EnumValueDescriptionAttribute("IdMvt2", "IdMvt2")]
        IdMvt2,
        [EnumValueDescriptionAttribute("Reglt", "Reglt")]
        Reglt,
        [EnumValueDescriptionAttribute("Avanc", "Avanc")]
        Avanc,
        [EnumValueDescriptionAttribute("DocenContp", "DocenContp")]
        DocenContp,
        [EnumValueDescriptionAttribute("TypDocContp", "TypDocContp")]
        TypDocContp,
        [EnumValueDescriptionAttribute("AvancContp", "AvancContp")]
        AvancContp,
        [EnumValueDescriptionAttribute("CptBq", "CptBq")]
        CptBq,
        [EnumValueDescriptionAttribute("NatMvtFa", "NatMvtFa")]
        NatMvtFa,
        [EnumValueDescriptionAttribute("Mt", "Mt")]
        Mt,
        [EnumValueDescriptionAttribute("Devise", "Devise")]
        Devise,
        [EnumValueDescriptionAttribute("MtMn", "MtMn")]
        MtMn,
        [EnumValueDescriptionAttribute("MtEu", "MtEu")]
        MtEu,
        [EnumValueDescriptionAttribute("Supprime", "Supprime")]
        Supprime,
        [EnumValueDescriptionAttribute("Conversion", "Conversion")]
        Conversion,
        [EnumValueDescriptionAttribute("AppMMtF", "AppMMtF")]
        AppMMtF,
        [EnumValueDescriptionAttribute("DtHExport", "DtHExport")]
        DtHExport,
        [EnumValueDescriptionAttribute("DateTraitCpta", "DateTraitCpta")]
        DateTraitCpta,
    }

    /// <summary>
    /// Enum des colonnes de l'entité RapportTraitement
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.RapportTraitement")]
    internal enum RapportTraitementColonneEnum
    {
        [EnumValueDescriptionAttribute("DomainId", "DomainId")]
        DomainId,
        [EnumValueDescriptionAttribute("Socie", "Socie")]
        Socie,
        [EnumValueDescriptionAttribute("Site", "Site")]
        Site,
        [EnumValueDescriptionAttribute("TreatmentTypeId", "TreatmentTypeId")]
        TreatmentTypeId,
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("TreatmentStateId", "TreatmentStateId")]
        TreatmentStateId,
        [EnumValueDescriptionAttribute("StartDt", "StartDt")]
        StartDt,
        [EnumValueDescriptionAttribute("EndDt", "EndDt")]
        EndDt,
        [EnumValueDescriptionAttribute("Title", "Title")]
        Title,
        [EnumValueDescriptionAttribute("FunctionalId", "FunctionalId")]
        FunctionalId,
        [EnumValueDescriptionAttribute("Grouping", "Grouping")]
        Grouping,
        [EnumValueDescriptionAttribute("Usercode", "Usercode")]
        Usercode,
        [EnumValueDescriptionAttribute("ComputerName", "ComputerName")]
        ComputerName,
    }

    /// <summary>
    /// Enum des colonnes de l'entité Reglement
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.Reglement")]
    internal enum ReglementColonneEnum
    {
        [EnumValueDescriptionAttribute("Nr", "Nr")]
        Nr,
        [EnumValueDescriptionAttribute("Socie", "Socie")]
        Socie,
        [EnumValueDescriptionAttribute("Emet", "Emet")]
        Emet,
        [EnumValueDescriptionAttribute("Lib", "Lib")]
        Lib,
        [EnumValueDescriptionAttribute("Refer", "Refer")]
        Refer,
        [EnumValueDescriptionAttribute("Dt", "Dt")]
        Dt,
        [EnumValueDescriptionAttribute("Modrg", "Modrg")]
        Modrg,
        [EnumValueDescriptionAttribute("Mt", "Mt")]
        Mt,
        [EnumValueDescriptionAttribute("Devise", "Devise")]
        Devise,
        [EnumValueDescriptionAttribute("Borde", "Borde")]
        Borde,
        [EnumValueDescriptionAttribute("Cptbq", "Cptbq")]
        Cptbq,
        [EnumValueDescriptionAttribute("Validation", "Validation")]
        Validation,
        [EnumValueDescriptionAttribute("DtImp", "DtImp")]
        DtImp,
        [EnumValueDescriptionAttribute("FlPrimeur", "FlPrimeur")]
        FlPrimeur,
        [EnumValueDescriptionAttribute("Accept", "Accept")]
        Accept,
        [EnumValueDescriptionAttribute("AchatVente", "AchatVente")]
        AchatVente,
        [EnumValueDescriptionAttribute("EtatSync", "EtatSync")]
        EtatSync,
        [EnumValueDescriptionAttribute("Site", "Site")]
        Site,
        [EnumValueDescriptionAttribute("Guid", "Guid")]
        Guid,
        [EnumValueDescriptionAttribute("ModeSaisie", "ModeSaisie")]
        ModeSaisie,
        [EnumValueDescriptionAttribute("DtReglt", "DtReglt")]
        DtReglt,
        [EnumValueDescriptionAttribute("Etat", "Etat")]
        Etat,
        [EnumValueDescriptionAttribute("RUM", "RUM")]
        RUM,
    }

    /// <summary>
    /// Enum des colonnes de l'entité Site
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
    [EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.Site")]
    internal enum SiteColonneEnum
    {
        [EnumValueDescriptionAttribute("Id", "Id")]
        Id,
        [EnumValueDescriptionAttribute("Code", "Code")]
        Code,
        [EnumValueDescriptionAttribute("Nom", "Nom")]
        Nom,
        [EnumValueDescriptionAttribute("EstSiteCentral", "EstSiteCentral")]
        EstSiteCentral,
    }

    #pragma warning restore 1591
}
