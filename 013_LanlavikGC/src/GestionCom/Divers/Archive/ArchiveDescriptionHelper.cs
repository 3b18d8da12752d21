namespace Lanlavik.GC.GestionCom.Divers.Archive
{
    #region Using

    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.IO;
    using Lanlavik.Progiciel.Data.Treatment;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    using static Lanlavik.GC.GestionCom.Documents.DocumentCst;
    using static Lanlavik.GC.GestionCom.Reglements.ReglementCst;

    #endregion Using

    /// <summary>
    /// Fournit les méthodes permettant de manipuler une archive comptable.
    /// </summary>
    public static class ArchiveDescriptionHelper
    {
        #region Constantes resources

        /// <summary>
        /// This is the common prefix for the resource keys built in this class, such as ".Titre",
        /// ".CorrespondanceTPV" and ".CorrespondanceColonneFichier".
        /// </summary>
        private const string _resourceContext = "GestionCom.Divers.ContenuArchive.Meta";

        /// <summary>
        /// The constants below are keys of lookup sets. A column's SpecialValueSet must equal the
        /// Key of one of the sets built in InitialiserArchiveDescription for the lookup to resolve.
        /// </summary>
        private const string _correspondanceAchatVente = "AchatVente";

        private const string _correspondanceDebitCredit = "DebitCredit";

        private const string _correspondanceDevise = "Devise";

        private const string _correspondanceHtTtc = "HtTtc";

        private const string _correspondanceLieuTaxation = "LieuTaxation";

        private const string _correspondanceModeSaisie = "ModeSaisie";

        private const string _correspondanceOuiNon = "OuiNon";

        private const string _correspondanceTypeDoc = "TypDoc";

        private const string _correspondanceTypeDocOrigine = "TypDocOrigine";

        private const string _correspondanceTypeLigne = "TypLigne";

        private const string _correspondanceTypeMvtEspece = "TypeMvtEspece";

        private const string _correspondanceTypeRg = "TypRg";

        /// <summary>
        /// Unlike the set keys above, this is a complete resource key. Its resource text is placed
        /// as-is into SpecialValueText of the country columns; no lookup set is created for it.
        /// </summary>
        private const string _correspondancePaysIsoId = "GestionCom.Divers.ContenuArchive.Meta.CorrespondancePaysIso";

        private const string _correspondanceTreatmentType = "TreatmentType";

        private const string _correspondanceTreatmentState = "TreatmentState";

        #endregion Constantes resources

        #region Enum resources

        /// <summary>
        /// The data values of this enum are used both as resource keys and as element names in the
        /// "lang\default" file written by CreerFichierIndex.
        /// </summary>
        [EnumDescription("GestionCom.Divers.ContenuArchive.index")]
        private enum ArchiveIndexResourceEnum
        {
            [EnumValueDescription("ColonneCorrespondances", "ColonneCorrespondances")]
            ColonneCorrespondances,
            [EnumValueDescription("ColonneDescription", "ColonneDescription")]
            ColonneDescription,
            [EnumValueDescription("ColonneNom", "ColonneNom")]
            ColonneNom,
            [EnumValueDescription("FichierDescription", "FichierDescription")]
            FichierDescription,
            [EnumValueDescription("FichierNom", "FichierNom")]
            FichierNom,
            [EnumValueDescription("HeaderApplication", "HeaderApplication")]
            HeaderApplication,
            [EnumValueDescription("HeaderArchiveDate", "HeaderArchiveDate")]
            HeaderArchiveDate,
            [EnumValueDescription("HeaderArchivePar", "HeaderArchivePar")]
            HeaderArchivePar,
            [EnumValueDescription("HeaderEntreprise", "HeaderEntreprise")]
            HeaderEntreprise,
            [EnumValueDescription("HeaderExercicePeriode", "HeaderExercicePeriode")]
            HeaderExercicePeriode,
            [EnumValueDescription("SymboleApplicationSeparateur", "SymboleApplicationSeparateur")]
            SymboleApplicationSeparateur,
            [EnumValueDescription("SymboleCorrespondancesSeparateur", "SymboleCorrespondancesSeparateur")]
            SymboleCorrespondancesSeparateur,
            [EnumValueDescription("SymboleEntrepriseSeparateur", "SymboleEntrepriseSeparateur")]
            SymboleEntrepriseSeparateur,
            [EnumValueDescription("SymbolePeriodeSeparateur", "SymbolePeriodeSeparateur")]
            SymbolePeriodeSeparateur,
            [EnumValueDescription("TableDesMatieres", "TableDesMatieres")]
            TableDesMatieres,
        }

        /// <summary>
        /// The data values "O" and "N" are the codes stored in yes/no columns. The "OuiNon" lookup
        /// set is built from them and lists exactly these two entries.
        /// </summary>
        [EnumDescription("GestionCom.Divers.ContenuArchive.Meta.OuiNon")]
        private enum OuiNonEnum
        {
            [EnumValueDescription("Oui", "O")]
            Oui,
            [EnumValueDescription("Non", "N")]
            Non,
        }

        #endregion Enum resources

        #region Méthodes

        /// <summary>
        /// Créer le fichier index correspondant à l'archive.
        /// </summary>
        /// <param name="exercice">Informations sur l'exercice archivé.</param>
        /// <param name="infosApplicationProvider">Fournit les informations sur l'application utilisée pour générer l'archive.</param>
        /// <param name="codeSociete">Code de la société.</param>
        /// <param name="nomSociete">Nom de la société.</param>
        /// <param name="codeUtilisateur">Code de l'utilisateur.</param>
        /// <param name="writer">Writer utilisé pour générer l'archive.</param>
        public static void CreerFichierIndex(ArchiveExerciceListe exercice, IInfosApplicationProvider infosApplicationProvider, string codeSociete, string nomSociete, string codeUtilisateur, IFileSetWriter writer)
        {
            // The index is built in memory so it can be handed to the archive writer as one stream
            // once the XML writer has been closed.
            using (var indexStream = new MemoryStream())
            {
                const string xslPath = @"style/style.xsl";

                var serialiseur = new XmlSerializer(typeof(ArchiveDescription));
                // DateArchive and the exercise start date are read with .Value, so a null in
                // either throws InvalidOperationException here, before anything is added to the
                // archive.
                var description = InitialiserArchiveDescription(exercice, infosApplicationProvider, codeSociete, nomSociete, codeUtilisateur);

                // The inner using closes the XML writer before AddFileStream runs, which flushes
                // all buffered XML into indexStream. Without it the archived index could be cut
                // short.
                using (var xmlStream = XmlWriter.Create(indexStream))
                {
                    // The stylesheet instruction must be written before Serialize, so that it
                    // comes ahead of the root element.
                    xmlStream.WriteProcessingInstruction("xml-stylesheet", "type = \"text/xsl\" href=\"" + xslPath + "\"");
                    serialiseur.Serialize(xmlStream, description);
                }

                writer.AddFileStream("index.xml", indexStream);
            }

            // The stylesheet and CSS are embedded resources of this assembly. Their manifest names
            // are built from nameof(GC), which gives the literal "GC", followed by the folder path
            // with dots.
            var xmlAssembly = Assembly.Load("GC.Res.Unlocalized");

            // The resource name must match the embedded file exactly. If it does not,
            // GetManifestResourceStream returns null.
            using (var xslStream = xmlAssembly.GetManifestResourceStream($"{nameof(GC)}.Res.Unlocalized.GestionCom.Divers.ContenuArchive.Style.style.xsl"))
            {
                writer.AddFileStream(@"Style\style.xsl", xslStream);
            }
            using (var cssStream = xmlAssembly.GetManifestResourceStream($"{nameof(GC)}.Res.Unlocalized.GestionCom.Divers.ContenuArchive.Style.style.css"))
            {
                writer.AddFileStream(@"Style\style.css", cssStream);
            }

            // This file holds one element per ArchiveIndexResourceEnum member. Each element is
            // named by the member's data value and carries its localised text in a Text attribute.
            using (var langXmlStream = new MemoryStream())
            {
                var rootNode = new XElement("Resources");
                var document = new XDocument(rootNode);

                // Each data value becomes an XML element name, so it must be a valid XML name.
                // Adding a member with a space or a leading digit in its data value makes XElement
                // throw.
                foreach (ArchiveIndexResourceEnum enumValue in Enum.GetValues(typeof(ArchiveIndexResourceEnum)))
                {
                    rootNode.Add(
                        new XElement(
                            enumValue.GetDataValue(),
                            new XAttribute("Text", enumValue.GetResourceString())));
                }

                // The document is saved into the stream before that stream is handed to the
                // writer.
                document.Save(langXmlStream);

                writer.AddFileStream(@"lang\default", langXmlStream);
            }
        }

        /// <summary>
        /// Donne les entêtes de colonnes pour le fichier <ref name="fichierArchive"/>.
        /// </summary>
        /// <param name="fichierArchive">Fichier archive pour lequel les entêtes doivent être retournées.</param>
        /// <returns>Les entêtes de colonnes pour le fichier <ref name="fichierArchive"/>.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><ref name="fichierArchive"/> dispose d'une valeur non prise en charge.</exception>
        public static string[] DonnerEnteteColonne(FichierArchiveEnum fichierArchive)
        {
            // The headers come from the same ordered column lists that build the index. The CSV
            // headers and the column descriptions in index.xml therefore always appear in the same
            // order.
            IEnumerable<string> retour;
            switch (fichierArchive)
            {
                case FichierArchiveEnum.BordeRg:
                    retour = DonnerColonnesVisiblesBordeRg().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.Client:
                    retour = DonnerColonnesVisiblesClient().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.CodeTva:
                    retour = DonnerColonnesVisiblesCodeTva().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.DetailDoc:
                    retour = DonnerColonnesVisiblesDetailDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.DetailTaxeDoc:
                    retour = DonnerColonnesVisiblesDetailTaxeDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.Entreprise:
                    retour = DonnerColonnesVisiblesEntreprise().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.ModRg:
                    retour = DonnerColonnesVisiblesModRg().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.Mvtfa:
                    retour = DonnerColonnesVisiblesMvtfa().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.RapportTraitements:
                    retour = DonnerColonnesVisiblesRapportTraitement().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.Reglement:
                    retour = DonnerColonnesVisiblesReglement().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.Site:
                    retour = DonnerColonnesVisiblesSite().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.SynthDoc:
                    retour = DonnerColonnesVisiblesSynthDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.TaxeDoc:
                    retour = DonnerColonnesVisiblesTaxeDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.TPVClotureMensuelle:
                    // The monthly-closing file is the closing columns followed by the total
                    // columns. This must stay in the same order as the AddRange in
                    // InitialiserDescriptionTPVClotureMensuelle.
                    retour = DonnerColonnesVisiblesTPVClotureMensuelle().Select(x => x.GetDataValue()).Concat(DonnerColonnesVisiblesTPVTotalClotureMensuelle().Select(x => x.GetDataValue()));
                    break;
                case FichierArchiveEnum.TPVJourneeCaisse:
                    retour = DonnerColonnesVisiblesTPVJourneeCaisse().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.TPVMvtEspece:
                    retour = DonnerColonnesVisiblesTPVMvtEspece().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.TPVRemboursement:
                    retour = DonnerColonnesVisiblesTPVRemboursement().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.TvaDoc:
                    retour = DonnerColonnesVisiblesTvaDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoEtatDoc:
                    retour = DonnerColonnesVisiblesHistoEtatDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoEtatDocDetail:
                    retour = DonnerColonnesVisiblesHistoEtatDocDetail().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoOpeDoc:
                    retour = DonnerColonnesVisiblesHistoOpeDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoOpeDocDetail:
                    retour = DonnerColonnesVisiblesHistoOpeDocDetail().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoOpeSPDoc:
                    retour = DonnerColonnesVisiblesHistoOpeSPDoc().Select(x => x.GetDataValue());
                    break;
                case FichierArchiveEnum.HistoOpeSPDocDetail:
                    retour = DonnerColonnesVisiblesHistoOpeSPDocDetail().Select(x => x.GetDataValue());
                    break;
                default:
                    // Any FichierArchiveEnum value without a case here, including a newly added
                    // file, throws instead of returning empty headers.
                    throw new ArgumentOutOfRangeException(nameof(fichierArchive), $"not supported value '{fichierArchive}'");
            }
            // The column lists are lazy iterators, so ToArray is what runs them. Each call
            // produces a fresh array.
            return retour.ToArray();
        }

        /// <summary>
        /// Initialiser la <ref name="ArchiveDescription"/>.
        /// </summary>
        /// <param name="exercice">Exercice archivé.</param>
        /// <param name="codeSociete">Code de la société archivé.</param>
        /// <param name="nomSociete">Nom de la société archivée.</param>
        /// <param name="codeUtilisateur">Code de l'utilisateur.</param>
        /// <param name="infosApplicationProvider">L'objet fournissant les informations de l'application.</param>
        /// <returns>La <ref name="ArchiveDescription"/> initialisé.</returns>
        private static ArchiveDescription InitialiserArchiveDescription(ArchiveExerciceListe exercice, IInfosApplicationProvider infosApplicationProvider, string codeSociete, string nomSociete, string codeUtilisateur)
        {
            var retour = new ArchiveDescription();

            retour.Header = new ArchiveDescriptionHeader()
            {
                AppName = infosApplicationProvider.NomApplication,
                AppVersion = infosApplicationProvider.VersionApplication,
                Dt = exercice.DateArchive.Value.ToString(CultureInfo.CurrentCulture),
                Title = ApplicationResources.Instance.GetString($"{_resourceContext}.Titre"),
                Entreprise = new ArchiveSociete() { Code = codeSociete, Name = nomSociete },
                Exercice = new ArchiveExercice()
                {
                    Code = exercice.Code,
                    StartDt = exercice.DateIntervaleExercice.StartDate.Value.ToShortDateString(),
                    EndDt = (exercice.DateIntervaleExercice.EndDate ?? exercice.DateArchive).Value.ToShortDateString(),
                },
                UserId = codeUtilisateur
            };

            // Files are listed in this order in index.xml, independent of the order used in
            // DonnerEnteteColonne.
            retour.Content = new ArchiveDescriptionContent()
            {
                Files = new List<ArchiveFileDescription>()
                {
                    InitialiserDescriptionBordeRg(),
                    InitialiserDescriptionClient(),
                    InitialiserDescriptionCodeTva(),
                    InitialiserDescriptionDetailDoc(),
                    InitialiserDescriptionDetailTaxeDoc(),
                    InitialiserDescriptionEntreprise(),
                    InitialiserDescriptionHistoEtatDoc(),
                    InitialiserDescriptionHistoEtatDocDetail(),
                    InitialiserDescriptionHistoOpeDoc(),
                    InitialiserDescriptionHistoOpeDocDetail(),
                    InitialiserDescriptionHistoOpeSPDoc(),
                    InitialiserDescriptionHistoOpeSPDocDetail(),
                    InitialiserDescriptionModRg(),
                    InitialiserDescriptionMvtfa(),
                    InitialiserDescriptionRapportTraitement(),
                    InitialiserDescriptionReglement(),
                    InitialiserDescriptionSite(),
                    InitialiserDescriptionSynthDoc(),
                    InitialiserDescriptionTaxeDoc(),
                    InitialiserDescriptionTPVClotureMensuelle(),
                    InitialiserDescriptionTPVJourneeCaisse(),
                    InitialiserDescriptionTPVMvtEspece(),
                    InitialiserDescriptionTPVRemboursement(),
                    InitialiserDescriptionTvaDoc(),
                },
                SpecialValues = new List<SpecialValueSet>
                {
                    CreerSpecialValueSet(_correspondanceTypeDocOrigine, TypeDocumentEnum.Commande),
                    CreerSpecialValueSet(_correspondanceTypeDoc, TypeDocumentEnum.Facture | TypeDocumentEnum.Proforma),
                    CreerSpecialValueSet<SensFacturationEnum>(_correspondanceAchatVente),
                    CreerSpecialValueSet<TypeFacturationEnum>(_correspondanceHtTtc, new[] { TypeFacturationEnum.HT, TypeFacturationEnum.TTC }),
                    CreerSpecialValueSet<LieuTaxationEnum>(_correspondanceLieuTaxation),
                    CreerSpecialValueSet<TypeDocumentDetailEnum>(_correspondanceTypeLigne),
                    CreerSpecialValueSet<TypeReglementEnum>(_correspondanceTypeRg),
                    CreerSpecialValueSet<SensMvtEspece>(_correspondanceDebitCredit),
                    CreerSpecialValueSet<TypeMvtEspece>(_correspondanceTypeMvtEspece),
                    CreerSpecialValueSet<OuiNonEnum>(_correspondanceOuiNon),
                    new SpecialValueSet
                    {
                        Key = _correspondanceDevise,
                        Values = new List<SpecialValue>
                        {
                            new SpecialValue { Key = "EUR", Value = "Euro" },
                        },
                    },
                    new SpecialValueSet()
                    {
                        Key = _correspondanceModeSaisie,
                        Values = new List<SpecialValue>
                        {
                            new SpecialValue { Key = "TPV", Value = ApplicationResources.Instance.GetString($"{_resourceContext}.CorrespondanceTPV") },
                        },
                    },
                    // A treatment type is written to the treatment report file as its number (its
                    // sortOrder, else its value) on four digits, so it is keyed the same way here.
                    new SpecialValueSet
                    {
                        Key = _correspondanceTreatmentType,
                        Values = new List<SpecialValue>(
                            Enum.GetValues(typeof(CommonCst.GCTreatmentTypeEnum)).Cast<CommonCst.GCTreatmentTypeEnum>().Select(e => new SpecialValue
                            {
                                Key = (EnumHelper.GetValueDescription(e)?.sortOrder ?? (int)e).ToString(CultureInfo.CurrentCulture).PadLeft(4, '0'),
                                Value = e.GetResourceString(),
                            })),
                    },
                    CreerSpecialValueSet<TreatmentState>(_correspondanceTreatmentState),
                },
            };

            return retour;
        }

        /// <summary>
        /// Créer un <ref name="SpecialValueSet"/>.
        /// </summary>
        /// <typeparam name="TEnum">Type d'énumération utilisé.</typeparam>
        /// <param name="key">Identifiant du SpecialValueSet.</param>
        /// <param name="values">Valeurs de l'énumération.</param>
        /// <returns>Le <ref name="SpecialValueSet"/> initialisé avec les informations fournies.</returns>
        private static SpecialValueSet CreerSpecialValueSet<TEnum>(string key, IEnumerable<TEnum> values)
        {
            // Each entry pairs the code stored in the CSV (the data value) with its localised
            // label. Enum aliases sharing a value, or members with duplicate data values, produce
            // duplicate keys.
            return new SpecialValueSet
            {
                Key = key,
                Values = new List<SpecialValue>(
                   values.Select(e => new SpecialValue
                   {
                       Key = e.GetDataValue(),
                       Value = e.GetResourceString(),
                   })),
            };
        }

        /// <summary>
        /// Créer un <ref name="SpecialValueSet"/>.
        /// </summary>
        /// <typeparam name="TEnum">Type d'énumération utilisé.</typeparam>
        /// <param name="key">Identifiant du SpecialValueSet.</param>
        /// <returns>Le <ref name="SpecialValueSet"/> initialisé avec les informations fournies.</returns>
        private static SpecialValueSet CreerSpecialValueSet<TEnum>(string key)
        {
            // Every member of TEnum is listed, in the order returned by Enum.GetValues, which is
            // ascending by underlying value.
            return CreerSpecialValueSet<TEnum>(key, Enum.GetValues(typeof(TEnum)).Cast<TEnum>());
        }

        /// <summary>
        /// Créer un <ref name="SpecialValueSet"/>.
        /// </summary>
        /// <typeparam name="TEnum">Type d'énumération utilisé.</typeparam>
        /// <param name="key">Identifiant du SpecialValueSet.</param>
        /// <param name="values">Valeurs de l'énumération.</param>
        /// <returns>Le <ref name="SpecialValueSet"/> initialisé avec les informations fournies.</returns>
        private static SpecialValueSet CreerSpecialValueSet<TEnum>(string key, TEnum values)
        {
            // TEnum has no enum constraint, so the value is boxed and cast to Enum. Passing a
            // non-enum type throws InvalidCastException here.
            var valuesAsEnum = (Enum)(object)values;
            // The members are taken from the runtime type of the value, and each one is kept only
            // if all its bits are set in the given combination.
            return CreerSpecialValueSet<TEnum>(key, Enum.GetValues(values.GetType()).Cast<TEnum>().Where(e => valuesAsEnum.HasFlag((Enum)(object)e)));
        }

        /// <summary>
        /// Initialiser le <ref name="ArchiveFileDescription"/>.
        /// </summary>
        /// <param name="fichier">Le fichier archive pour lequel la description doit être retournée.</param>
        /// <param name="nomComplet">Nom complet du fichier.</param>
        /// <param name="listeColonne">Liste des colonnes à utiliser pour le fichier.</param>
        /// <returns>La <ref name="ArchiveFileDescription"/> initialisé avec les informations fournies.</returns>
        private static ArchiveFileDescription InitialiserFichierDescription(FichierArchiveEnum fichier, string nomComplet, IEnumerable<ColumnDescription> listeColonne)
        {
            // The columns are copied into a new List so that callers can append to Columns
            // afterwards, as the monthly-closing description does.
            var fileDescription = new ArchiveFileDescription
            {
                FileName = nomComplet,
                Columns = new List<ColumnDescription>(listeColonne),
            };

            // The file node takes its Name and Description from the FichierArchiveEnum value;
            // FileName keeps the physical CSV name.
            AlimenterNodeDescription(fileDescription, fichier);

            return fileDescription;
        }

        /// <summary>
        /// Alimenter un NodeDescription.
        /// </summary>
        /// <typeparam name="TColonneEnum">Le type d'énug utilisé pour accéder aux resources.</typeparam>
        /// <param name="description">Le node description devant être modifié.</param>
        /// <param name="colonne">Le nm de la colonne à utiliser pour remplir le node.</param>
        private static void AlimenterNodeDescription<TColonneEnum>(NodeDescriptionBase description, TColonneEnum colonne)
        {
            // The column name written in the index is the same data value that DonnerEnteteColonne
            // returns as the CSV header, so the two always match.
            description.Name = colonne.GetDataValue();
            description.Description = colonne.GetResourceString();
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table SynthDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserSynthDocColumnDescription(SynthDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            // A column gets either a lookup-set key (SpecialValueSet) or a free text pointing to
            // another file (SpecialValueText). Columns without a case get neither.
            switch (colonne)
            {
                case SynthDocColonneEnum.TypDoc:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case SynthDocColonneEnum.Validation:
                case SynthDocColonneEnum.Ok:
                case SynthDocColonneEnum.Edition:
                case SynthDocColonneEnum.Conversion:
                case SynthDocColonneEnum.GestStock:
                case SynthDocColonneEnum.VenteDirecte:
                case SynthDocColonneEnum.EditionExped:
                case SynthDocColonneEnum.EditionPdfSigne:
                case SynthDocColonneEnum.Compensation:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case SynthDocColonneEnum.HtTtc:
                    description.SpecialValueSet = _correspondanceHtTtc;
                    break;

                case SynthDocColonneEnum.Devise:
                    description.SpecialValueSet = _correspondanceDevise;
                    break;

                case SynthDocColonneEnum.LieuTaxation:
                    description.SpecialValueSet = _correspondanceLieuTaxation;
                    break;

                case SynthDocColonneEnum.ModeSaisie:
                    description.SpecialValueSet = _correspondanceModeSaisie;
                    break;

                case SynthDocColonneEnum.PaysTx:
                    // The country columns show the resource text for ISO country codes rather than
                    // a lookup set.
                    description.SpecialValueText = ApplicationResources.Instance.GetString(_correspondancePaysIsoId);
                    break;

                case SynthDocColonneEnum.Socie:
                case SynthDocColonneEnum.SocieDestination:
                    // Company codes are described as references to the Code column of
                    // Entreprise.csv.
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case SynthDocColonneEnum.Clien:
                case SynthDocColonneEnum.TiersLiv:
                    description.SpecialValueText = DonnerSpecialValueText(ClientColonneEnum.Code, FichierArchiveEnum.Client);
                    break;

                case SynthDocColonneEnum.ModRg:
                    description.SpecialValueText = DonnerSpecialValueText(ModRgColonneEnum.Code, FichierArchiveEnum.ModRg);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table DetailDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserDetailDocColumnDescription(DetailDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case DetailDocColonneEnum.Docen:
                    // Docen links each detail line to the Nr column of SynthDoc.csv.
                    description.SpecialValueText = DonnerSpecialValueText(SynthDocColonneEnum.Nr, FichierArchiveEnum.SynthDoc);
                    break;

                case DetailDocColonneEnum.TypDoc:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case DetailDocColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case DetailDocColonneEnum.OriTypDoc:
                    description.SpecialValueSet = _correspondanceTypeDocOrigine;
                    break;

                case DetailDocColonneEnum.TypLigne:
                    description.SpecialValueSet = _correspondanceTypeLigne;
                    break;

                case DetailDocColonneEnum.Tva:
                    description.SpecialValueText = DonnerSpecialValueText(CodeTvaColonneEnum.Code, FichierArchiveEnum.CodeTva);
                    break;

                case DetailDocColonneEnum.Aediter:
                case DetailDocColonneEnum.ArticStat:
                case DetailDocColonneEnum.DocStat:
                case DetailDocColonneEnum.TypeCompo:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case DetailDocColonneEnum.TiersLiv:
                case DetailDocColonneEnum.Clien:
                    description.SpecialValueText = DonnerSpecialValueText(ClientColonneEnum.Code, FichierArchiveEnum.Client);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table BordeRg.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserBordeRgColumnDescription(BordeRgColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case BordeRgColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case BordeRgColonneEnum.Modrg:
                    description.SpecialValueText = DonnerSpecialValueText(ModRgColonneEnum.Code, FichierArchiveEnum.ModRg);
                    break;

                case BordeRgColonneEnum.Edition:
                case BordeRgColonneEnum.Validation:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case BordeRgColonneEnum.Devise:
                    description.SpecialValueSet = _correspondanceDevise;
                    break;

                case BordeRgColonneEnum.AchatVente:
                    description.SpecialValueSet = _correspondanceAchatVente;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table Client.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserClientColumnDescription(ClientColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case ClientColonneEnum.Pays:
                    description.SpecialValueText = ApplicationResources.Instance.GetString(_correspondancePaysIsoId);
                    break;

                case ClientColonneEnum.HtTtc:
                    description.SpecialValueSet = _correspondanceHtTtc;
                    break;

                case ClientColonneEnum.TypDocDerFac:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case ClientColonneEnum.SocieLastDoc:
                case ClientColonneEnum.SocieLastFA:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table CodeTva.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserCodeTvaColumnDescription(CodeTvaColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            if (colonne == CodeTvaColonneEnum.Typtva)
            {
                description.SpecialValueSet = _correspondanceAchatVente;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table DetailTaxeDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserDetailTaxeDocColumnDescription(DetailTaxeDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case DetailTaxeDocColonneEnum.Docen:
                    description.SpecialValueText = DonnerSpecialValueText(SynthDocColonneEnum.Nr, FichierArchiveEnum.SynthDoc);
                    break;

                case DetailTaxeDocColonneEnum.TypDoc:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case DetailTaxeDocColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case DetailTaxeDocColonneEnum.Tva:
                    description.SpecialValueText = DonnerSpecialValueText(CodeTvaColonneEnum.Code, FichierArchiveEnum.CodeTva);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table Entreprise.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserEntrepriseColumnDescription(EntrepriseColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoEtatDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoEtatDocColumnDescription(HistoEtatDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoEtatDocDetail.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoEtatDocDetailColumnDescription(HistoEtatDocDetailColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoOpeDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoOpeDocColumnDescription(HistoOpeDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoOpeDocDetail.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoOpeDocDetailColumnDescription(HistoOpeDocDetailColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoOpeSPDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoOpeSPDocColumnDescription(HistoOpeSPDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table HistoOpeSPDocDetail.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserHistoOpeSPDocDetailColumnDescription(HistoOpeSPDocDetailColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table ModRg.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserModRgColumnDescription(ModRgColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case ModRgColonneEnum.TypRg:
                    description.SpecialValueSet = _correspondanceTypeRg;
                    break;

                case ModRgColonneEnum.EdBor:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case ModRgColonneEnum.Devise:
                    description.SpecialValueSet = _correspondanceDevise;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table Mvtfa.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserMvtfaColumnDescription(MvtfaColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case MvtfaColonneEnum.Clien:
                    description.SpecialValueText = DonnerSpecialValueText(ClientColonneEnum.Code, FichierArchiveEnum.Client);
                    break;

                case MvtfaColonneEnum.TypDoc:
                case MvtfaColonneEnum.TypDocContp:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case MvtfaColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case MvtfaColonneEnum.Reglt:
                    description.SpecialValueText = DonnerSpecialValueText(ReglementColonneEnum.Nr, FichierArchiveEnum.Reglement);
                    break;

                case MvtfaColonneEnum.Supprime:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table RapportTraitement.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserRapportTraitementColumnDescription(RapportTraitementColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case RapportTraitementColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case RapportTraitementColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;

                case RapportTraitementColonneEnum.TreatmentTypeId:
                    description.SpecialValueSet = _correspondanceTreatmentType;
                    break;

                case RapportTraitementColonneEnum.TreatmentStateId:
                    description.SpecialValueSet = _correspondanceTreatmentState;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table Reglement.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserReglementColumnDescription(ReglementColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case ReglementColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case ReglementColonneEnum.Emet:
                    description.SpecialValueText = DonnerSpecialValueText(ClientColonneEnum.Code, FichierArchiveEnum.Client);
                    break;

                case ReglementColonneEnum.Modrg:
                    description.SpecialValueText = DonnerSpecialValueText(ModRgColonneEnum.Code, FichierArchiveEnum.ModRg);
                    break;

                case ReglementColonneEnum.Devise:
                    description.SpecialValueSet = _correspondanceDevise;
                    break;

                case ReglementColonneEnum.Borde:
                    description.SpecialValueText = DonnerSpecialValueText(BordeRgColonneEnum.Nr, FichierArchiveEnum.BordeRg);
                    break;

                case ReglementColonneEnum.Validation:
                case ReglementColonneEnum.FlPrimeur:
                case ReglementColonneEnum.Accept:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case ReglementColonneEnum.AchatVente:
                    description.SpecialValueSet = _correspondanceAchatVente;
                    break;

                case ReglementColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;

                case ReglementColonneEnum.ModeSaisie:
                    description.SpecialValueSet = _correspondanceModeSaisie;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table Site.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserSiteColumnDescription(SiteColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            if (colonne == SiteColonneEnum.EstSiteCentral)
            {
                description.SpecialValueSet = _correspondanceOuiNon;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TaxeDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTaxeDocColumnDescription(TaxeDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TaxeDocColonneEnum.Docen:
                    description.SpecialValueText = DonnerSpecialValueText(SynthDocColonneEnum.Nr, FichierArchiveEnum.SynthDoc);
                    break;

                case TaxeDocColonneEnum.TypDoc:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case TaxeDocColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case TaxeDocColonneEnum.Tva:
                    description.SpecialValueText = DonnerSpecialValueText(CodeTvaColonneEnum.Code, FichierArchiveEnum.CodeTva);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TPVClotureMensuelle.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTPVClotureMensuelleColumnDescription(TPVClotureMensuelleColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TPVClotureMensuelleColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case TPVClotureMensuelleColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TPVJourneeCaisse.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTPVJourneeCaisseColumnDescription(TPVJourneeCaisseColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TPVJourneeCaisseColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;

                case TPVJourneeCaisseColonneEnum.EstOuverte:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TPVMvtEspece.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTPVMvtEspeceColumnDescription(TPVMvtEspeceColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TPVMvtEspeceColonneEnum.TPVMvtEspeceSensId:
                    description.SpecialValueSet = _correspondanceDebitCredit;
                    break;

                case TPVMvtEspeceColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;

                case TPVMvtEspeceColonneEnum.TPVJourneeCaisseId:
                    description.SpecialValueText = DonnerSpecialValueText(TPVJourneeCaisseColonneEnum.Id, FichierArchiveEnum.TPVJourneeCaisse);
                    break;

                case TPVMvtEspeceColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case TPVMvtEspeceColonneEnum.Validation:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;

                case TPVMvtEspeceColonneEnum.TypeMvtEspeceId:
                    description.SpecialValueSet = _correspondanceTypeMvtEspece;
                    break;

                // These two columns deliberately get no lookup.
                case TPVMvtEspeceColonneEnum.TPVCaisseId:
                    // rien à faire.
                    break;

                case TPVMvtEspeceColonneEnum.SocieteId:
                    // rien à faire.
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TPVRemboursement.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTPVRemboursementColumnDescription(TPVRemboursementColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TPVRemboursementColonneEnum.NrDoc:
                    description.SpecialValueText = DonnerSpecialValueText(SynthDocColonneEnum.Nr, FichierArchiveEnum.SynthDoc);
                    break;

                case TPVRemboursementColonneEnum.TPVJourneeCaisseId:
                    description.SpecialValueText = DonnerSpecialValueText(TPVJourneeCaisseColonneEnum.Id, FichierArchiveEnum.TPVJourneeCaisse);
                    break;

                case TPVRemboursementColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case TPVRemboursementColonneEnum.ModeReglement:
                    description.SpecialValueText = DonnerSpecialValueText(ModRgColonneEnum.Code, FichierArchiveEnum.ModRg);
                    break;

                case TPVRemboursementColonneEnum.Validation:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de totaux de la table TPVClotureMensuelle.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTPVTotalClotureMensuelleColumnDescription(TPVTotalClotureMensuelleColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TPVTotalClotureMensuelleColonneEnum.Socie:
                    description.SpecialValueText = DonnerSpecialValueText(EntrepriseColonneEnum.Code, FichierArchiveEnum.Entreprise);
                    break;

                case TPVTotalClotureMensuelleColonneEnum.Site:
                    description.SpecialValueText = DonnerSpecialValueText(SiteColonneEnum.Code, FichierArchiveEnum.Site);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Initialiser une <ref name="ColumnDescription"/> pour une colonnes de la table TvaDoc.csv.
        /// </summary>
        /// <param name="colonne">Colonne pour laquelle l'objet doit être initialisé.</param>
        /// <returns>La <ref name="ColumnDescription"/> initialisée avec les informations fournies.</returns>
        private static ColumnDescription InitialiserTvaDocColumnDescription(TvaDocColonneEnum colonne)
        {
            var description = new ColumnDescription();

            AlimenterNodeDescription(description, colonne);

            switch (colonne)
            {
                case TvaDocColonneEnum.Docen:
                    description.SpecialValueText = DonnerSpecialValueText(SynthDocColonneEnum.Nr, FichierArchiveEnum.SynthDoc);
                    break;

                case TvaDocColonneEnum.TypDoc:
                    description.SpecialValueSet = _correspondanceTypeDoc;
                    break;

                case TvaDocColonneEnum.Tva:
                    description.SpecialValueText = DonnerSpecialValueText(CodeTvaColonneEnum.Code, FichierArchiveEnum.CodeTva);
                    break;

                case TvaDocColonneEnum.AutoLiquidation:
                    description.SpecialValueSet = _correspondanceOuiNon;
                    break;
            }

            return description;
        }

        /// <summary>
        /// Donner le text à utiliser pour <ref name="SpecialValueText"/>lors du référencement d'une colonne venant d'un autre fichier dans l'archive.
        /// </summary>
        /// <typeparam name="TColonneEnum">Type d'énumération de la colonne de l'autre fichier.</typeparam>
        /// <param name="colonne">La colonne de l'autre fichier.</param>
        /// <param name="fichier">Nom logique du fichier.</param>
        /// <returns>Le text à utiliser pour <ref name="SpecialValueText"/>.</returns>
        private static string DonnerSpecialValueText<TColonneEnum>(TColonneEnum colonne, FichierArchiveEnum fichier)
        {
            // The resource text is a format string with two arguments: first the referenced
            // column's data value, then the referenced file's data value.
            return ApplicationResources.Instance.GetString(
                $"{_resourceContext}.CorrespondanceColonneFichier",
                colonne.GetDataValue(),
                fichier.GetDataValue());
        }

        /// <summary>
        /// Donnes les colonnes visibles de SynthDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<SynthDocColonneEnum> DonnerColonnesVisiblesSynthDoc()
        {
            // The order of the yields is the column order of the CSV and of the index. Inserting a
            // column anywhere other than at the end shifts every later header.
            yield return SynthDocColonneEnum.Nr;                // CHAR(20) Numéro de document
            yield return SynthDocColonneEnum.TypDoc;            // CHAR(1) Type doc
            yield return SynthDocColonneEnum.Socie;             // CHAR(30) Société
            yield return SynthDocColonneEnum.Exo;               // CHAR(1) Exercice
            yield return SynthDocColonneEnum.Validation;        // CHAR(1) Validation
            yield return SynthDocColonneEnum.Dt;                // CHAR(10) Date
            yield return SynthDocColonneEnum.DtLiv;             // CHAR(10) Date de livraison prévue
            yield return SynthDocColonneEnum.Ref;               // CHAR(30) Référence du document
            yield return SynthDocColonneEnum.Clien;             // CHAR(30) Code client
            yield return SynthDocColonneEnum.TiersLiv;          // CHAR(30) Code du tiers livraison
            yield return SynthDocColonneEnum.DtFac;             // CHAR(10) Date de facturation
            yield return SynthDocColonneEnum.HtTtc;             // CHAR(1) Mode de calcul du prix HT ou TTC
            yield return SynthDocColonneEnum.PaysTx;            // CHAR(3) Code pays de taximétrage du document
            yield return SynthDocColonneEnum.Langu;             // CHAR(2) Langue du client pour l'édition
            yield return SynthDocColonneEnum.Devise;            // CHAR(3) Devise du document
            yield return SynthDocColonneEnum.TxEsc;             // NUMERIC(10,5) Taux d'escompte en %
            yield return SynthDocColonneEnum.DtEsc;             // CHAR(10) Date d'escompte du document
            yield return SynthDocColonneEnum.MtEscAcc;          // NUMERIC(11,2) Montant d'escompte accordé pour le document
            yield return SynthDocColonneEnum.MtTtcEsc;          // NUMERIC(11,2) Base de calcul de l'escompte
            yield return SynthDocColonneEnum.Ok;                // CHAR(1) Document traité (oui/non).
            yield return SynthDocColonneEnum.MtHt;              // NUMERIC(11,2) Montant HT du document
            yield return SynthDocColonneEnum.MtTtc;             // NUMERIC(11,2) Montant TTC du document
            yield return SynthDocColonneEnum.MtRDu;             // NUMERIC(11,2) Montant de TVA récupérable
            yield return SynthDocColonneEnum.Edition;           // CHAR(1) A éditer (oui)
            yield return SynthDocColonneEnum.ZlAplha;           // CHAR(10) Zone libre alpha
            yield return SynthDocColonneEnum.ZlListe;           // CHAR(10) Zone libre liste
            yield return SynthDocColonneEnum.NbColis;           // SMALLINT Nombre de colis ou de palettes
            yield return SynthDocColonneEnum.NrExp;             // CHAR(30) Numéro d'expédition BL à l'origine de la facture
            yield return SynthDocColonneEnum.CommiVer;          // CHAR(12) Commission versement acompte
            yield return SynthDocColonneEnum.NrDeb;             // CHAR(20) Numéro du document de débit à l'origine du document
            yield return SynthDocColonneEnum.CommiDu;           // NUMERIC(11,2) Commission dûe à la réception des sommes DROIT DOCUMENT
            yield return SynthDocColonneEnum.CoeffEu;           // NUMERIC(15,6) Montant en unité monétaire euroépéenne
            yield return SynthDocColonneEnum.CoeffMn;           // NUMERIC(15,6) Montant en monnaie nationnale
            yield return SynthDocColonneEnum.OrdreLiv;          // CHAR(30) Ordre de livraison
            yield return SynthDocColonneEnum.TxCommi;           // NUMERIC(9,4) Taux de commission document défini par client
            yield return SynthDocColonneEnum.Conversion;        // CHAR(1) Conversion (oui/non)
            yield return SynthDocColonneEnum.Millesime;         // SMALLINT Millésime
            yield return SynthDocColonneEnum.GestStock;         // CHAR(1) Génération du mouvement de stock (oui/non)
            yield return SynthDocColonneEnum.MtTtcPort;         // NUMERIC(11,2) Montant TTC des ports et frais
            yield return SynthDocColonneEnum.TotalQtUni;        // NUMERIC(15,5) Quantité totale en unité de stock
            yield return SynthDocColonneEnum.TotalPdNet;        // NUMERIC(15,5) Poids net total en Kilo
            yield return SynthDocColonneEnum.MtHtPort;          // NUMERIC(11,2) Montant HT des ports et frais
            yield return SynthDocColonneEnum.MtHtRistourne;     // NUMERIC(11,2) Montant HT des ristournes
            yield return SynthDocColonneEnum.MtTtcRistourne;    // NUMERIC(11,2) Montant TTC des ristournes
            yield return SynthDocColonneEnum.ModRg;             // CHAR(5) Code mode de règlement
            yield return SynthDocColonneEnum.Site;              // CHAR(10) Site
            yield return SynthDocColonneEnum.RefClien;          // CHAR(30) Référence client
            yield return SynthDocColonneEnum.MtDroits;          // NUMERIC(11,2) Somme droits définitifs sur le document
            yield return SynthDocColonneEnum.MtCommiDroits;     // NUMERIC(11,2) Somme des commissions issues des droits
            yield return SynthDocColonneEnum.MtCommiPort;       // NUMERIC(11,2) Somme des commissions issues des ports
            yield return SynthDocColonneEnum.MtCommiRistourne;  // NUMERIC(11,2) Somme des commissions issues des ristournes
            yield return SynthDocColonneEnum.DtSystemModification; // Date / Heure Système de Dernière Modif
            yield return SynthDocColonneEnum.DtSystemCreation;  // Date / Heure Système de Création
            yield return SynthDocColonneEnum.BaseCommi;         // Base de commission ( Montant Net, .. )
            yield return SynthDocColonneEnum.TotalPdBrut;       // Weight Brutto - Poids total Brut du document
            yield return SynthDocColonneEnum.DateTraitCpta;     // Date du traitement comptable
            yield return SynthDocColonneEnum.DtCmdClient;       // Client order date
            yield return SynthDocColonneEnum.GLNCmdClient;      // GLN du client donneur d'ordre
            yield return SynthDocColonneEnum.DtAvisExpedition;  // Supplier's dispatch advice date
            yield return SynthDocColonneEnum.DtDematerialisation; // Date de dématerialisation du document
            yield return SynthDocColonneEnum.LieuTaxation;      // Lieu de taxation
            yield return SynthDocColonneEnum.VenteDirecte;      // Vente directe / Transaction directe entre fournisseur et client
            yield return SynthDocColonneEnum.RemiseQt;          // Remise en unité de quantité
            yield return SynthDocColonneEnum.QtRemisee;         // Quantité remise en unité de quantité
            yield return SynthDocColonneEnum.SocieDestination;  // CHAR(30) Société destination pour les achats approvisionnés
            yield return SynthDocColonneEnum.Vendeur;           // Code Vendeur
            yield return SynthDocColonneEnum.ModeSaisie;        // Mode de saisie du document
            yield return SynthDocColonneEnum.DtDepart;          // Date de départ du document
            yield return SynthDocColonneEnum.DtExpedition;      // Date d'expédition du document
            yield return SynthDocColonneEnum.EditionExped;      // Document édité pour expédition
            yield return SynthDocColonneEnum.TotalVolume;       // Total volume (en Dms3)
            yield return SynthDocColonneEnum.TotalQt;           // Quantité totale (en unité de quantité)
            yield return SynthDocColonneEnum.MultiExpedition;   // Regroupement multi-expédition
            yield return SynthDocColonneEnum.TotalEq75;         // Eq75 hors logés du doc
            yield return SynthDocColonneEnum.TotalEq75Loge;     // Eq75 des achats logés du doc
            yield return SynthDocColonneEnum.EditionPdfSigne;   // Type réédition lors signature électronique
            yield return SynthDocColonneEnum.Compensation;      // Document de compensation / Marchandises
            yield return SynthDocColonneEnum.DtTaxationOrigine; // Date de taxation selon type doc origine (commande = date livraison, facture = date facture)
            yield return SynthDocColonneEnum.ObsReintegration;  // Observation d'intégration
        }

        /// <summary>
        /// Donnes les colonnes visibles de DetailDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<DetailDocColonneEnum> DonnerColonnesVisiblesDetailDoc()
        {
            yield return DetailDocColonneEnum.Docen;            // CHAR(20) Référence document synthèse
            yield return DetailDocColonneEnum.TypDoc;           // CHAR(1) Type Document
            yield return DetailDocColonneEnum.Socie;            // CHAR(30) Société
            yield return DetailDocColonneEnum.NrOrdre;          // SMALLINT Numéro d'ordre
            yield return DetailDocColonneEnum.OriNr;            // CHAR(20) Numero document d'origine
            yield return DetailDocColonneEnum.OriTypDoc;        // CHAR(1) Type document d'origine
            yield return DetailDocColonneEnum.TypLigne;         // CHAR(1) Type de ligne article
            yield return DetailDocColonneEnum.Artic;            // CHAR(30) Code article
            yield return DetailDocColonneEnum.Libar;            // CHAR(60) Libellé article
            yield return DetailDocColonneEnum.QtUni;            // NUMERIC(15,5) Quantité en unité de stock
            yield return DetailDocColonneEnum.Qt;               // NUMERIC(15,5) Quantité en unité de quantité
            yield return DetailDocColonneEnum.Qt2;              // NUMERIC(15,5) Quantité en unité de vente
            yield return DetailDocColonneEnum.Unite;            // CHAR(18) Unité de vente
            yield return DetailDocColonneEnum.PuBaseHt;         // NUMERIC(14,5) Prix unitaire HT de base au tarif
            yield return DetailDocColonneEnum.PuBaseTtc;        // NUMERIC(14,5) Prix unitaire TTC de base au tarif
            yield return DetailDocColonneEnum.PuHt;             // NUMERIC(14,5) Prix unitaire HT net
            yield return DetailDocColonneEnum.PuTtc;            // NUMERIC(14,5) Prix unitaire TTC net
            yield return DetailDocColonneEnum.TxRem;            // NUMERIC(10,5) Taux de remise en %
            yield return DetailDocColonneEnum.MtHt;             // NUMERIC(11,2) Montant HT
            yield return DetailDocColonneEnum.MtTtc;            // NUMERIC(11,2) Montant TTC
            yield return DetailDocColonneEnum.Tva;              // CHAR(5) Code TVA
            yield return DetailDocColonneEnum.Marge;            // CHAR(30) Code marge
            yield return DetailDocColonneEnum.CptVt;            // CHAR(8) Numéro de compte de vente
            yield return DetailDocColonneEnum.Aediter;          // CHAR(1) Ligne à éditer
            yield return DetailDocColonneEnum.TiersLiv;         // CHAR(30) Code du tiers livraison
            yield return DetailDocColonneEnum.DtLiv;            // CHAR(10) Date de livraison prévue
            yield return DetailDocColonneEnum.PdUnitNet;        // NUMERIC(9,2) Poids net unitaire en Kilo
            yield return DetailDocColonneEnum.NbColis;          // SMALLINT Nombre de colis
            yield return DetailDocColonneEnum.QtParColis;       // NUMERIC(15,5) Quantité par colis
            yield return DetailDocColonneEnum.Tare;             // CHAR(15) Tare en Kilo
            yield return DetailDocColonneEnum.Volume;           // CHAR(15) Volume en litres
            yield return DetailDocColonneEnum.PdBrut;           // NUMERIC(15,5) Poids brut en Kilo
            yield return DetailDocColonneEnum.PdNet;            // NUMERIC(15,5) Poids net en Kilo
            yield return DetailDocColonneEnum.MtCommi;          // NUMERIC(11,2) Montant de commission TTC
            yield return DetailDocColonneEnum.TxCommi;          // NUMERIC(9,4) Taux de commission en %
            yield return DetailDocColonneEnum.CoeffEu;          // NUMERIC(15,6) Coefficient de cotation en euros
            yield return DetailDocColonneEnum.CoeffMn;          // NUMERIC(15,6) Coefficient de cotation en monnaie nationale
            yield return DetailDocColonneEnum.Lot;              // CHAR(30) Lot
            yield return DetailDocColonneEnum.DtFac;            // CHAR(10) Date de facturation
            yield return DetailDocColonneEnum.OriNrLigne;       // SMALLINT Numéro de ligne du document d'origine
            yield return DetailDocColonneEnum.PrRevientEmbal;   // NUMERIC(15,5) Prix de revient de l'emballage
            yield return DetailDocColonneEnum.PrRevientCondi;   // NUMERIC(15,5) Prix de revient du conditionnement
            yield return DetailDocColonneEnum.PMPAArtAss;       // NUMERIC (15,5) PMPA inclu frais annexes associé à l'article
            yield return DetailDocColonneEnum.Degre;            // CHAR(4) Degré
            yield return DetailDocColonneEnum.ZlDate1;          // CHAR(10) Zone libre Date 1
            yield return DetailDocColonneEnum.ZlAlpha1;         // CHAR(10) Zone libre alpha 1
            yield return DetailDocColonneEnum.NrLigColComp;     // SMALLINT Numéro ligne colis composition
            yield return DetailDocColonneEnum.ArticStat;        // CHAR(1) Article Statistique
            yield return DetailDocColonneEnum.Clien;            // CHAR(30) Code client
            yield return DetailDocColonneEnum.Dt;               // CHAR(10) Date
            yield return DetailDocColonneEnum.DocStat;          // CHAR(1) Document Statistique
            yield return DetailDocColonneEnum.TypeCompo;        // CHAR(1) Type de ligne pour une composition
            yield return DetailDocColonneEnum.GTIN;             // CHAR(30) Shown at standard instead of Article when activated on customer card (to be applied in a future version)
            yield return DetailDocColonneEnum.DLUO;             // CHAR(10) Date Limite d'Utilisation
            yield return DetailDocColonneEnum.DLC;              // CHAR(10) Minimum Date durability
            yield return DetailDocColonneEnum.MtDroits;         // NUMERIC(9,2) Droit CEE
            yield return DetailDocColonneEnum.MtCommiDroits;    // NUMERIC(9,2) Montant de commission sur le droit
            yield return DetailDocColonneEnum.MtTtcPort;        // NUMERIC(9,2) Montant TTC des ports et frais
            yield return DetailDocColonneEnum.MtHtPort;         // NUMERIC(9,2) Montant HT des ports et frais
            yield return DetailDocColonneEnum.MtTtcRistourne;   // NUMERIC(9,2) Montant TTC des ristournes
            yield return DetailDocColonneEnum.MtHtRistourne;    // NUMERIC(9,2) Montant HT des ristournes
            yield return DetailDocColonneEnum.MtCommiRistourne; // NUMERIC(9,2) Montant de commission issu des ristournes
            yield return DetailDocColonneEnum.MtCommiPort;      // NUMERIC(9,2) Montant de commission issu des ports
            yield return DetailDocColonneEnum.Duree;            // NUMERIC (9, 2) Durée en minutes
            yield return DetailDocColonneEnum.Surface;          // NUMERIC (9, 2) Surface (M2)
            yield return DetailDocColonneEnum.TvaAutoLiquidation;
            yield return DetailDocColonneEnum.ListeContenantCode; // CHAR (15) Liste des codes (RFID) des contenants
            yield return DetailDocColonneEnum.Eq75;             // NUMERIC(15,5) Nombre d'équivalent/75 cl sur la ligne
            yield return DetailDocColonneEnum.Eq75Loge;         // NUMERIC(15,5) Nombre d'équivalent/75 cl des achats logés sur la ligne
        }

        /// <summary>
        /// Donnes les colonnes visibles de BordeRg.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<BordeRgColonneEnum> DonnerColonnesVisiblesBordeRg()
        {
            yield return BordeRgColonneEnum.Nr;                 // CHAR(30) Numéro du bordereau
            yield return BordeRgColonneEnum.Dt;                 // CHAR(10) Date
            yield return BordeRgColonneEnum.Socie;              // CHAR(30) Société
            yield return BordeRgColonneEnum.Cptbq;              // CHAR(8) Compte de banque
            yield return BordeRgColonneEnum.Modrg;              // CHAR(5) Mode de règlement
            yield return BordeRgColonneEnum.Mt;                 // NUMERIC(11,2) Montant du bordereau
            yield return BordeRgColonneEnum.Refer;              // CHAR(30) Référence du bordereau
            yield return BordeRgColonneEnum.Edition;            // CHAR(1) Edition / Banque
            yield return BordeRgColonneEnum.Validation;         // CHAR(1) Validation
            yield return BordeRgColonneEnum.Devise;             // CHAR(3) Devise de la remise
            yield return BordeRgColonneEnum.DtEsc;              // CHAR(10) Date d'escompte 
            yield return BordeRgColonneEnum.AchatVente;         // CHAR(1) Achat / Vente
        }

        /// <summary>
        /// Donnes les colonnes visibles de Client.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<ClientColonneEnum> DonnerColonnesVisiblesClient()
        {
            yield return ClientColonneEnum.Code;        // CHAR(30) Code Tiers
            yield return ClientColonneEnum.Nom;         // CHAR(30) Nom
            yield return ClientColonneEnum.Prenom;      // CHAR(30) Prénom
            yield return ClientColonneEnum.AdrFac;      // CHAR(30) Adresse de facturation
            yield return ClientColonneEnum.Cp;          // CHAR(10) Code postal
            yield return ClientColonneEnum.Ville;       // CHAR(30) Ville
            yield return ClientColonneEnum.Pays;        // CHAR(3) Pays
            yield return ClientColonneEnum.HtTtc;       // CHAR(1) Mode de calcul des prix HT/TTC
            yield return ClientColonneEnum.CptRgp;      // CHAR(8) Compte de règlement d'acompte avant livraison
            yield return ClientColonneEnum.Compte;      // CHAR(8) Compte fournisseur
            yield return ClientColonneEnum.CptRgpPrimeur; // Number Compte de règlement TVA PRIMEUR
            yield return ClientColonneEnum.Siren;       // CHAR(9) SIREN
            yield return ClientColonneEnum.TypDocDerFac; // CHAR(1) Type du document de la dernière facture
            yield return ClientColonneEnum.DtDoc;       // CHAR(10) Date du document de dernière facturation
            yield return ClientColonneEnum.NoDerFac;    // CHAR(20) Numéro du document de dernière facturation
            yield return ClientColonneEnum.SocieLastDoc; // CHAR(30) Société de dernier document
            yield return ClientColonneEnum.SocieLastFA;  // CHAR(30) Société de dernière facturation
            yield return ClientColonneEnum.NrCVIEVV;    // CHAR(30) CVI/EVV
        }

        /// <summary>
        /// Donnes les colonnes visibles de CodeTva.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<CodeTvaColonneEnum> DonnerColonnesVisiblesCodeTva()
        {
            yield return CodeTvaColonneEnum.Code;       // CHAR(8) Code tva
            yield return CodeTvaColonneEnum.Cpte;       // CHAR(8) Numéro de compte associé
            yield return CodeTvaColonneEnum.Lib;        // CHAR(20) Libellé
            yield return CodeTvaColonneEnum.Typtva;     // CHAR(1) Type TVA
            yield return CodeTvaColonneEnum.Taux;       // NUMERIC(5,2) Taux de TVA
            yield return CodeTvaColonneEnum.DtDebut;    // CHAR(10) Date de début de validité
            yield return CodeTvaColonneEnum.DtFin;      // CHAR(10) Date de fin de validité
        }

        /// <summary>
        /// Donnes les colonnes visibles de DetailTaxeDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<DetailTaxeDocColonneEnum> DonnerColonnesVisiblesDetailTaxeDoc()
        {
            yield return DetailTaxeDocColonneEnum.Docen;        // CHAR(20) Référence document
            yield return DetailTaxeDocColonneEnum.TypDoc;       // CHAR(1) Type de document
            yield return DetailTaxeDocColonneEnum.Socie;        // CHAR(30) Société
            yield return DetailTaxeDocColonneEnum.NrLigne;      // SMALLINT Numéro de ligne article
            yield return DetailTaxeDocColonneEnum.Taxe;         // CHAR(10) Taxe articl
            yield return DetailTaxeDocColonneEnum.Tva;          // CHAR(5) Code de TVA
            yield return DetailTaxeDocColonneEnum.MtBase;       // NUMERIC(9,2) Montant base taxe
            yield return DetailTaxeDocColonneEnum.Mt;           // NUMERIC(9,5) Montant taxe
            yield return DetailTaxeDocColonneEnum.CoeffEu;      // NUMERIC(15,6) Montant en unité monétaire euroépéenne
            yield return DetailTaxeDocColonneEnum.CoeffMn;      // NUMERIC(15,6) Montant en monnaie nationnale
        }

        /// <summary>
        /// Donnes les colonnes visibles de Entreprise.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<EntrepriseColonneEnum> DonnerColonnesVisiblesEntreprise()
        {
            yield return EntrepriseColonneEnum.Code;    // CHAR(30) Code entreprise
            yield return EntrepriseColonneEnum.Lib;     // CHAR(30) Libellé
            yield return EntrepriseColonneEnum.Adr;     // CHAR(30) Adresse
            yield return EntrepriseColonneEnum.CP;      // CHAR(10) Code postal
            yield return EntrepriseColonneEnum.Ville;   // CHAR(30) Ville
            yield return EntrepriseColonneEnum.Pays;    // CHAR(3) Pays
            yield return EntrepriseColonneEnum.NrTva;   // CHAR(30) Numéro de TVA
            yield return EntrepriseColonneEnum.NrSiret; // CHAR(14) Numéro siret
            yield return EntrepriseColonneEnum.CreationDate; // Creation of the company
            yield return EntrepriseColonneEnum.CessationDate; // Last date of activity of the company
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoEtatDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoEtatDocColonneEnum> DonnerColonnesVisiblesHistoEtatDoc()
        {
            yield return HistoEtatDocColonneEnum.Id;                    // Document's State History unic identifier
            yield return HistoEtatDocColonneEnum.EtatSynchroId;         // Unique Identifier for the synchronization state
            yield return HistoEtatDocColonneEnum.DocumentId;            // Document Id foreign key
            yield return HistoEtatDocColonneEnum.TauxRemise;            // Taux Remise
            yield return HistoEtatDocColonneEnum.CodeSociete;           // Société foreign key
            yield return HistoEtatDocColonneEnum.CodeSiteFact;          // Site d'acivité
            yield return HistoEtatDocColonneEnum.CodeClient;            // Code Tiers Facturé
            yield return HistoEtatDocColonneEnum.NrDocument;            // Numéro Document
            yield return HistoEtatDocColonneEnum.TypeDocument;          // Type de Document
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoEtatDocDetail.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoEtatDocDetailColonneEnum> DonnerColonnesVisiblesHistoEtatDocDetail()
        {
            yield return HistoEtatDocDetailColonneEnum.Id;                  // Document's State History unic identifier
            yield return HistoEtatDocDetailColonneEnum.HistoriqueEtatDocumentId; // Document's State History foreign key
            yield return HistoEtatDocDetailColonneEnum.DocDetailId;         // Document's line foreign key
            yield return HistoEtatDocDetailColonneEnum.NrLigne;             // Line Number
            yield return HistoEtatDocDetailColonneEnum.CodeArticle;         // Article Code
            yield return HistoEtatDocDetailColonneEnum.QuantiteUnitaire;    // Unitary Quantite
            yield return HistoEtatDocDetailColonneEnum.PrixUnitaire;        // Unitary Price
            yield return HistoEtatDocDetailColonneEnum.MontantTTC;          // Montant TTC
            yield return HistoEtatDocDetailColonneEnum.LibelleArticle;      // Article Label
            yield return HistoEtatDocDetailColonneEnum.TauxRemise;          // Taux Remise
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoOpeDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoOpeDocColonneEnum> DonnerColonnesVisiblesHistoOpeDoc()
        {
            yield return HistoOpeDocColonneEnum.HistoriqueEtatDocumentId;   // Document's State History foreign key
            yield return HistoOpeDocColonneEnum.TypeHistoriqueOperationId;  // Operation type PK identifier
            yield return HistoOpeDocColonneEnum.Date;                       // Date
            yield return HistoOpeDocColonneEnum.CodeUtilisateur;            // Utilisateur Code
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoOpeDocDetail.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoOpeDocDetailColonneEnum> DonnerColonnesVisiblesHistoOpeDocDetail()
        {
            yield return HistoOpeDocDetailColonneEnum.HistoriqueEtatDocDetailId; // Document Line's State History foreign key
            yield return HistoOpeDocDetailColonneEnum.TypeHistoriqueOperationId; // Operation type PK identifier
            yield return HistoOpeDocDetailColonneEnum.Date;                 // Date
            yield return HistoOpeDocDetailColonneEnum.CodeUtilisateur;      // Utilisateur Code
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoOpeSPDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoOpeSPDocColonneEnum> DonnerColonnesVisiblesHistoOpeSPDoc()
        {
            yield return HistoOpeSPDocColonneEnum.Id;                       // Document's Property History unic identifier
            yield return HistoOpeSPDocColonneEnum.TypeHistoriqueOperationId;// Operation type PK identifier
            yield return HistoOpeSPDocColonneEnum.ProprieteDocumentId;   // Document Property foreign key
            yield return HistoOpeSPDocColonneEnum.HistoriqueEtatDocumentId; // Document's State History foreign key
            yield return HistoOpeSPDocColonneEnum.Date;                    // Date / Time
            yield return HistoOpeSPDocColonneEnum.CodeUtilisateur;      // Utilisateur Code
            yield return HistoOpeSPDocColonneEnum.Valeur;                   // Value Property Document
        }

        /// <summary>
        /// Donnes les colonnes visibles de HistoOpeSPDocDetail.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<HistoOpeSPDocDetailColonneEnum> DonnerColonnesVisiblesHistoOpeSPDocDetail()
        {
            yield return HistoOpeSPDocDetailColonneEnum.Id;                 // L-Sous propriétés des détails de document (Unique ID)
            yield return HistoOpeSPDocDetailColonneEnum.TypeHistoriqueOperationId; // Code de l'opération (clé étrangère)
            yield return HistoOpeSPDocDetailColonneEnum.ProprieteDocDetailId;// Code propriété sous détail du document (clé étrangère)
            yield return HistoOpeSPDocDetailColonneEnum.HistoriqueEtatDocDetailId; // Code historique sous détail du document (clé étrangère)
            yield return HistoOpeSPDocDetailColonneEnum.Date;               // Date et Heure modification
            yield return HistoOpeSPDocDetailColonneEnum.CodeUtilisateur;    // Code utilisateur
            yield return HistoOpeSPDocDetailColonneEnum.Valeur;             // Valeur du paramètre modifié
        }

        /// <summary>
        /// Donnes les colonnes visibles de ModRg.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<ModRgColonneEnum> DonnerColonnesVisiblesModRg()
        {
            yield return ModRgColonneEnum.Code;     // CHAR(5) Code mode de règlement
            yield return ModRgColonneEnum.Lib;      // CHAR(20) Libellé
            yield return ModRgColonneEnum.TypRg;    // CHAR(1) Type de règlement
            yield return ModRgColonneEnum.EdBor;    // CHAR(1) Edition bordereau en banque oui/non
            yield return ModRgColonneEnum.CptBq;    // CHAR(8) Compte de banque
            yield return ModRgColonneEnum.Devise;   // CHAR(3) Devise du mode de règlement
        }

        /// <summary>
        /// Donnes les colonnes visibles de Mvtfa.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<MvtfaColonneEnum> DonnerColonnesVisiblesMvtfa()
        {
            yield return MvtfaColonneEnum.Numero;       // CHAR(30) Numéro d'écriture                      
            yield return MvtfaColonneEnum.Dt;           // CHAR(10) Date mouvement
            yield return MvtfaColonneEnum.Clien;        // CHAR(30) Code client
            yield return MvtfaColonneEnum.DocEn;        // CHAR(20) Numéro du document associé à l'écriture
            yield return MvtfaColonneEnum.TypDoc;       // CHAR(1) Type du document associé
            yield return MvtfaColonneEnum.Socie;        // CHAR(30) Code société
            yield return MvtfaColonneEnum.NrEch;        // CHAR(3) Numéro d'échéance
            yield return MvtfaColonneEnum.DtEch;        // CHAR(10) Date d'échéance
            yield return MvtfaColonneEnum.Reglt;        // CHAR(30) Référence règlement
            yield return MvtfaColonneEnum.Avanc;        // CHAR(1) Mouvement d'avance (O/N)
            yield return MvtfaColonneEnum.DocenContp;   // CHAR(20) Document N° pour Contre-passation
            yield return MvtfaColonneEnum.TypDocContp;  // CHAR(1) Type document pour le document N° pour CP
            yield return MvtfaColonneEnum.AvancContp;   // CHAR(1) Avance à contre-passer si document contre-passation = avance oui ou non
            yield return MvtfaColonneEnum.CptBq;        // CHAR(8) Compte de banque
            yield return MvtfaColonneEnum.NatMvtFa;     // CHAR(1) Nature mvt.FA
            yield return MvtfaColonneEnum.Mt;           // NUMERIC(15,6) Montant effectif du mouvement
            yield return MvtfaColonneEnum.Devise;       // CHAR(3) Devise
            yield return MvtfaColonneEnum.MtMn;         // NUMERIC(14,5) Montant en monnaie nationale
            yield return MvtfaColonneEnum.MtEu;         // NUMERIC(14,5) Montant en monnaie européenne
            yield return MvtfaColonneEnum.Supprime;     // CHAR(1) Mouvement supprimé oui/non
            yield return MvtfaColonneEnum.Conversion;   // CHAR(1) Ecriture de Conversion à l-Euro
            yield return MvtfaColonneEnum.DtHExport;    // CHAR(10) Date de la dernière exportation vers la CO
            yield return MvtfaColonneEnum.DateTraitCpta; // Date du traitement comptable (dernière)
        }

        /// <summary>
        /// Donne les colonnes visibles du fichier RapportTraitement.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<RapportTraitementColonneEnum> DonnerColonnesVisiblesRapportTraitement()
        {
            yield return RapportTraitementColonneEnum.Socie;            // CHAR(30) Code société
            yield return RapportTraitementColonneEnum.Site;             // CHAR(10) Code site
            yield return RapportTraitementColonneEnum.TreatmentTypeId;  // Référence vers le type de traitement
            yield return RapportTraitementColonneEnum.TreatmentStateId; // Référence vers l'état du traitement
            yield return RapportTraitementColonneEnum.StartDt;          // Date et heure de démarrage de la tâche
            yield return RapportTraitementColonneEnum.EndDt;            // Date et heure de la fin de la tâche
            yield return RapportTraitementColonneEnum.Title;            // Titre de la tâche en cours
            yield return RapportTraitementColonneEnum.ComputerName;     // Nom du poste de travail
        }

        /// <summary>
        /// Donnes les colonnes visibles de Reglement.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<ReglementColonneEnum> DonnerColonnesVisiblesReglement()
        {
            yield return ReglementColonneEnum.Nr;           // CHAR(30) Numéro du règlement
            yield return ReglementColonneEnum.Socie;        // CHAR(30) Société
            yield return ReglementColonneEnum.Emet;         // CHAR(30) Code client
            yield return ReglementColonneEnum.Lib;          // CHAR(20) Libellé du règlement
            yield return ReglementColonneEnum.Refer;        // CHAR(30) Référence du règlement
            yield return ReglementColonneEnum.Dt;           // CHAR(10) Date
            yield return ReglementColonneEnum.Modrg;        // CHAR(5) Code du mode de règlement
            yield return ReglementColonneEnum.Mt;           // NUMERIC(11,2) Montant
            yield return ReglementColonneEnum.Devise;       // CHAR(3) Devise
            yield return ReglementColonneEnum.Borde;        // CHAR(30) Num bordereau
            yield return ReglementColonneEnum.Cptbq;        // CHAR(8) Numéro de compte de banque
            yield return ReglementColonneEnum.Validation;   // CHAR(1) Validation
            yield return ReglementColonneEnum.DtImp;        // CHAR(10) Date d'import du règlement 
            yield return ReglementColonneEnum.FlPrimeur;    // CHAR(1) Fl-primeur O/N
            yield return ReglementColonneEnum.Accept;       // CHAR(1) Acceptant O/N
            yield return ReglementColonneEnum.AchatVente;   // CHAR(1) Achat / Vente
            yield return ReglementColonneEnum.Site;         // CHAR(10) Site d'activité
            yield return ReglementColonneEnum.ModeSaisie;   // Mode de saisie du règlement
            yield return ReglementColonneEnum.DtReglt;      // Date de règlement
            yield return ReglementColonneEnum.RUM;          // Referece mandat SEPA RUM
        }

        /// <summary>
        /// Donnes les colonnes visibles de Site.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<SiteColonneEnum> DonnerColonnesVisiblesSite()
        {
            yield return SiteColonneEnum.Code; // Code du site
            yield return SiteColonneEnum.Nom; // Nom du site
            yield return SiteColonneEnum.EstSiteCentral; // Indique s'il s'agit du site central
        }

        /// <summary>
        /// Donnes les colonnes visibles de TaxeDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TaxeDocColonneEnum> DonnerColonnesVisiblesTaxeDoc()
        {
            yield return TaxeDocColonneEnum.Docen;      // CHAR(20) Référence document
            yield return TaxeDocColonneEnum.TypDoc;     // CHAR(1) Type de document
            yield return TaxeDocColonneEnum.Socie;      // CHAR(30) Société
            yield return TaxeDocColonneEnum.Taxe;       // CHAR(10) Code taxe
            yield return TaxeDocColonneEnum.Tva;        // CHAR(5) Code TVA
            yield return TaxeDocColonneEnum.TauxTva;    // NUMERIC(5,2) Code TVA
            yield return TaxeDocColonneEnum.MtBase;     // NUMERIC(9,2) Montant base taxe
            yield return TaxeDocColonneEnum.Mt;         // NUMERIC(9,5) Montant taxe
            yield return TaxeDocColonneEnum.CoeffEu;    // NUMERIC(15,6) Montant en unité monétaire euroépéenne
            yield return TaxeDocColonneEnum.CoeffMn;    // NUMERIC(15,6) Montant en monnaie nationnale
        }

        /// <summary>
        /// Donnes les colonnes visibles de TPVClotureMensuelle.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TPVClotureMensuelleColonneEnum> DonnerColonnesVisiblesTPVClotureMensuelle()
        {
            yield return TPVClotureMensuelleColonneEnum.TPVCaisseID;
            yield return TPVClotureMensuelleColonneEnum.Socie;
            yield return TPVClotureMensuelleColonneEnum.Site;
            yield return TPVClotureMensuelleColonneEnum.MoisAnnee;
            yield return TPVClotureMensuelleColonneEnum.CollaborateurID;
            yield return TPVClotureMensuelleColonneEnum.CodeColla;
            yield return TPVClotureMensuelleColonneEnum.DtSystemeCloture;
        }

        /// <summary>
        /// Donnes les colonnes visibles de TPVJourneeCaisse.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TPVJourneeCaisseColonneEnum> DonnerColonnesVisiblesTPVJourneeCaisse()
        {
            yield return TPVJourneeCaisseColonneEnum.TPVCaisseId;
            yield return TPVJourneeCaisseColonneEnum.Site;
            yield return TPVJourneeCaisseColonneEnum.Id;
            yield return TPVJourneeCaisseColonneEnum.Dt;
            yield return TPVJourneeCaisseColonneEnum.DtSystemeOuverture;
            yield return TPVJourneeCaisseColonneEnum.DtSystemeCloture;
            yield return TPVJourneeCaisseColonneEnum.MtOuvertureTheorique;
            yield return TPVJourneeCaisseColonneEnum.MtClotureConstate;
            yield return TPVJourneeCaisseColonneEnum.EstOuverte;
            yield return TPVJourneeCaisseColonneEnum.CollaCodeOuv;
            yield return TPVJourneeCaisseColonneEnum.CodeCollaClo;
        }

        /// <summary>
        /// Donnes les colonnes visibles de TPVMvtEspece.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TPVMvtEspeceColonneEnum> DonnerColonnesVisiblesTPVMvtEspece()
        {
            yield return TPVMvtEspeceColonneEnum.TPVMvtEspeceSensId;
            yield return TPVMvtEspeceColonneEnum.Site;
            yield return TPVMvtEspeceColonneEnum.TPVJourneeCaisseId;
            yield return TPVMvtEspeceColonneEnum.Socie;
            yield return TPVMvtEspeceColonneEnum.Dt;
            yield return TPVMvtEspeceColonneEnum.Mt;
            yield return TPVMvtEspeceColonneEnum.Libelle;
            yield return TPVMvtEspeceColonneEnum.CodeColla;
            yield return TPVMvtEspeceColonneEnum.Validation;
            yield return TPVMvtEspeceColonneEnum.DtSysteme;
            yield return TPVMvtEspeceColonneEnum.TypeMvtEspeceId;
            yield return TPVMvtEspeceColonneEnum.TauxTVA;
        }

        /// <summary>
        /// Donnes les colonnes visibles de TPVRemboursement.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TPVRemboursementColonneEnum> DonnerColonnesVisiblesTPVRemboursement()
        {
            yield return TPVRemboursementColonneEnum.NrDoc;
            yield return TPVRemboursementColonneEnum.CodeColla;
            yield return TPVRemboursementColonneEnum.TPVJourneeCaisseId;
            yield return TPVRemboursementColonneEnum.SocieteId;
            yield return TPVRemboursementColonneEnum.Socie;
            yield return TPVRemboursementColonneEnum.Dt;
            yield return TPVRemboursementColonneEnum.Mt;
            yield return TPVRemboursementColonneEnum.Libelle;
            yield return TPVRemboursementColonneEnum.ModeReglement;
            yield return TPVRemboursementColonneEnum.Validation;
            yield return TPVRemboursementColonneEnum.DtSysteme;
        }

        /// <summary>
        /// Donnes les colonnes visibles de TPVTotalClotureMensuelle.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TPVTotalClotureMensuelleColonneEnum> DonnerColonnesVisiblesTPVTotalClotureMensuelle()
        {
            yield return TPVTotalClotureMensuelleColonneEnum.GrandTotal;
            yield return TPVTotalClotureMensuelleColonneEnum.GrandTotalPerpetuel;
        }

        /// <summary>
        /// Donnes les colonnes visibles de TvaDoc.csv dans leurs ordres.
        /// </summary>
        private static IEnumerable<TvaDocColonneEnum> DonnerColonnesVisiblesTvaDoc()
        {
            yield return TvaDocColonneEnum.Docen;       // CHAR(20) Référence document
            yield return TvaDocColonneEnum.TypDoc;      // CHAR(1) Type de document
            yield return TvaDocColonneEnum.Tva;         // CHAR(5) Code TVA
            yield return TvaDocColonneEnum.TxTVA;       // NUMERIC(4,2) Code TVA
            yield return TvaDocColonneEnum.MtHt;        // NUMERIC(9,2) Montant Hors Taxes
            yield return TvaDocColonneEnum.MtTva;       // NUMERIC(9,2) Montant de la TVA
            yield return TvaDocColonneEnum.CoeffEu;     // NUMERIC(15,6) Montant en unité monétaire euroépéenne
            yield return TvaDocColonneEnum.CoeffMn;     // NUMERIC(15,6) Montant en monnaie nationnale
            yield return TvaDocColonneEnum.AutoLiquidation;
        }

        /// <summary>
        /// Initialiser un SynthDocColumnDescription.
        /// </summary>
        /// <returns>Un SynthDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionSynthDoc()
        {
            // Each file description is built from the same ordered list that DonnerEnteteColonne
            // uses, which keeps the index and the headers in step.
            return InitialiserFichierDescription(FichierArchiveEnum.SynthDoc, "SynthDoc.csv", DonnerColonnesVisiblesSynthDoc().Select(x => InitialiserSynthDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un DetailDocColumnDescription.
        /// </summary>
        /// <returns>Un DetailDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionDetailDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.DetailDoc, "DetailDoc.csv", DonnerColonnesVisiblesDetailDoc().Select(x => InitialiserDetailDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un BordeRgColumnDescription.
        /// </summary>
        /// <returns>Un BordeRgColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionBordeRg()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.BordeRg, "BordeRg.csv", DonnerColonnesVisiblesBordeRg().Select(x => InitialiserBordeRgColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un ClientColumnDescription.
        /// </summary>
        /// <returns>Un ClientColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionClient()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.Client, "Client.csv", DonnerColonnesVisiblesClient().Select(x => InitialiserClientColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un CodeTvaColumnDescription.
        /// </summary>
        /// <returns>Un CodeTvaColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionCodeTva()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.CodeTva, "CodeTva.csv", DonnerColonnesVisiblesCodeTva().Select(x => InitialiserCodeTvaColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un DetailTaxeDocColumnDescription.
        /// </summary>
        /// <returns>Un DetailTaxeDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionDetailTaxeDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.DetailTaxeDoc, "DetailTaxeDoc.csv", DonnerColonnesVisiblesDetailTaxeDoc().Select(x => InitialiserDetailTaxeDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un EntrepriseColumnDescription.
        /// </summary>
        /// <returns>Un EntrepriseColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionEntreprise()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.Entreprise, "Entreprise.csv", DonnerColonnesVisiblesEntreprise().Select(x => InitialiserEntrepriseColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoEtatDocColumnDescription.
        /// </summary>
        /// <returns>Un HistoEtatDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoEtatDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoEtatDoc, "HistoEtatDoc.csv", DonnerColonnesVisiblesHistoEtatDoc().Select(x => InitialiserHistoEtatDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoEtatDocDetailColumnDescription.
        /// </summary>
        /// <returns>Un HistoEtatDocDetailColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoEtatDocDetail()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoEtatDocDetail, "HistoEtatDocDetail.csv", DonnerColonnesVisiblesHistoEtatDocDetail().Select(x => InitialiserHistoEtatDocDetailColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoOpeDocColumnDescription.
        /// </summary>
        /// <returns>Un HistoOpeDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoOpeDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoOpeDoc, "HistoOpeDoc.csv", DonnerColonnesVisiblesHistoOpeDoc().Select(x => InitialiserHistoOpeDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoOpeDocDetailColumnDescription.
        /// </summary>
        /// <returns>Un HistoOpeDocDetailColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoOpeDocDetail()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoOpeDocDetail, "HistoOpeDocDetail.csv", DonnerColonnesVisiblesHistoOpeDocDetail().Select(x => InitialiserHistoOpeDocDetailColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoOpeSPDocColumnDescription.
        /// </summary>
        /// <returns>Un HistoOpeSPDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoOpeSPDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoOpeSPDoc, "HistoOpeSPDoc.csv", DonnerColonnesVisiblesHistoOpeSPDoc().Select(x => InitialiserHistoOpeSPDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un HistoOpeSPDocDetailColumnDescription.
        /// </summary>
        /// <returns>Un HistoOpeSPDocDetailColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionHistoOpeSPDocDetail()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.HistoOpeSPDocDetail, "HistoOpeSPDocDetail.csv", DonnerColonnesVisiblesHistoOpeSPDocDetail().Select(x => InitialiserHistoOpeSPDocDetailColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un ModRgColumnDescription.
        /// </summary>
        /// <returns>Un ModRgColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionModRg()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.ModRg, "ModRg.csv", DonnerColonnesVisiblesModRg().Select(x => InitialiserModRgColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un MvtfaColumnDescription.
        /// </summary>
        /// <returns>Un MvtfaColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionMvtfa()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.Mvtfa, "Mvtfa.csv", DonnerColonnesVisiblesMvtfa().Select(x => InitialiserMvtfaColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un RapportTraitementColumnDescription.
        /// </summary>
        /// <returns>Un RapportTraitementColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionRapportTraitement()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.RapportTraitements, "RapportTraitement.csv", DonnerColonnesVisiblesRapportTraitement().Select(x => InitialiserRapportTraitementColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un ReglementColumnDescription.
        /// </summary>
        /// <returns>Un ReglementColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionReglement()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.Reglement, "Reglement.csv", DonnerColonnesVisiblesReglement().Select(x => InitialiserReglementColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un SiteColumnDescription.
        /// </summary>
        /// <returns>Un SiteColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionSite()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.Site, "Site.csv", DonnerColonnesVisiblesSite().Select(x => InitialiserSiteColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un TaxeDocColumnDescription.
        /// </summary>
        /// <returns>Un TaxeDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTaxeDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.TaxeDoc, "TaxeDoc.csv", DonnerColonnesVisiblesTaxeDoc().Select(x => InitialiserTaxeDocColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un TPVClotureMensuelleColumnDescription.
        /// </summary>
        /// <returns>Un TPVClotureMensuelleColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTPVClotureMensuelle()
        {
            var description = InitialiserFichierDescription(FichierArchiveEnum.TPVClotureMensuelle, "TPVClotureMensuelle.csv", DonnerColonnesVisiblesTPVClotureMensuelle().Select(x => InitialiserTPVClotureMensuelleColumnDescription(x)));
            // The total columns are appended after the closing columns. This order must match the
            // Concat in DonnerEnteteColonne for TPVClotureMensuelle.
            description.Columns.AddRange(DonnerColonnesVisiblesTPVTotalClotureMensuelle().Select(x => InitialiserTPVTotalClotureMensuelleColumnDescription(x)));
            return description;
        }

        /// <summary>
        /// Initialiser un TPVJourneeCaisseColumnDescription.
        /// </summary>
        /// <returns>Un TPVJourneeCaisseColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTPVJourneeCaisse()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.TPVJourneeCaisse, "TPVJourneeCaisse.csv", DonnerColonnesVisiblesTPVJourneeCaisse().Select(x => InitialiserTPVJourneeCaisseColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un TPVMvtEspeceColumnDescription.
        /// </summary>
        /// <returns>Un TPVMvtEspeceColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTPVMvtEspece()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.TPVMvtEspece, "TPVMvtEspece.csv", DonnerColonnesVisiblesTPVMvtEspece().Select(x => InitialiserTPVMvtEspeceColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un TPVRemboursementColumnDescription.
        /// </summary>
        /// <returns>Un TPVRemboursementColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTPVRemboursement()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.TPVRemboursement, "TPVRemboursement.csv", DonnerColonnesVisiblesTPVRemboursement().Select(x => InitialiserTPVRemboursementColumnDescription(x)));
        }

        /// <summary>
        /// Initialiser un TvaDocColumnDescription.
        /// </summary>
        /// <returns>Un TvaDocColumnDescription initialisé.</returns>
        private static ArchiveFileDescription InitialiserDescriptionTvaDoc()
        {
            return InitialiserFichierDescription(FichierArchiveEnum.TvaDoc, "TvaDoc.csv", DonnerColonnesVisiblesTvaDoc().Select(x => InitialiserTvaDocColumnDescription(x)));
        }

        #endregion Méthodes
    }
}
