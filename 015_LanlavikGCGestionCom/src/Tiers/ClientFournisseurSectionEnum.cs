namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// The sections of the customer/supplier record, as its menu tree lists them (each node's id is the
    /// section's data value, its name) and as the sections' loaders ask what to load. The menu nodes'
    /// labels are the values' resource names (ClientFournisseurSectionEnum_Name).
    /// </summary>
    public enum ClientFournisseurSectionEnum
    {
        // nodes of the record's menu tree
        Facturation,
        Summary,
        Livraisons,
        Expeditions,
        AdressesLivraisons,
        TabGRCInformations,
        Colleagues,
        Communication,
        Identification,
        AcciseFournisseur,
        ParamDocuments,
        AutresInformations,
        InformationsComptables,
        Personnes,
        RegPersonnes,
        CommentairesPersonne,
        Anonymisation,
        ReglementsBanques,
        Mandats,
        TaxesTiers,
        BarreDepotAchat,
        SaisieRapide,
        InformationsEDI,
        Regroupements,
        SuiviEstimations,
        SuiviAffaires,
        Relations,
        Contacts,
        Comptable,
        Comptabilite,
        LivraisonsMultiAdresses,
        ListeFacturesFournisseur,
        FournisseurRechercheFournisseur,
        // the sections the client's screen names in capitals (record sheet, invoicing, client management,
        // direct-debit mandate, delivery addresses)
        FICHE,
        FACTURATION,
        GESTIONCLIENT,
        MANDATPRELEVEMENT,
        ADRESSES_LIVRAISONS,
        // the settings pages of the third-party menu, each loading its own part of the record
        GroupGestCommMenuTiers,
        AchatsvteMenuTiers,
        TransportMenuTiers,
        RegrTransfMenuTiers,
        RepresMenuTiers,
        ReferenceUniqueMandatMenuTiers,
        FormesDocumentsMenuTiers,
        TitreMenuTiers,
        PresImprMenuTiers,
        TraductionMenuTiers,
        RegroupementMenuTiers,
        DelaiReglementMenuTiers,
    }
}
