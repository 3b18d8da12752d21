namespace Lanlavik.GC.GestionCom.Expeditions {
    /// <summary>
    /// Table aliases shared by the shipping-slip report queries. Each value must stay unique within
    /// one query, because two joins under the same alias would clash. The values are static
    /// readonly rather than const, so assemblies that reference them read the current value at run
    /// time instead of a copy baked in when they were compiled.
    /// </summary>
    public static class BordereauExpeditionBaseAlias {
        /// <summary>
        /// The short aliases (P, D, E, F, CU) are referenced by the report queries under these
        /// exact letters. Renaming one means every query text built with the old letter must change
        /// with it.
        /// </summary>
        public static readonly string Produit = "P";
        public static readonly string ColisageDetail = "D";
        public static readonly string Colisage = "E";
        /// <summary>
        /// Unlike the other aliases, this one embeds the table and column style prefix. Keep it
        /// as-is so that query fragments built from it still resolve.
        /// </summary>
        public static readonly string Expedition = "EXPExpedition_Exp";
        public static readonly string Document = "DOC";
        public static readonly string DocumentDetail = "DOCDetail";
        public static readonly string DocumentExpedition = "DOCExp";
        public static readonly string Societe = "SOC";
        /// <summary>
        /// The conditioning of a package detail row is aliased separately from CONDI. This lets the
        /// same conditioning table be joined twice in one query without an alias collision.
        /// </summary>
        public static readonly string ColisageDetailConditionnement = "CONDIDET";
        public static readonly string SocieteAdresse = "SOCADR";
        public static readonly string Conditionnement = "CONDI";
        public static readonly string Emballage = "EMB";
        public static readonly string EmbalColis = "EMBAL_COLIS";
        /// <summary>
        /// CONDI_COLISDET and EMBAL_COLIS are extra aliases for joining the conditioning and
        /// packaging tables a second time, at package level. They must differ from CONDI, EMB and
        /// EMBAL_CONDI.
        /// </summary>
        public static readonly string CondiColis = "CONDI_COLISDET";
        public static readonly string FamPdt = "F";
        public static readonly string VinAc = "VinAlc";
        public static readonly string EmballageCondi = "EMBAL_CONDI";
        public static readonly string Cuvee = "CU";
        public static readonly string MvtComptaMatDetail = "CPTADET";
        /// <summary>
        /// Alias sur les informations de synthèse de colis
        /// </summary>
        public static readonly string ColisSynthese = "COLIS_SYNTHESE";
        /// <summary>
        /// Alias sur les informations de synthèse de document
        /// </summary>
        public static readonly string SyntheseDocument = "DOC_SYNTHESE";
        /// <summary>
        /// Entreprise
        /// </summary>
        public static readonly string EntrepriseDocument = "DOC_Entreprise";
        /// <summary>
        /// Description de l'entreprise
        /// </summary>
        public static readonly string EntrepriseDescriptionDocument = "DOC_EntrepriseDesc";
        /// <summary>
        /// Adresse principale de l'entreprise
        /// </summary>
        public static readonly string EntrepriseAdresseDocument = "DOC_EntrepriseAdr";
        /// <summary>
        /// Transporteur du document ou "ClientTransporteur" en config 
        /// </summary>
        public static readonly string TransporteurDocument = "DOC_Trans";
        /// <summary>
        /// Adresse du transporteur
        /// </summary>
        public static readonly string TransporteurAdresseDocument = "DOC_AdrTrans";
        /// <summary>
        /// Entreprise du transporteur
        /// </summary>
        public static readonly string TransporteurEntrepriseDocument = "DOC_TransENT";
        /// <summary>
        /// Description de l'entreprise du transporteur
        /// </summary>
        public static readonly string TransporteurEntrepriseDescriptionDocument = "DOC_TransENTDesc";
        /// <summary>
        /// Tiers, personne physique
        /// </summary>
        public static readonly string PersonnePhysiqueTiersDocument = "DOC_TiersPP";
        /// <summary>
        /// Entreprise du tiers
        /// </summary>
        public static readonly string EntrepriseTiersDocument = "DOC_TiersENT";
        /// <summary>
        /// Description d'entreprise du tiers
        /// </summary>
        public static readonly string EntrepriseDescTiersDocument = "DOC_TiersENTDesc";
        /// <summary>
        /// Type d'entreprise du tiers
        /// </summary>
        public static readonly string TypeEntrepriseTiersDocument = "DOC_TiersTypeENT";
        /// <summary>
        /// Nom du parametre pour le tri des documents
        /// </summary>
        public static readonly string NomParametreListeDocument = "@ORDRETRIDOCUMENTID";
        /// <summary>
        /// Nom du parametre pour le tri des colisages
        /// </summary>
        public static readonly string NomParametreListeColisage = "@ORDRETRICOLISAGEID";
    }
}
