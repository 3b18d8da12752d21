using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Etape possible du fil d'ariane.
    /// </summary>
    public enum EtapeFilArianeEnum
    {
        /// <summary>
        /// None is value 0, so an unset step reads as no step; Etape1 to Etape9 follow as 1 to 9.
        /// </summary>
        None,
        Etape1,
        Etape2,
        Etape3,
        Etape4,
        Etape5,
        Etape6,
        Etape7,
        Etape8,
        Etape9,
        // No file shows the codes of the members below: their names stand as their codes.
        FilArianeEtapeAccueil,
        FilArianeEtapeDatesTirage,
        FilArianeEtapeFin,
        FilArianeEtapeSaisieLignesCpgnxDonneesAutresLoges,
        FilArianeEtapeSaisieLignesCpgnxDonneesAutresVracs,
        FilArianeEtapeSaisieLignesCpgnxDonneesCommercialisable,
        FilArianeEtapeSaisieLignesCpgnxDonneesTirage,
        // named by callers; no file shows its code
        CessionBien,
        CessionService,
        DonneesEdition,
        Facturation,
        Fin,
        Generation,
        GenererFichierXml,
        IntracommunautaireTVA,
        ParamDocArticle,
        ParamDocClient,
        ParamDocDocument,
        ParamDocGenerale,
        ParamDocReenvoi,
        ParamDocReglement,
        ParamDocTVA,
        ParamDocTaxe,
        ParametrageArticles,
        ParametrageClients,
        ParametrageDocuments,
        ParametrageEtablissements,
        ParametrageSocietes,
        ParametrageTVA,
        Reglement,
        SelectionArticles,
        // named by the connector settings screen: the breadcrumb being reset (no step)
        Reinitialiser,
        // named by the start-up inventory wizard (its steps in the breadcrumb); no file shows their codes
        Debut,
        Tirage,
        NonCommercialisables,
        Commercialisables,
        AutresVrac,
        AutresVracs,
        AutresLoges,
        AutresConteneurs,
        DatesTirage,
        LotsSaisis,
        LotACommercialiser,
        LotEnCours,
        LotNonCommercialisable,
        Inventaire,
        Aucune,
        // named by the Italian export's settings screen: no step yet (the breadcrumb's default), the company step of
        // the XML export and the documents' export step; no file shows their codes
        AucuneEtape = None,
        EtapeParametrageSocieteExportXmlDocItalie = 57,
        EtapeExportDocumentXmlItalie = 58,
        // named by the settings duplication (015, SaisieDuplicationParametragesModule): no step yet (the breadcrumb's default,
        // whose change is not checked), then its input, export, support and end steps; no file shows their codes
        Aucun = None,
        ModuleSaisie = 59,
        ModuleExport = 60,
        ModuleSupport = 61,
        ModuleFin = 62,
        // named by the campaign entry (015): its three steps (model, recipients, sending), and Aucun above
        GestionModele = Etape1,
        SelectionDestinataire = Etape2,
        EnvoyerCampagne = Etape3,
        // named by the mailing letters' entry (015): its three steps (search of the third parties, their choice, the letter's)
        Recherche = Etape1,
        SelectionTiers = Etape2,
        SelectionDocument = Etape3,
        // named by the mailing letters' entry (015): the breadcrumb while the entry sets its first step; no file shows its code: the next free value
        InitialisationDynamique = 63,
    }
}
