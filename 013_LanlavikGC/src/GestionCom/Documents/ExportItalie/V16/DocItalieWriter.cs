using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.Representation;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.V16
{
    /// <summary>
    /// Génère un fichier électronique de facture en conformité avec le format italien V16.
    /// </summary>
    public class DocItalieWriter : IDisposable
    {
        #region Fonctions privées statiques

        /// <summary>
        /// Transforme un objet numérique en une grandeur souhaitée pour le format italien.
        /// </summary>
        /// <param name="d">Objet numérique à transformer (decimal, double, ...), ne doit pas être null.</param>
        /// <param name="nombreDecimales">Le nombre de décimales maximal souhaité en sortie. 
        /// <br/> Billet : Au regard de la norme, le nombre de décimales maximal souhaité doit être de maximum 8 décimales - sinon, on affecte le max de décimales (8).</param>
        /// <param name="estValeurNegativePossible">Se charge de prendre ou non la valeur absolue de d, en fonction du cas "estValeurNegative" à renseigner.</param>
        /// <returns>Retourne un objet decimal représenté par le nombre d.</returns>
        internal static decimal SetDecimal(IFormattable d, int nombreDecimales, bool estValeurNegativePossible)
        {
            // On force le format à 8 décimales maximum au regard de la norme.
            if (nombreDecimales > 8)
            {
                nombreDecimales = 8;
            }

            if (!estValeurNegativePossible)
            {
                // The value is formatted with "F" and parsed back in the same culture, so the
                // separator matches on both sides. The result is the value rounded to the
                // requested decimals. Example: -12.3456 with 2 decimals gives 12.35 here and
                // -12.35 on the branch below.
                return Math.Abs(decimal.Parse(d.ToString("F" + nombreDecimales, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture));
            }

            // The text round trip also fixes the scale of the decimal, so 10 with 2 decimals comes
            // back as 10.00. XmlSerializer then writes the trailing zeros.
            return decimal.Parse(d.ToString("F" + nombreDecimales, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Donne le nombre de décimales nécessaires à utiliser dans le formattage pour la valeur d (en fonction de la précision de la valeur de d entrée).
        /// </summary>
        /// <param name="d">Valeur décimale donnant la précision à mettre à jour. Ne doit pas être nulle.</param>
        /// <returns>Retourne le nombre de décimales nécessaires à utiliser dans le formattage pour la valeur d.</returns>
        private static int DonnerNombreDecimalesPourFormattage(IFormattable d)
        {
            // The value is written with "G" in the invariant culture, so the separator is always
            // "." and the text after it is the fractional part. Example: 12.345 gives 3. A decimal
            // with trailing zeros such as 1.2300 gives 4, because "G" keeps them for decimal.
            string[] arrondiBrutDecoupeAvecVirgule = d.ToString("G", CultureInfo.InvariantCulture).Split(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.ToArray());

            // Dans le cas d'un nombre décimale formaté donne 1.23
            if (arrondiBrutDecoupeAvecVirgule.Length > 1 && arrondiBrutDecoupeAvecVirgule[1].Length > 1)
            {
                return arrondiBrutDecoupeAvecVirgule[1].Length;
            }

            // Dans le cas d'un nombre entier formaté donne 123
            return nombreDecimalesParDefaut;
        }

        #endregion

        #region Constantes

        /// <summary>
        /// Nombre de décimales utilisées pour les calculs de prix et taux
        /// </summary>
        private const int nombreDecimalesParDefaut = 2;

        /// <summary>
        /// Nombre de décimales maximum pour les calculs de prix et taux
        /// </summary>
        private const int nombreDecimalesMaximum = 8;

        /// <summary>
        /// Préfixe pour les identifiants des champs de la balise 2.1.1.16 "AltriDatiGestionali"
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private const string _prefixResourceAltriDatiGestionali = "AltriDatiGestionali";

        #endregion

        #region Variables

        /// <summary>
        /// Businessresult pour les messages d'erreurs utilisateurs lors de la traduction en format italien.
        /// </summary>
        private readonly BusinessResult _businessResult;

        /// <summary>
        /// Chemin du dossier où extraire les documents en format italien.
        /// </summary>
        private readonly string _dossier;

        /// <summary>
        /// Nombre à utiliser pour la balise PROGRESSIVO.
        /// </summary>
        /// <remarks>Valeur quelconque unique sur un fichier. On utilise un compteur arbitrairement.</remarks>
        private string _compteur;

        /// <summary>
        /// Objet intermédiaire permettant de génèrer un DocumentBase en un FatturaElettronicaBodyType.
        /// </summary>
        private DocItalieBodyWriter _bodyWriter;

        #endregion

        #region Variables privées   

        /// <summary>
        /// This list holds one body per document recorded by EnregistrerDocument; Complete writes
        /// them all into one file.
        /// </summary>
        private readonly List<FatturaElettronicaBodyType> _listeBody = new List<FatturaElettronicaBodyType>();

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DocItalieWriter"/>.
        /// </summary>
        private DocItalieWriter()
        {
            // Instanciation d'un culture info italien
            var itCulture = CultureInfo.CreateSpecificCulture("it-B");

            // On vient définir les valeurs particulières requises dans culture info italien :
            itCulture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            itCulture.DateTimeFormat.DateSeparator = "-";
            itCulture.NumberFormat.NumberDecimalSeparator = ".";

            // On attribue à DocumentFormatProvider le culture info italien avec les valeurs particulières requises
            this.DocumentFormatProvider = itCulture;
        }

        /// <summary>
        /// Autre constructeur de DocItalieWriter.
        /// Attention, les paramètres suivants doivent être renseignés après la création de l'objet, et avant l'appel de EnregistrerDocument : DocumentFormatProvider, ClientDocument, ParamClient, SocieteDocument, ParamSociete.
        /// </summary>
        /// <param name="dossier">Chemin du dossier où extraire les documents en format italien.</param>
        /// <param name="businessResult">Businessresult pour les messages d'erreurs utilisateurs lors de la traduction en format italien.</param>
        public DocItalieWriter(string dossier, BusinessResult businessResult)
            : this()
        {
            this._businessResult = businessResult;
            this._dossier = dossier;
            // The parent reference lets the body writer reach the result object, the format
            // provider and the mandataire settings.
            this._bodyWriter = new DocItalieBodyWriter(this);
        }

        #endregion

        #region Méthodes WritterDocBusinessResult

        /// <summary>
        /// Enregistre le document dans la liste des documents à imprimer en format italien. Une exception est levée si le document et le paramétrage du document sont null.
        /// </summary>
        public void EnregistrerDocument()
        {
            var ritaResult = this._bodyWriter.CreerElementFatturaElettronicaBody();

            // A body is kept when no result object was given or the result reports success.
            // Otherwise the body is dropped, but the body writer is still replaced.
            if (this._businessResult == null || this._businessResult.IsSuccess)
            {
                this._listeBody.Add(ritaResult);
            }

            // A new body writer is created after every call, whether or not the body was kept.
            // Queues and every Set* value therefore apply to one document only, and anything set
            // after this call belongs to the next document.
            this._bodyWriter = new DocItalieBodyWriter(this);
        }

        /// <summary>
        /// Génère le fichier xml utilisable dans le cas d'un format italien FPR12.
        /// </summary>
        /// <returns>Retourne le nom du fichier généré (chemin complet).</returns>
        public string Complete()
        {
            // The XML tree is built first so that the argument checks in
            // CreerElementFatturaElettronica run before a folder or file is touched.
            var fatturaElettronica = this.CreerElementFatturaElettronica();

            var serializer = new XmlSerializer(typeof(FatturaElettronicaType));

            string document;
            if (ClientMandataire != null)
            {
                string adClientMandataire;
                adClientMandataire = this.ClientMandataire.InfosEntreprise.NrTva;
                // With a mandataire, the file is named after the mandataire's country and VAT
                // number instead of the company's. Example: country "IT", number "X" and counter
                // 100 give "ITX_0002S.xml".
                document = DonnerNomFichierGenere(ClientMandataire.Pays, adClientMandataire);
            }
            else
            {
                var tiersIdFiscalEntPresta = string.Empty;
                if (SocieteDocument != null && SocieteDocument.Dossier != null && SocieteDocument.Dossier.Entreprise != null)
                {
                    // The export party's identification number takes precedence over the
                    // intra-community VAT number. When neither is filled, the identifier part of
                    // the file name is empty.
                    if (SocieteDocument.Dossier.Entreprise.TiersExport != null && !StringHelper.IsNullOrEmpty(SocieteDocument.Dossier.Entreprise.TiersExport.NrIdentification))
                    {
                        tiersIdFiscalEntPresta = SocieteDocument.Dossier.Entreprise.TiersExport.NrIdentification;
                    }
                    else if (!StringHelper.IsNullOrEmpty(SocieteDocument.Dossier.Entreprise.NrTvaIntracommunautaire))
                    {
                        tiersIdFiscalEntPresta = SocieteDocument.Dossier.Entreprise.NrTvaIntracommunautaire;
                    }
                }

                document = DonnerNomFichierGenere(SocieteDocument.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, tiersIdFiscalEntPresta);
            }

            // On renseigne le sous dossier
            var sousDossierClient = DonnerNomSousDossierClient(this.ClientDocument.Code, this.ParamClient.AdressePEC);

            // On ajoute le client subdivisé en sous-dossier
            var dossierClient = Path.Combine(_dossier, sousDossierClient);

            // On crée le dossier du client
            Directory.CreateDirectory(dossierClient);

            // On crée si besoin le chemin de fichier complet renseigné
            var nomFichierGenere = Path.Combine(dossierClient, document);

            // File.Create replaces an existing file with the same name. Two calls with the same
            // country, identifier and counter therefore overwrite each other's output.
            using (var fs = File.Create(nomFichierGenere))
            {
                serializer.Serialize(fs, fatturaElettronica);
            }

            return nomFichierGenere;
        }

        /// <summary>
        /// Donne le nom du fichier généré.
        /// </summary>
        /// <param name="codePays">Code du pays dans le nom du fichier généré.</param>
        /// <param name="identifiantFiscal">Identifiant fiscal dans le nom du fichier généré.</param>
        /// <returns>Retourne le nom du fichier généré.</returns>
        internal string DonnerNomFichierGenere(string codePays, string identifiantFiscal)
        {
            return string.Format(DocumentFormatProvider, "{0}{1}_{2}.xml", codePays, identifiantFiscal, this._compteur);
        }

        /// <summary>
        /// Donne le nom du sous dossier dans lequel le fichier généré se trouvera.
        /// </summary>
        /// <param name="code">Code du client dans le nom du sous-dossier.</param>
        /// <param name="adresseMail">Adresse Mail du client dans le nom du sous dossier.</param>
        /// <returns>Retourne le  nom du sous dossier.</returns>
        internal string DonnerNomSousDossierClient(string code, string adresseMail)
        {
            return string.Format(this.DocumentFormatProvider, "{0} {1}", code, adresseMail);
        }

        /// <summary>
        /// Permet de traduire un entier en base 36 (utile pour la balise ProgressivoInvio).
        /// </summary>
        /// <param name="i">Entier utilisé pour la conversion.</param>
        /// <returns>Retourne un entier traduit en base 36 (utile pour la balise ProgressivoInvio).</returns>
        internal static string FormaterBase36(int i)
        {
            char[] allowedCharacter = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            char[] chars = "00000".ToCharArray();
            int charPosition = chars.Length;

            while (i > 0)
            {
                // The value fills a fixed 5-character buffer from the right, and unused leading
                // positions stay '0'. Example: 100 = 2 × 36 + 28 gives "0002S". Zero or a negative
                // value gives "00000". A value above 36^5 - 1 (60466175) runs the position below
                // zero and throws IndexOutOfRangeException.
                chars[--charPosition] = allowedCharacter[i % allowedCharacter.Length];
                i /= allowedCharacter.Length;
            }

            return new string(chars);
        }

        /// <summary>
        /// Permet de settre une nouvelle valeur de compteur permettant de donner une variable à remplir pour la balise ProgressifInvio pour les noms de fichiers.
        /// </summary>
        /// <param name="compteur">Valeur du compteur permettant de donner une variable à remplir pour la balise ProgressifInvio pour les noms de fichiers.</param>
        public void SetCompteur(int compteur)
        {
            // The same counter string is used for ProgressivoInvio in the header and as the last
            // part of the file name. It must be set before Complete, otherwise both are built from
            // a null counter.
            this._compteur = FormaterBase36(compteur);
        }

        #endregion

        #region Méthodes

        #region Propriétés internes

        /// <summary>
        /// Objet intermédiaire permettant de génèrer un DocumentBase en un FatturaElettronicaBodyType.
        /// </summary>
        internal DocItalieBodyWriter BodyWriter
        {
            get { return _bodyWriter; }
        }

        #endregion

        #region CultureInfo

        /// <summary>
        /// Format du document traduit en format italien
        /// </summary>
        public CultureInfo DocumentFormatProvider { get; set; }
        #endregion

        #region Client Document italien

        /// <summary>
        /// Client du document traduit en format italien (a priori : portefeuille, soit le client mandataire ci-dessous).
        /// </summary>
        public ClientListe ClientDocument { get; set; }

        /// <summary>
        /// Paramètre du client du document traduit en format italien.
        /// </summary>
        public ParamDocItalieClient ParamClient { get; set; }

        /// <summary>
        /// Société du document traduit en format italien.
        /// </summary>
        public EntrepriseFacturante SocieteDocument { get; set; }

        /// <summary>
        /// Paramètre de la société du document traduit en format italien.
        /// </summary>
        public ParamDocItalieSociete ParamSociete { get; set; }
        #endregion

        #region Client Mandataire italien

        /// <summary>
        /// Client mandataire du document traduit en format italien.
        /// C'est ce dernier qui sera vu par le SDI Italien, à sa place, la société sera vue comme Tiers intermédiaire.
        /// </summary>
        /// <remarks>Pour plus d'infos, voir description des balises FatturaElettronica.RitaHeader.CessionarioCommittente.</remarks>
        public ClientListe ClientMandataire { get; set; }

        /// <summary>
        /// Paramètre du client mandataire du document traduit en format italien.
        /// </summary>
        /// <remarks>Pour plus d'infos, voir description des balises FatturaElettronica.RitaHeader.CessionarioCommittente.</remarks>
        public ParamDocItalieSociete ParamSocieteMandataire { get; set; }

        /// <summary>
        /// Paramètre d'une mandataire italien.
        /// </summary>
        public ParamDocItalieMandataire ParamMandataire { get; set; }
        #endregion

        /// <summary>
        /// Dit si la facture est une facture avec l'option "Split Payment".
        /// </summary>
        public bool EstDocumentSplitPaiement { get; set; }

        #endregion

        #region Voir la description des balises associées dans le fichier RITA_V16.xsd à la date de la doc MiP

        /// <summary>
        /// Envoie les paramètres d'une "Ritenuta" pour la Balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.
        /// </summary>
        /// <param name="taxeRitenuta">Taxe de type "Ritenuta" afin de récupérer ses informations utiles pour la balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.</param>
        public void SetTaxeRitenuta(DocumentTaxe taxeRitenuta)
        {
            _bodyWriter.TaxeRitenuta = taxeRitenuta;
        }

        /// <summary>
        /// Envoie le paramétrage d'une "Ritenuta" pour la Balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.
        /// </summary>
        /// <param name="paramTaxeRitenuta">Paramètre d'une taxe de type "Ritenuta" afin de récupérer ses informations utiles pour la balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.</param>
        public void SetParamTaxeRitenuta(ParamDocItalieTaxe paramTaxeRitenuta)
        {
            _bodyWriter.ParamTaxeRitenuta = paramTaxeRitenuta;
        }

        /// <summary>
        /// Montant de la taxe de bollo pour les balises 2.1.1.4.2.6 'DatiGeneraliDocumento.DatiBollo'.
        /// </summary>
        /// <param name="montantBollo">Nullable : Montant de la taxe "bollo", si vaut null la balise DatiBollo n'est pas générée.</param>
        public void SetMontantBollo(decimal? montantBollo)
        {
            _bodyWriter.MontantBollo = montantBollo;
        }

        /// <summary>
        /// Envoie les informations générales pour la Balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.
        /// </summary>
        /// <param name="document">Infos utiles pour les balises 2.1.1.4.2.6.2 'Data' et 2.1.1.4.2.6.3 'Numero'.</param>
        public void SetDocument(DocumentBase document)
        {
            _bodyWriter.Document = document;
        }

        /// <summary>
        /// Envoie le paramétrage général pour la Balise 2.1.1.4.2.6 'DatiGeneraliDocumento'.
        /// </summary>
        /// <param name="paramDocument">Paramètre utile pour les balises 2.1.1.4.2.6.1 'TipoDocumento'.</param>
        public void SetParamDocument(ParamDocItalieDocument paramDocument)
        {
            _bodyWriter.ParamDocument = paramDocument;
        }

        /// <summary>
        /// Défini le transporteur à utiliser pour les balises 2.1.1.7.1 'DatiTrasporto.DatiAnagraficiVettore'.
        /// </summary>
        /// <param name="transporteur">transporteur dont les  données doivent être utilisées pour l'extraction du document Italien</param>
        public void SetTransporteur(Transporteur transporteur)
        {
            _bodyWriter.Transporteur = transporteur;
        }

        /// <summary>
        /// Permet de settre une nouvelle valeur de IBAN pour les balises 2.2.1.3.4 'DatiPagamento.DettaglioPagamento.IBAN'.
        /// </summary>
        /// <param name="iBAN">IBAN provenant du module Banque.</param>
        public void SetIBAN(string iBAN)
        {
            _bodyWriter.IBAN = iBAN;
        }

        /// <summary>
        /// Permet de settre une nouvelle valeur de BIC pour les balises 2.2.1.3.5 'DatiPagamento.DettaglioPagamento.BIC'.
        /// </summary>
        /// <param name="bIC">BIC provenant du module Banque.</param>
        public void SetBIC(string bIC)
        {
            _bodyWriter.BIC = bIC;
        }

        /// <summary>
        /// Envoie les informations de paramétrage du règlement des balises 2.2.1.3.1 'DatiPagamento.DettaglioPagamento.ModalitaPagamento'.
        /// </summary>
        /// <param name="paramReglement">Infos utiles pour les balises 2.2.1.3.1 'DatiPagamento.DettaglioPagamento.ModalitaPagamento'.</param>
        public void SetParamReglement(ParamDocItalieReglement paramReglement)
        {
            _bodyWriter.ParamReglement = paramReglement;
        }

        /// <summary>
        /// Envoie le paramétrage du client utilisé dans le document à générer pour les balises 2.2.1.3.1 'DatiPagamento.DettaglioPagamento.ModalitaPagamento'.
        /// </summary>
        /// <param name="paramClient">Infos utiles pour les balises 2.2.1.3.1 'DatiPagamento.DettaglioPagamento.ModalitaPagamento'.</param>
        public void SetParamClient(ParamDocItalieClient paramClient)
        {
            _bodyWriter.ParamClient = paramClient;
        }

        /// <summary>
        /// Permet de settre une nouvelle liste de montants de réglements dans le cas des "échéances" pour les balise 2.2.1.3 'DatiPagamento.DettaglioPagamento'.
        /// </summary>
        /// <param name="listeMontantReglement"> Une liste de montants de réglements dans le cas des "échéances" pour les balises 2.2.1.3 'DatiPagamento.DettaglioPagamento'.</param>
        public void SetListeMontantReglement(IList<ReglementEcheance> listeMontantReglement)
        {
            _bodyWriter.ListeMontantReglement = listeMontantReglement;
        }

        /// <summary>
        /// Ajoute une taxe de type 'ritenuta' pour les balises 2.1.1.4.2.3 'DatiGeneraliDocumento.DatiRitenuta'.
        /// </summary>
        /// <param name="taxe">Liste des individuels :
        /// <br/> -<see cref="DocumentTaxe"/> : informations à renseigner pour la taxe.
        /// <br/> -<see cref="ParamDocItalieTaxe"/> : informations de paramétrage à renseigner pour la taxe.</param>
        public void AjouterTaxeRitenuta(DocumentTaxe taxe, ParamDocItalieTaxe paramTaxe)
        {
            // On ajoute une taxe de type ritenuta
            this._bodyWriter.ListeTaxeRitenuta.Enqueue(new DocItalieWriter.TaxeRitenuta() { ParamTaxeRitenuta = paramTaxe, DocumentTaxeRitenuta = taxe });
        }

        /// <summary>
        /// Ajoute une taxe de type 'cassa professionale' pour les balises :
        /// <br/> 2.1.1.4.2.1 'DatiGeneraliDocumento.DatiCassaPrevidenziale'.
        /// </summary>
        /// <param name="taxe">Liste des individuels :
        /// <br/> -<see cref="DocumentTaxe"/> : informations à renseigner pour la taxe.
        /// <br/> -<see cref="ParamDocItalieTaxe"/> : informations de paramétrage à renseigner pour la taxe.</param>
        /// <param name="paramTva">Liste des individuels :
        /// <br/> -<paramref name="paramTaxe"/>: informations complémentaires à renseigner pour une taxe.
        /// <br/> -<paramref name="paramTva"/>: informations de paramétrage à renseigner pour la TVA à calculer sur la taxe.</param>
        public void AjouterTaxeCassaProfessionale(DocumentTaxe taxe, ParamDocItalieTaxe paramTaxe, ParamDocItalieTVA paramTva)
        {
            // On ajoute une taxe de type cassa professionale
            this._bodyWriter.ListeTaxeCassaProfessionale.Enqueue(new DocItalieWriter.TaxeCassaProfessionnale() { ParamTaxeCassaProfessionale = paramTaxe, ParamTvaCassaProfessionale = paramTva, TaxeCassaProfessionale = taxe });
        }

        /// <summary>
        /// Ajoute un commentaire CIG pour les balises 2.1.1.6.9 'DatiGeneraliDocumento.AltriDatiGestionali'.
        /// </summary>
        /// <param name="designation">Désignation du commentaire qui sera utilisé pour renseigner la balise 2.1.1.6.9.2 'DatiGeneraliDocumento.AltriDatiGestionali.RiferimentoTesto'.</param>
        public void AjouterCommentaireCIG(string designation)
        {
            // On ajoute un commentaire lié à un CIG
            this._bodyWriter.ListeCommentaireCIG.Enqueue(new DocItalieWriter.DocumentCommentaire() { Designation = designation });
        }

        /// <summary>
        /// Ajoute un commentaire fatture Collate pour les balises :
        /// <br/> 2.1.1.6.6 'DatiGeneraliDocumento.DatiFattureCollegate'.
        /// </summary>
        /// <param name="code">Code du commentaire, repris dans le message d'erreur si la désignation est invalide.</param>
        /// <param name="designation">Désignation du commentaire au format IdDocumento-dd/MM/yyyy, utilisée pour renseigner les balises 2.1.1.6.6.1 'DatiGeneraliDocumento.DatiFattureCollegate.IdDocumento' et 2.1.1.6.6.3 'DatiGeneraliDocumento.DatiFattureCollegate.Data'.</param>
        public void AjouterCommentaireFattureCollate(string code, string designation)
        {
            // On ajoute un commentaire lié à une fatture collegate
            this._bodyWriter.ListeCommentaireFattureCollegate.Enqueue(new DocItalieWriter.DocumentCommentaire() { Code = code, Designation = designation });
        }

        /// <summary>
        /// Ajoute un gln concernant la société pour les balises :
        /// <br/> 2.1.1.6.8 'DatiGeneraliDocumento.DatiRicezione'.
        /// </summary>
        /// <param name="gln">Gln concernant la société pour la balise balise 2.1.1.6.8.2 'DatiGeneraliDocumento.DatiRicezione.NumItem'.</param>
        public void AjouterGlnSocieteDatiRicezione(string gln)
        {
            // On ajoute gln concernant la Société pour la balise 2.1.1.6.8 'DatiGeneraliDocumento.DatiRicezione'
            DocumentGln docGln = new DocumentGln() { GlnSociete = gln };
           
            this._bodyWriter.ListeGlnDatiRicezione.Enqueue(docGln);
        }


        /// <summary>
        /// Ajoute un gln concernant le client pour les balises :
        /// <br/> 2.1.1.6.8 'DatiGeneraliDocumento.DatiRicezione'.
        /// </summary>
        /// <param name="gln">Gln concernant le client pour la balise balise 2.1.1.6.8.2 'DatiGeneraliDocumento.DatiRicezione.NumItem'.</param>
        public void AjouterGlnClientDatiRicezione(string gln)
        {
            // On ajoute le gln concernant le Client pour la balise 2.1.1.6.8 'DatiGeneraliDocumento.DatiRicezione'
            DocumentGln docGln = new DocumentGln();
            docGln.GlnLivraisonClient = gln;

            this._bodyWriter.ListeGlnDatiRicezione.Enqueue(docGln);
        }

        /// <summary>
        /// Ajoute un Livraison d’Origine pour les balises :
        /// <br/> 2.1.1.6.7 'DatiGeneraliDocumento.DdtType'.
        /// </summary>
        /// <param name="nrDoc">Numero du Livraison d’Origine pour la balise balise 2.1.1.6.7.2 'DatiGeneraliDocumento.DdtType.NumeroDDT'.</param>
        /// <param name="dtLivraison">Date du Livraison d’Origine qui sera utilisé pour renseigner la balise 2.1.1.6.7.1 'DatiGeneraliDocumento.DdtType.DataDDT'.</param>
        /// <param name="numerosLignesConcernees">Liste des numéros de lignes concernés, une occurrence correspond au numéro d’une ligne concernée qui sera utilisé pour renseigner la balise 2.1.1.6.7.3 'DatiGeneraliDocumento.DdtType.RiferimentoNumeroLinea.</param>
        public void AjouterLivraisonOrigine(string nrDoc, DateTime dtLivraison, string[] numerosLignesConcernees)
        {
            // On ajoute la livraison d'origine pour la balise 2.1.1.6.7 'DatiGeneraliDocumento.DatiDDT'
            DocumentLivraisonOrigine docLivr = new DocumentLivraisonOrigine();
            docLivr.Nr = nrDoc;
            docLivr.Dt = dtLivraison;
            docLivr.NumerosLignesConcernees = numerosLignesConcernees;

            this._bodyWriter.ListeLivraisonOrigine.Enqueue(docLivr);
        }

        /// <summary>
        /// Ajoute une ligne d'article pour les balises 2.2.1 'DatiBeniServizi.DettaglioLinee'.
        /// </summary>
        /// <param name="ligne">Ligne du document.</param>
        /// <param name="tva">TVA de la ligne.</param>
        /// <param name="paramTva">Paramétrage de la TVA de la ligne.</param>
        /// <param name="article">Article de la ligne.</param>
        /// <param name="detailAutre">Informations complémentaires de la ligne.</param>
        /// <param name="tiersLiv">Tiers de livraison.</param>
        public void AjouterLigneArticleCommercialisable(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva, Produit article, DocumentDetailAutre detailAutre, GestionCom.Tiers.Tiers tiersLiv)
        {
            // The line is converted at once with the body writer's current Document, TaxeRitenuta
            // and ParamClient. Setting these later does not change lines already queued.
            this._bodyWriter.ListeDettaglioLinee.Enqueue(this._bodyWriter.CreerElementDettaglioLinee(ligne, tva, paramTva, article, detailAutre, tiersLiv));
        }

        /// <summary>
        /// Ajoute une ligne de frais de transport pour les balises 2.2.1 'DatiBeniServizi.DettaglioLinee'.
        /// </summary>
        /// <param name="ligne">Ligne du frais de transport.</param>
        /// <param name="tva">TVA de la ligne.</param>
        /// <param name="paramTva">Paramétrage de la TVA de la ligne.</param>
        public void AjouterLigneFraisTransport(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva)
        {
            // The transport line takes its number from the highest article line number seen so
            // far. It must therefore be added after the article lines of the same document.
            this._bodyWriter.ListeDettaglioLinee.Enqueue(this._bodyWriter.CreerElementDettaglioLineeFraisTransport(ligne, tva, paramTva));
        }

        /// <summary>
        /// Ajoute un commentaire libre pour la balise 'DatiGeneraliDocumento.Causale'.
        /// </summary>
        /// <param name="designation">Désignation du commentaire, ignorée si vide.</param>
        public void AjouterLigneCommentaireAutre(string designation)
        {
            // A null or empty designation is never queued, so Causale holds only text.
            if (!string.IsNullOrEmpty(designation))
            {
                this._bodyWriter.ListeCommentaireAutre.Enqueue(designation);
            }
        }

        /// <summary>
        /// Ajoute un récapitulatif de TVA pour les balises 2.2.2 'DatiBeniServizi.DatiRiepilogo'.
        /// </summary>
        /// <param name="tva">TVA du document.</param>
        /// <param name="paramTva">Paramétrage de la TVA.</param>
        public void AjouterDocumentTva(DocumentTVA tva, ParamDocItalieTVA paramTva)
        {
            this._bodyWriter.ListeDatiRiepilogo.Enqueue(DocItalieBodyWriter.CreerElementDatiRiepilogo(tva, paramTva));
        }

        /// <summary>
        /// Interroge l'objet pour voir si des documents sont présents
        /// </summary>
        /// <returns>
        /// Retourne <see langword="true"/> si il y a au moins un document à générer, sinon <see langword="false"/>.
        /// </returns>
        public bool HasDocument()
        {
            return _listeBody.Any();
        }
        #endregion

        #region Méthodes intermédiaires privées

        #region Convertisseurs Enum

        internal static RegimeFiscaleType ConvertirRegimeFiscale(ITATypeRegimeFiscalEnum regimeFiscale)
        {
            switch (regimeFiscale)
            {
                case ITATypeRegimeFiscalEnum.RF01:
                    return RegimeFiscaleType.RF01;
                case ITATypeRegimeFiscalEnum.RF02:
                    return RegimeFiscaleType.RF02;
                case ITATypeRegimeFiscalEnum.RF04:
                    return RegimeFiscaleType.RF04;
                case ITATypeRegimeFiscalEnum.RF05:
                    return RegimeFiscaleType.RF05;
                case ITATypeRegimeFiscalEnum.RF06:
                    return RegimeFiscaleType.RF06;
                case ITATypeRegimeFiscalEnum.RF07:
                    return RegimeFiscaleType.RF07;
                case ITATypeRegimeFiscalEnum.RF08:
                    return RegimeFiscaleType.RF08;
                case ITATypeRegimeFiscalEnum.RF09:
                    return RegimeFiscaleType.RF09;
                case ITATypeRegimeFiscalEnum.RF10:
                    return RegimeFiscaleType.RF10;
                case ITATypeRegimeFiscalEnum.RF11:
                    return RegimeFiscaleType.RF11;
                case ITATypeRegimeFiscalEnum.RF12:
                    return RegimeFiscaleType.RF12;
                case ITATypeRegimeFiscalEnum.RF13:
                    return RegimeFiscaleType.RF13;
                case ITATypeRegimeFiscalEnum.RF14:
                    return RegimeFiscaleType.RF14;
                case ITATypeRegimeFiscalEnum.RF15:
                    return RegimeFiscaleType.RF15;
                case ITATypeRegimeFiscalEnum.RF16:
                    return RegimeFiscaleType.RF16;
                case ITATypeRegimeFiscalEnum.RF17:
                    return RegimeFiscaleType.RF17;
                case ITATypeRegimeFiscalEnum.RF18:
                    return RegimeFiscaleType.RF18;
                case ITATypeRegimeFiscalEnum.RF19:
                    return RegimeFiscaleType.RF19;
                default:
                    throw new ArgumentOutOfRangeException("regimeFiscale");
            }
        }

        internal static SocioUnicoType ConvertirSocioUnico(ITANombreMembreDirecteurEnum nbreMembreDirecteur)
        {
            switch (nbreMembreDirecteur)
            {
                case ITANombreMembreDirecteurEnum.SM:
                    return SocioUnicoType.SM;

                case ITANombreMembreDirecteurEnum.SU:
                    return SocioUnicoType.SU;

                default:
                    throw new ArgumentOutOfRangeException("nbreMembreDirecteur");
            }
        }

        internal static StatoLiquidazioneType ConvertirStatoLiquidazione(ITATypeLiquidationEnum typeLiquidation)
        {
            switch (typeLiquidation)
            {
                case ITATypeLiquidationEnum.NonEnLiquidation:
                    return StatoLiquidazioneType.LN;

                case ITATypeLiquidationEnum.Liquidation:
                    return StatoLiquidazioneType.LS;

                default:
                    throw new ArgumentOutOfRangeException("typeLiquidation");
            }
        }

        internal static FormatoTrasmissioneType ConvertirFormatoTrasmissioneType(ITATypeFormatTransmissionEnum typeTransmission)
        {
            switch (typeTransmission)
            {
                case ITATypeFormatTransmissionEnum.FPA12:
                    return FormatoTrasmissioneType.FPA12;

                case ITATypeFormatTransmissionEnum.FPR12:
                    return FormatoTrasmissioneType.FPR12;

                default:
                    throw new ArgumentOutOfRangeException("typeTransmission");
            }
        }

        internal static TipoDocumentoType ConvertirTipoDocumento(ITATypeDocumentAGenererEnum typeDocument)
        {
            switch (typeDocument)
            {
                case ITATypeDocumentAGenererEnum.TD01:
                    return TipoDocumentoType.TD01;

                case ITATypeDocumentAGenererEnum.TD02:
                    return TipoDocumentoType.TD02;

                case ITATypeDocumentAGenererEnum.TD03:
                    return TipoDocumentoType.TD03;

                case ITATypeDocumentAGenererEnum.TD04:
                    return TipoDocumentoType.TD04;

                case ITATypeDocumentAGenererEnum.TD05:
                    return TipoDocumentoType.TD05;

                case ITATypeDocumentAGenererEnum.TD06:
                    return TipoDocumentoType.TD06;

                case ITATypeDocumentAGenererEnum.TD16:
                    return TipoDocumentoType.TD16;

                case ITATypeDocumentAGenererEnum.TD17:
                    return TipoDocumentoType.TD17;

                case ITATypeDocumentAGenererEnum.TD18:
                    return TipoDocumentoType.TD18;

                case ITATypeDocumentAGenererEnum.TD19:
                    return TipoDocumentoType.TD19;

                case ITATypeDocumentAGenererEnum.TD20:
                    return TipoDocumentoType.TD20;

                case ITATypeDocumentAGenererEnum.TD21:
                    return TipoDocumentoType.TD21;

                case ITATypeDocumentAGenererEnum.TD22:
                    return TipoDocumentoType.TD22;

                case ITATypeDocumentAGenererEnum.TD23:
                    return TipoDocumentoType.TD23;

                case ITATypeDocumentAGenererEnum.TD24:
                    return TipoDocumentoType.TD24;

                case ITATypeDocumentAGenererEnum.TD25:
                    return TipoDocumentoType.TD25;

                case ITATypeDocumentAGenererEnum.TD26:
                    return TipoDocumentoType.TD26;

                case ITATypeDocumentAGenererEnum.TD27:
                    return TipoDocumentoType.TD27;

                default:
                    throw new ArgumentOutOfRangeException("typeDocument");
            }
        }

        internal static CausalePagamentoType ConvertirCausalePagamento(ITATypeCodeRITEnum codeRit)
        {
            switch (codeRit)
            {
                case ITATypeCodeRITEnum.A:
                    return CausalePagamentoType.A;

                case ITATypeCodeRITEnum.B:
                    return CausalePagamentoType.B;

                case ITATypeCodeRITEnum.C:
                    return CausalePagamentoType.C;

                case ITATypeCodeRITEnum.D:
                    return CausalePagamentoType.D;

                case ITATypeCodeRITEnum.E:
                    return CausalePagamentoType.E;

                case ITATypeCodeRITEnum.G:
                    return CausalePagamentoType.G;

                case ITATypeCodeRITEnum.H:
                    return CausalePagamentoType.H;

                case ITATypeCodeRITEnum.I:
                    return CausalePagamentoType.I;

                case ITATypeCodeRITEnum.L:
                    return CausalePagamentoType.L;

                case ITATypeCodeRITEnum.L1:
                    return CausalePagamentoType.L1;

                case ITATypeCodeRITEnum.M:
                    return CausalePagamentoType.M;

                case ITATypeCodeRITEnum.M1:
                    return CausalePagamentoType.M1;

                case ITATypeCodeRITEnum.M2:
                    return CausalePagamentoType.M2;

                case ITATypeCodeRITEnum.N:
                    return CausalePagamentoType.N;

                case ITATypeCodeRITEnum.O:
                    return CausalePagamentoType.O;

                case ITATypeCodeRITEnum.O1:
                    return CausalePagamentoType.O1;

                case ITATypeCodeRITEnum.P:
                    return CausalePagamentoType.P;

                case ITATypeCodeRITEnum.Q:
                    return CausalePagamentoType.Q;

                case ITATypeCodeRITEnum.R:
                    return CausalePagamentoType.R;

                case ITATypeCodeRITEnum.S:
                    return CausalePagamentoType.S;

                case ITATypeCodeRITEnum.T:
                    return CausalePagamentoType.T;

                case ITATypeCodeRITEnum.U:
                    return CausalePagamentoType.U;

                case ITATypeCodeRITEnum.V:
                    return CausalePagamentoType.V;

                case ITATypeCodeRITEnum.V1:
                    return CausalePagamentoType.V1;

                case ITATypeCodeRITEnum.W:
                    return CausalePagamentoType.W;

                case ITATypeCodeRITEnum.X:
                    return CausalePagamentoType.X;

                case ITATypeCodeRITEnum.Y:
                    return CausalePagamentoType.Y;

                case ITATypeCodeRITEnum.Z:
                    return CausalePagamentoType.ZO;

                default:
                    throw new ArgumentOutOfRangeException("codeRit");
            }
        }

        internal static TipoRitenutaType ConvertirTipoRitenuta(ITATypeTaxeEnum typeTaxeRitenuta)
        {
            switch (typeTaxeRitenuta)
            {
                case ITATypeTaxeEnum.RT01:
                    return TipoRitenutaType.RT01;

                case ITATypeTaxeEnum.RT02:
                    return TipoRitenutaType.RT02;

                case ITATypeTaxeEnum.RT03:
                    return TipoRitenutaType.RT03;

                case ITATypeTaxeEnum.RT04:
                    return TipoRitenutaType.RT04;

                case ITATypeTaxeEnum.RT05:
                    return TipoRitenutaType.RT05;

                case ITATypeTaxeEnum.RT06:
                    return TipoRitenutaType.RT06;

                default:
                    throw new ArgumentOutOfRangeException("typeTaxeRitenuta");
            }
        }

        internal static TipoCassaType ConvertirTipoCassa(ITATypeCodeCPREnum codeCassa)
        {
            switch (codeCassa)
            {
                case ITATypeCodeCPREnum.TC01:
                    return TipoCassaType.TC01;

                case ITATypeCodeCPREnum.TC02:
                    return TipoCassaType.TC02;

                case ITATypeCodeCPREnum.TC03:
                    return TipoCassaType.TC03;

                case ITATypeCodeCPREnum.TC04:
                    return TipoCassaType.TC04;

                case ITATypeCodeCPREnum.TC05:
                    return TipoCassaType.TC05;

                case ITATypeCodeCPREnum.TC06:
                    return TipoCassaType.TC06;

                case ITATypeCodeCPREnum.TC07:
                    return TipoCassaType.TC07;

                case ITATypeCodeCPREnum.TC08:
                    return TipoCassaType.TC08;

                case ITATypeCodeCPREnum.TC09:
                    return TipoCassaType.TC09;

                case ITATypeCodeCPREnum.TC10:
                    return TipoCassaType.TC10;

                case ITATypeCodeCPREnum.TC11:
                    return TipoCassaType.TC11;

                case ITATypeCodeCPREnum.TC12:
                    return TipoCassaType.TC12;

                case ITATypeCodeCPREnum.TC13:
                    return TipoCassaType.TC13;

                case ITATypeCodeCPREnum.TC14:
                    return TipoCassaType.TC14;

                case ITATypeCodeCPREnum.TC15:
                    return TipoCassaType.TC15;

                case ITATypeCodeCPREnum.TC16:
                    return TipoCassaType.TC16;

                case ITATypeCodeCPREnum.TC17:
                    return TipoCassaType.TC17;

                case ITATypeCodeCPREnum.TC18:
                    return TipoCassaType.TC18;

                case ITATypeCodeCPREnum.TC19:
                    return TipoCassaType.TC19;

                case ITATypeCodeCPREnum.TC20:
                    return TipoCassaType.TC20;

                case ITATypeCodeCPREnum.TC21:
                    return TipoCassaType.TC21;

                case ITATypeCodeCPREnum.TC22:
                    return TipoCassaType.TC22;

                default:
                    throw new ArgumentOutOfRangeException("codeCassa");
            }
        }

        internal static NaturaType ConvertirNatura(ITATypeNatureTVAEnum nature)
        {
            switch (nature)
            {
                case ITATypeNatureTVAEnum.N1:
                    return NaturaType.N1;

                case ITATypeNatureTVAEnum.N21:
                    return NaturaType.N21;

                case ITATypeNatureTVAEnum.N22:
                    return NaturaType.N22;

                case ITATypeNatureTVAEnum.N31:
                    return NaturaType.N31;

                case ITATypeNatureTVAEnum.N32:
                    return NaturaType.N32;

                case ITATypeNatureTVAEnum.N33:
                    return NaturaType.N33;

                case ITATypeNatureTVAEnum.N34:
                    return NaturaType.N34;

                case ITATypeNatureTVAEnum.N35:
                    return NaturaType.N35;

                case ITATypeNatureTVAEnum.N36:
                    return NaturaType.N36;

                case ITATypeNatureTVAEnum.N4:
                    return NaturaType.N4;

                case ITATypeNatureTVAEnum.N5:
                    return NaturaType.N5;

                case ITATypeNatureTVAEnum.N61:
                    return NaturaType.N61;

                case ITATypeNatureTVAEnum.N62:
                    return NaturaType.N62;

                case ITATypeNatureTVAEnum.N63:
                    return NaturaType.N63;

                case ITATypeNatureTVAEnum.N64:
                    return NaturaType.N64;

                case ITATypeNatureTVAEnum.N65:
                    return NaturaType.N65;

                case ITATypeNatureTVAEnum.N66:
                    return NaturaType.N66;

                case ITATypeNatureTVAEnum.N67:
                    return NaturaType.N67;

                case ITATypeNatureTVAEnum.N68:
                    return NaturaType.N68;

                case ITATypeNatureTVAEnum.N69:
                    return NaturaType.N69;

                case ITATypeNatureTVAEnum.N7:
                    return NaturaType.N7;

                default:
                    throw new ArgumentOutOfRangeException("nature");
            }
        }

        internal static bool TryConvertirTipoCessionePrestazione(string code, out TipoCessionePrestazioneType tipoCessionePrestazione)
        {
            if (string.Equals(code, "SCONTO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.SC;
            }
            else if (string.Equals(code, "ABBUONO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.AB;
            }
            else if (string.Equals(code, "SPESAACC", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.AC;
            }
            else if (string.Equals(code, "PREMIO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.PR;
            }
            else
            {
                // The out value must be assigned before returning; callers rely on the bool and
                // ignore this value.
                tipoCessionePrestazione = TipoCessionePrestazioneType.SC; // Valeur par défaut demandé, on gère le retour avec un bool. 
                return false;
            }

            return true;
        }

        internal static EsigibilitaIVAType ConvertirEsigibilitaIVA(ITATypeEligibiliteTVAEnum eligibiliteTva)
        {
            switch (eligibiliteTva)
            {
                case ITATypeEligibiliteTVAEnum.D:
                    return EsigibilitaIVAType.D;

                case ITATypeEligibiliteTVAEnum.I:
                    return EsigibilitaIVAType.I;

                case ITATypeEligibiliteTVAEnum.S:
                    return EsigibilitaIVAType.S;

                default:
                    throw new ArgumentOutOfRangeException("eligibiliteTva");
            }
        }

        internal static CondizioniPagamentoType ConvertirCondizioniPagamento(bool estPlusieursEcheance)
        {
            if (estPlusieursEcheance)
            {
                return CondizioniPagamentoType.TP01;
            }

            return CondizioniPagamentoType.TP02;
        }

        internal static ModalitaPagamentoType ConvertirModalitaPagamento(ITAModalitePaiementEnum modalitePaiement)
        {
            switch (modalitePaiement)
            {
                case ITAModalitePaiementEnum.MP01:
                    return ModalitaPagamentoType.MP01;
                case ITAModalitePaiementEnum.MP02:
                    return ModalitaPagamentoType.MP02;
                case ITAModalitePaiementEnum.MP03:
                    return ModalitaPagamentoType.MP03;
                case ITAModalitePaiementEnum.MP04:
                    return ModalitaPagamentoType.MP04;
                case ITAModalitePaiementEnum.MP05:
                    return ModalitaPagamentoType.MP05;
                case ITAModalitePaiementEnum.MP06:
                    return ModalitaPagamentoType.MP06;
                case ITAModalitePaiementEnum.MP07:
                    return ModalitaPagamentoType.MP07;
                case ITAModalitePaiementEnum.MP08:
                    return ModalitaPagamentoType.MP08;
                case ITAModalitePaiementEnum.MP09:
                    return ModalitaPagamentoType.MP09;
                case ITAModalitePaiementEnum.MP10:
                    return ModalitaPagamentoType.MP10;
                case ITAModalitePaiementEnum.MP11:
                    return ModalitaPagamentoType.MP11;
                case ITAModalitePaiementEnum.MP12:
                    return ModalitaPagamentoType.MP12;
                case ITAModalitePaiementEnum.MP13:
                    return ModalitaPagamentoType.MP13;
                case ITAModalitePaiementEnum.MP14:
                    return ModalitaPagamentoType.MP14;
                case ITAModalitePaiementEnum.MP15:
                    return ModalitaPagamentoType.MP15;
                case ITAModalitePaiementEnum.MP16:
                    return ModalitaPagamentoType.MP16;
                case ITAModalitePaiementEnum.MP17:
                    return ModalitaPagamentoType.MP17;
                case ITAModalitePaiementEnum.MP18:
                    return ModalitaPagamentoType.MP18;
                case ITAModalitePaiementEnum.MP19:
                    return ModalitaPagamentoType.MP19;
                case ITAModalitePaiementEnum.MP20:
                    return ModalitaPagamentoType.MP20;
                case ITAModalitePaiementEnum.MP21:
                    return ModalitaPagamentoType.MP21;
                case ITAModalitePaiementEnum.MP22:
                    return ModalitaPagamentoType.MP22;
                case ITAModalitePaiementEnum.MP23:
                    return ModalitaPagamentoType.MP23;
                default:
                    throw new ArgumentOutOfRangeException("modalitePaiement");
            }
        }
        #endregion
        #region Balise 2.1

        internal static IdFiscaleType CreerElementIdFiscale(string paysId, string nrTva)
        {
            // Only the length is checked, not the letters. A null country fails on Length with
            // NullReferenceException before reaching this check.
            if (paysId.Length != 2)
            {
                throw new ArgumentException("Le code ISO de pays doit avoir une longueur de 2 caractères");
            }

            return new IdFiscaleType
            {
                IdPaese = paysId,
                IdCodice = nrTva
            };
        }

        internal static IdFiscaleType CreerElementIdFiscale(EntrepriseFacturante societe)
        {
            // The supplier's tax ID always uses the intra-community VAT number. The export party's
            // number is used here only for CodiceFiscale, not for IdCodice.
            return CreerElementIdFiscale(societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, societe.Dossier.Entreprise.NrTvaIntracommunautaire);
        }

        internal static IdFiscaleType CreerElementIdFiscale(ClientListe client)
        {
            return CreerElementIdFiscale(client.Pays, client.NrIdentification);
        }

        internal DatiTrasmissioneType CreerElementDatiTrasmissione(EntrepriseFacturante societe, ParamDocItalieClient param)
        {
            var balise = new DatiTrasmissioneType
            {
                CodiceDestinatario = param.CodeSDI,
                ContattiTrasmittente = null,
                FormatoTrasmissione = ConvertirFormatoTrasmissioneType(param.FormatTransmission.Value),
                PECDestinatario = string.Equals(param.CodeSDI, "0000000", StringComparison.OrdinalIgnoreCase) && !StringHelper.IsNullOrEmpty(param.AdressePEC) ? param.AdressePEC : null, // Si le CodeSDI contient "0000000, on renseigne alors l'adresse mail dans PECDestinatario, sinon on passe l'occurrence à null.
                ProgressivoInvio = this._compteur,
            };

            // 2.1.1.3.1 DatiTrasmissione.IdTrasmittente - Cf. description dans le fichier RITA_V16.xsd à la date de la doc MiP...
            if (societe != null && societe.Dossier != null && societe.Dossier.Entreprise != null)
            {
                var tiersIdFiscalEntPresta = string.Empty;
                // Same precedence as in the file name: the export party's identification number
                // first, then the intra-community VAT number, else an empty string.
                if (societe.Dossier.Entreprise.TiersExport != null && !StringHelper.IsNullOrEmpty(societe.Dossier.Entreprise.TiersExport.NrIdentification))
                {
                    tiersIdFiscalEntPresta = societe.Dossier.Entreprise.TiersExport.NrIdentification;
                }
                else if (!StringHelper.IsNullOrEmpty(societe.Dossier.Entreprise.NrTvaIntracommunautaire))
                {
                    tiersIdFiscalEntPresta = societe.Dossier.Entreprise.NrTvaIntracommunautaire;
                }
                // The country comes from the head-office address and must be exactly 2 characters,
                // or CreerElementIdFiscale throws.
                balise.IdTrasmittente = CreerElementIdFiscale(societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, tiersIdFiscalEntPresta);
            }

            return balise;
        }

        internal DatiTrasmissioneType CreerElementDatiTrasmissione(ClientListe client, ParamDocItalieClient param)
        {
            return new DatiTrasmissioneType
            {
                CodiceDestinatario = param.CodeSDI,
                ContattiTrasmittente = null,
                FormatoTrasmissione = ConvertirFormatoTrasmissioneType(param.FormatTransmission.Value),
                IdTrasmittente = CreerElementIdFiscale(client),
                PECDestinatario = string.Equals(param.CodeSDI, "0000000", StringComparison.OrdinalIgnoreCase) && !StringHelper.IsNullOrEmpty(param.AdressePEC) ? param.AdressePEC : null, // Si le CodeSDI contient "0000000, on renseigne alors l'adresse mail dans PECDestinatario, sinon on passe l'occurrence à null.
                ProgressivoInvio = this._compteur,
            };
        }

        #region SOGGETTO

        internal static AnagraficaType CreerElementAnagrafica(string denomination)
        {
            var anagraficaType = new AnagraficaType { CodEORI = null, Titolo = null };

            // A single Denominazione entry; the same positional pairing with ItemsElementName
            // applies.
            anagraficaType.Items = new[] { denomination };
            anagraficaType.ItemsElementName = new[] { ItemsChoiceType.Denominazione };

            return anagraficaType;
        }

        internal static AnagraficaType CreerElementAnagrafica(string nom, string prenom)
        {
            var anagraficaType = new AnagraficaType { CodEORI = null, Titolo = null };

            // Items and ItemsElementName are matched by position when XmlSerializer writes the
            // choice. The two arrays must stay the same length and in the same order: first name
            // with Nome, last name with Cognome.
            anagraficaType.Items = new[] { prenom, nom };
            anagraficaType.ItemsElementName = new[] { ItemsChoiceType.Nome, ItemsChoiceType.Cognome };

            return anagraficaType;
        }

        internal static DatiAnagraficiCedenteType CreerElementDatiAnagrificiCedente(ClientListe client, ParamDocItalieSociete param)
        {
            return new DatiAnagraficiCedenteType
            {
                IdFiscaleIVA = CreerElementIdFiscale(client),
                Anagrafica = CreerElementAnagrafica(client.Nom, client.Prenom),
                RegimeFiscale = ConvertirRegimeFiscale(param.RegimeFiscal.Value),
            };
        }

        internal static DatiAnagraficiCedenteType CreerElementDatiAnagrificiCedente(EntrepriseFacturante societe, ParamDocItalieSociete param)
        {
            // 2.1.1.1.1 CedentePrestatore.DatiAnagrafici.IdFiscaleIVA - Cf. description dans le fichier RITA_V16.xsd à la date de la doc MiP...
            DatiAnagraficiCedenteType balise = new DatiAnagraficiCedenteType
            {
                IdFiscaleIVA = CreerElementIdFiscale(societe),
                Anagrafica = CreerElementAnagrafica(DonnerAnagraficaType(societe.Dossier.Entreprise.Description)),
                RegimeFiscale = ConvertirRegimeFiscale(param.RegimeFiscal.Value),
            };

            // 2.1.1.1.2 CedentePrestatore.DatiAnagrafici.CodiceFiscale - Cf. description dans le fichier RITA_V16.xsd à la date de la doc MiP...
            if (societe.Dossier != null && societe.Dossier.Entreprise != null && societe.Dossier.Entreprise.TiersExport != null && !societe.Dossier.Entreprise.TiersExport.NrIdentification.IsNullOrEmptyWithTrim())
            {
                // CodiceFiscale is added only when the export party's number is not blank after
                // trimming.
                balise.CodiceFiscale = societe.Dossier.Entreprise.TiersExport.NrIdentification;
            }

            return balise;
        }

        private static string DonnerAnagraficaType(EntrepriseDescription entrepriseDescription)
        {
            // Only companies known by their trade name (Societe) use the denomination; every other
            // type uses the Nom field.
            string Denom;
            switch (entrepriseDescription.TypeEntreprise)
            {
                case TypeDenomination.Societe:
                    Denom = entrepriseDescription.Denomination;
                    break;
                default:
                    Denom = entrepriseDescription.Nom;
                    break;
            }
            return Denom;
        }

        internal static IndirizzoType CreerElementIndirizzoAPartirClient(ClientListe clientListe)
        {
            return new IndirizzoType
            {
                CAP = clientListe.CodePostal,
                Comune = clientListe.Commune,
                Indirizzo = clientListe.Adresse,
                Nazione = clientListe.Pays,
                Provincia = clientListe.Province,
            };
        }

        internal static IndirizzoType CreerElementIndirizzoAPartirSociete(Adresse adresse)
        {
            return new IndirizzoType
            {
                CAP = adresse.CodePostal,
                Comune = adresse.Commune,
                Indirizzo = adresse.LibelleAdresse,
                Nazione = adresse.Pays,
                Provincia = adresse.Departement,
            };
        }

        internal static IscrizioneREAType CreerElementIscrizioneREA(ParamDocItalieSociete paramSociete, decimal? capitalSocial, bool doitRenseignerSocioUnico)
        {
            // XmlSerializer writes an optional value only when its *Specified flag is true.
            // SocioUnico is written only when the member count is set and the caller asks for it;
            // the capital only when a value is given.
            var iscriptionReaType = new IscrizioneREAType { CapitaleSocialeSpecified = capitalSocial != null, Ufficio = paramSociete.ProvinceOfficeRegistre, SocioUnicoSpecified = paramSociete.NombreMembreDirecteur != null && doitRenseignerSocioUnico, NumeroREA = paramSociete.NrEnregistrementRegistre };

            if (iscriptionReaType.SocioUnicoSpecified)
            {
                iscriptionReaType.SocioUnico = ConvertirSocioUnico(paramSociete.NombreMembreDirecteur.Value);
            }

            if (iscriptionReaType.CapitaleSocialeSpecified)
            {
                // The share capital is written as a positive amount with 2 decimals, even if it is
                // stored as negative.
                iscriptionReaType.CapitaleSociale = SetDecimal(capitalSocial.Value, nombreDecimalesParDefaut, false);
            }

            if (paramSociete.TypeLiquidation != null)
            {
                iscriptionReaType.StatoLiquidazione = ConvertirStatoLiquidazione(paramSociete.TypeLiquidation.Value);
            }

            return iscriptionReaType;
        }

        internal static CedentePrestatoreType CreerElementCedentePrestatore(EntrepriseFacturante societe, ParamDocItalieSociete paramSociete)
        {
            var cedentePrestatore = new CedentePrestatoreType
            {
                Sede = CreerElementIndirizzoAPartirSociete(societe.Dossier.Entreprise.Description.AdresseSiegeSocial),
                DatiAnagrafici = CreerElementDatiAnagrificiCedente(societe, paramSociete)
            };

            // 2.1.1.1.1 CedentePrestatore.DatiAnagrafici.IscrizioneREA - Cf. description dans le fichier RITA_V16.xsd à la date de la doc MiP...
            if (paramSociete.EstInscritRegistreSociete)
            {
                // Share capital and SocioUnico are given only for the SA, SCAAC and SARL legal
                // forms, compared without regard to case. For any other form both are left out.
                cedentePrestatore.IscrizioneREA = CreerElementIscrizioneREA(
                    paramSociete,
                    string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SA, StringComparison.OrdinalIgnoreCase) || string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SCAAC, StringComparison.OrdinalIgnoreCase) || string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SARL, StringComparison.OrdinalIgnoreCase) ? societe.Dossier.Entreprise.Description.MontantCapital : default(decimal?),
                    string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SA, StringComparison.OrdinalIgnoreCase) || string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SCAAC, StringComparison.OrdinalIgnoreCase) || string.Equals(societe.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SARL, StringComparison.OrdinalIgnoreCase));
            }

            return cedentePrestatore;
        }

        /// <summary>
        /// Créé une balise <see cref="CedentePrestatoreType"/>, à utiliser lorsque Mandataire renseigné.
        /// </summary>
        /// <param name="client">Client te type <see cref="ClientListe"/>, généralement le mandataire.</param>
        /// <param name="paramSociete">Paramétrage du client, généralement le paramétrage du mandataire.</param>
        /// <returns>Retourne une balise <see cref="CedentePrestatoreType"/>.</returns>
        internal static CedentePrestatoreType CreerElementCedentePrestatore(ClientListe client, ParamDocItalieSociete paramSociete)
        {
            var cedentePrestatore = new CedentePrestatoreType
            {
                Sede = CreerElementIndirizzoAPartirClient(client),
                DatiAnagrafici = CreerElementDatiAnagrificiCedente(client, paramSociete)
            };

            // 2.1.1.1.1 CedentePrestatore.DatiAnagrafici.IscrizioneREA - Cf. description dans le fichier RITA_V16.xsd à la date de la doc MiP...
            if (paramSociete.EstInscritRegistreSociete)
            {
                // For a mandataire there is no legal form to test, so the capital and SocioUnico
                // are always left out.
                cedentePrestatore.IscrizioneREA = CreerElementIscrizioneREA(paramSociete, null, false);
            }

            return cedentePrestatore;
        }

        internal static DatiAnagraficiCessionarioType CreerElementDatiAnagraficiCessionario(ClientListe client)
        {
            var datiCessionarioType = new DatiAnagraficiCessionarioType();

            // Both the tax code and the VAT ID are optional; each is written only when it is not
            // blank.
            var identifiantFiscalEtranger = ParamsDocItalieRules.DonnerNrCodeFiscal(client);
            if (!identifiantFiscalEtranger.IsNullOrEmptyWithTrim())
            {
                datiCessionarioType.CodiceFiscale = identifiantFiscalEtranger;
            }

            var nrIdentificationFiscal = ParamsDocItalieRules.DonnerCodeIdentificationFiscal(client);
            if (!nrIdentificationFiscal.IsNullOrEmptyWithTrim())
            {
                datiCessionarioType.IdFiscaleIVA = CreerElementIdFiscale(client.Pays, nrIdentificationFiscal);
            }

            // A client typed as first and last name is written as Nome and Cognome. Any other type
            // writes the Nom field as Denominazione.
            if (client.TypeTiers == TypeDenomination.PersonnePhysique)
            {
                datiCessionarioType.Anagrafica = CreerElementAnagrafica(client.Nom, client.Prenom);
            }
            else
            {
                datiCessionarioType.Anagrafica = CreerElementAnagrafica(client.Nom);
            }

            return datiCessionarioType;
        }

        internal static CessionarioCommittenteType CreerElementCessionarioCommitente(ClientListe client)
        {
            return new CessionarioCommittenteType
            {
                DatiAnagrafici = CreerElementDatiAnagraficiCessionario(client),
                Sede = CreerElementIndirizzoAPartirClient(client),
            };
        }

        internal static DatiAnagraficiTerzoIntermediarioType CreerElementDatiAnagraficiTerzoIntermediario(EntrepriseFacturante societe)
        {
            return new DatiAnagraficiTerzoIntermediarioType
            {
                Anagrafica = CreerElementAnagrafica(DonnerAnagraficaType(societe.Dossier.Entreprise.Description)),
                IdFiscaleIVA = CreerElementIdFiscale(societe),
            };
        }

        internal static TerzoIntermediarioSoggettoEmittenteType CreerElementTerzoIntermediarioSogettoEmittente(EntrepriseFacturante societe)
        {
            return new TerzoIntermediarioSoggettoEmittenteType
            {
                DatiAnagrafici = CreerElementDatiAnagraficiTerzoIntermediario(societe),
            };
        }

        #endregion
        internal FatturaElettronicaHeaderType CreerElementFatturaElettronicaHeader()
        {
            var header = new FatturaElettronicaHeaderType();

            if (ClientMandataire != null && ParamSocieteMandataire != null) // Dans le cas où le mandataire est renseigné :
            {
                // In mandataire mode the company appears only as the third-party intermediary. The
                // mandataire supplies the transmitter ID and the supplier block, while the client
                // settings still give the SDI code and the format.
                header.TerzoIntermediarioOSoggettoEmittente = CreerElementTerzoIntermediarioSogettoEmittente(this.SocieteDocument);
                header.DatiTrasmissione = CreerElementDatiTrasmissione(ClientMandataire, ParamClient);
                header.CedentePrestatore = CreerElementCedentePrestatore(ClientMandataire, ParamSocieteMandataire);
                header.SoggettoEmittenteSpecified = true; // Le champs SoggettoEmittente est à TZ afin d'indiquer que le mandataire (un tiers) est le createur du document (checker Italien)
                header.SoggettoEmittente = SoggettoEmittenteType.TZ;
            }
            else // Dans le cas où le mandataire n'est pas renseigné :
            {
                header.DatiTrasmissione = CreerElementDatiTrasmissione(SocieteDocument, ParamClient);
                header.CedentePrestatore = CreerElementCedentePrestatore(SocieteDocument, ParamSociete);
            }

            // CessionarioCommittente correspond au porteFeuille dans ce cas car ce dernier n'est pas toujours le vrai destinataire
            /* D'après les spécifications US : Il semblerait que le SDI n'effectue pas de contrôle sur l'intermédiaire au sens de l’article 21, comma 2, lett. b, D.P.R. 633/72.
             * Néanmoins, dans tous les cas où vous êtes amenés à indiquer un intermédiaire externe (commissionnaire ou mandataire) dans le DatiA-nagraficiCessionario et les indications du commettant dans les DatiFatturaBodyDTR, le document, aux yeux de l’administration fiscale, devra être envoyé et reçu à/par le commettant (et non au/par le commissionnaire ou mandataire)
             */
            header.CessionarioCommittente = CreerElementCessionarioCommitente(ClientDocument);

            return header;
        }
        #endregion

        internal FatturaElettronicaType CreerElementFatturaElettronica()
        {
            // These four objects are needed by the header and the file naming. Checking them here
            // makes Complete fail before any folder or file is created.
            if (SocieteDocument == null || ParamSociete == null || ClientDocument == null || ParamClient == null)
            {
                throw new ArgumentException("la société, le paramétrage de société, le client ou le paramétrage de client vaut null. Il est impossible de générer un FatturaElettronicaType sans ces propriétés.");
            }

            // A mandataire client and its settings must come together. The header picks the
            // mandataire path only when both are set, so with only one of them the mandataire
            // would be silently ignored.
            if (ClientMandataire != null && ParamSocieteMandataire == null || ClientMandataire == null && ParamSocieteMandataire != null)
            {
                throw new ArgumentException("Le client mandataire et le paramétrage du client mandataire doivent soit être tous les deux renseignés, soit tous les deux null.");
            }

            // The version attribute uses the same transmission format as DatiTrasmissione.
            // FormatTransmission must have a value, or .Value throws InvalidOperationException.
            return new FatturaElettronicaType
            {
                versione = ConvertirFormatoTrasmissioneType(ParamClient.FormatTransmission.Value),
                FatturaElettronicaHeader = CreerElementFatturaElettronicaHeader(),
                FatturaElettronicaBody = _listeBody.ToArray()
            };
        }
        #endregion

        #region Membres de IDisposable

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only the format provider is released; the class holds no unmanaged resource.
                    // disposedValue turns a second call into a no-op.
                    this.DocumentFormatProvider = null;
                }

                disposedValue = true;
            }
        }
        #endregion

        #region Membres de IDisposable

        /// <summary>
        /// Le code suivant est ajouté pour implémenter le modèle IDisposable correctement.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Classes privées

        /// <summary>
        /// Classe intermédiare DocumentLivraisonOrigine des paramètres utiles pour la génération du format italien.
        /// </summary>
        internal class DocumentLivraisonOrigine
        {
            /// <summary>
            /// Nr
            /// </summary>
            internal string Nr { get; set; }

            /// <summary>
            /// Dt
            /// </summary>
            internal DateTime Dt { get; set; }

            /// <summary>
            /// NumerosLignesConcernees
            /// </summary>
            internal string[] NumerosLignesConcernees { get; set; }
        }

        internal class TaxeCassaProfessionnale
        {
            /// <summary>
            /// Document taxe utile pour la génération du format italien.
            /// </summary>
            internal DocumentTaxe TaxeCassaProfessionale { get; set; }

            /// <summary>
            /// Paramétrage de la taxe utile pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieTaxe ParamTaxeCassaProfessionale { get; set; }

            /// <summary>
            /// Paramétrage de la Tva utile pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieTVA ParamTvaCassaProfessionale { get; set; }
        }

        internal class TaxeRitenuta
        {
            /// <summary>
            /// Document taxe utile pour la génération du format italien.
            /// </summary>
            internal DocumentTaxe DocumentTaxeRitenuta { get; set; }

            /// <summary>
            /// Paramétrage de la taxe utile pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieTaxe ParamTaxeRitenuta { get; set; }
        }

        internal class DocumentCommentaire
        {
            /// <summary>
            /// Code du commentaire utile pour la génération du format italien.
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Montant du commentaire utile pour la génération du format italien.
            /// </summary>
            public decimal Montant { get; set; }

            /// <summary>
            /// Désignation du commentaire utile pour la génération du format italien.
            /// </summary>
            public string Designation { get; set; }
        }

        /// <summary>
        /// Classe intermédiare DocumentGln des paramètres utiles pour la génération du format italien.
        /// </summary>
        internal class DocumentGln
        {
            /// <summary>
            /// GlnLivraisonClient
            /// </summary>
            public string GlnLivraisonClient { get; set; }

            /// <summary>
            /// GlnSociete
            /// </summary>
            public string GlnSociete { get; set; } 
        }

        /// <summary>
        /// Copie de AltriDatiGestionaliEnum en dehors du fichier généré pour éviter les conflits de nommage.
        /// </summary>
        [EnumDescription("GestionCom.Documents.ExportItalie.Meta")]
        internal enum AltriDatiGestionaliEnum
        {
            /// <summary>
            /// AltriDatiGestionali : Nombre de colis
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "NbColis")]
            NbColis,

            /// <summary>
            /// AltriDatiGestionaliEmballageType : Désignation de l'emballage
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "Emballage")]
            Emballage,

            /// <summary>
            /// AltriDatiGestionali : Désignation du conditionnement
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "Conditionnement")]
            Conditionnement,

            /// <summary>
            /// AltriDatiGestionali : Code du lot
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "Lot")]
            Lot,

            /// <summary>
            /// AltriDatiGestionali : Poids brut
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "PoidsBrut")]
            PoidsBrut,

            /// <summary>
            /// AltriDatiGestionali : Poids net
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "PoidsNet")]
            PoidsNet,

            /// <summary>
            /// AltriDatiGestionali : Tare
            /// </summary>
            [EnumValueDescription(_prefixResourceAltriDatiGestionali + "Tare")]
            Tare
        }
        #endregion

        internal class DocItalieBodyWriter
        {
            #region Variables privées

            /// <summary>
            /// Document principal du writer italien
            /// </summary>
            private readonly DocItalieWriter _parent;

            /// <summary>
            /// Dernier numéro de ligne utilisé dans le cas d'un frais de transport. 
            /// On utilise alors ce numéro de ligne + 1 pour la ligne du frais de transport.
            /// </summary>
            private int dernierNumeroLigne;
            #endregion

            #region Variables privées   

            /// <summary>
            /// Liste de DocItalieWriter.TaxeCassaProfessionnale
            /// </summary>
            internal readonly Queue<DocItalieWriter.TaxeCassaProfessionnale> ListeTaxeCassaProfessionale = new Queue<DocItalieWriter.TaxeCassaProfessionnale>();

            /// <summary>
            /// Liste de DocItalieWriter.TaxeRitenuta
            /// </summary>
            internal readonly Queue<DocItalieWriter.TaxeRitenuta> ListeTaxeRitenuta = new Queue<DocItalieWriter.TaxeRitenuta>();

            /// <summary>
            /// Liste de DocItalieWriter.DocumentGln
            /// </summary>
            internal readonly Queue<DocItalieWriter.DocumentGln> ListeGlnDatiRicezione = new Queue<DocItalieWriter.DocumentGln>();

            /// <summary>
            /// Liste de DocItalieWriter.DocumentCommentaire pour les "fatture collegate".
            /// </summary>
            internal readonly Queue<DocItalieWriter.DocumentCommentaire> ListeCommentaireFattureCollegate = new Queue<DocItalieWriter.DocumentCommentaire>();

            /// <summary>
            /// Liste de DocItalieWriter.DocumentCommentaire pour les "CIG".
            /// </summary>
            internal readonly Queue<DocItalieWriter.DocumentCommentaire> ListeCommentaireCIG = new Queue<DocItalieWriter.DocumentCommentaire>();

            /// <summary>
            /// Liste des Livraisons d'Origine
            /// </summary>
            internal readonly Queue<DocItalieWriter.DocumentLivraisonOrigine> ListeLivraisonOrigine = new Queue<DocumentLivraisonOrigine>();

            /// <summary>
            /// Liste de DettaglioLineeType
            /// </summary>
            internal readonly Queue<DettaglioLineeType> ListeDettaglioLinee = new Queue<DettaglioLineeType>();

            /// <summary>
            /// Liste des commentaires libres
            /// </summary>
            internal readonly Queue<string> ListeCommentaireAutre = new Queue<string>();

            /// <summary>
            /// Liste de DatiRiepilogoType
            /// </summary>
            internal readonly Queue<DatiRiepilogoType> ListeDatiRiepilogo = new Queue<DatiRiepilogoType>();
            #endregion

            #region Constructeurs

            internal DocItalieBodyWriter(DocItalieWriter parent)
            {
                this._parent = parent;
            }
            #endregion

            #region Propriétés

            #region Taxe de type ritenuta
            /// <summary>
            /// This looks only at the single tax given to SetTaxeRitenuta, not at the queue filled
            /// by AjouterTaxeRitenuta. Lines are marked Ritenuta = SI only when SetTaxeRitenuta was
            /// called before they were added.
            /// </summary>
            internal bool EstRitenuta { get { return TaxeRitenuta != null; } }

            /// <summary>
            /// Taxe de type Ritenuta utile pour la génération du format italien.
            /// </summary>
            internal DocumentTaxe TaxeRitenuta { get; set; }

            /// <summary>
            /// Paramètre de la taxe de type Ritenuta utile pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieTaxe ParamTaxeRitenuta { get; set; }
            #endregion

            #region Bollo
            /// <summary>
            /// Montant du bollo utile pour la génération du format italien.
            /// </summary>
            internal decimal? MontantBollo { get; set; }
            #endregion

            #region Ordre d'achat

            internal DocumentBase Document { get; set; }

            internal ParamDocItalieDocument ParamDocument { get; set; }
            #endregion

            #region Transporteur

            /// <summary>
            /// Transporteur utilisé pour la génération du format italien.
            /// </summary>
            internal Transporteur Transporteur { get; set; }
            #endregion

            #region IBAN

            /// <summary>
            /// IBAN utilisé pour la génération du format italien.
            /// </summary>
            internal string IBAN { get; set; }

            /// <summary>
            /// BIC utilisé pour la génération du format italien.
            /// </summary>
            internal string BIC { get; set; }
            #endregion

            #region Modalité de règlement

            /// <summary>
            /// Règlement utilisé pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieReglement ParamReglement { get; set; }

            /// <summary>
            /// Client utilisé pour la génération du format italien.
            /// </summary>
            internal ParamDocItalieClient ParamClient { get; set; }
            #endregion

            #region Montant règlements

            /// <summary>
            /// Liste des montants des échéances de règlement utilisée pour la génération du format italien.
            /// </summary>
            internal IList<ReglementEcheance> ListeMontantReglement { get; set; }
            #endregion

            #region Indicateurs diverses propriétés

            /// <summary>
            /// Dit s'il d'agit d'un document d'avoir ou pas
            /// </summary>
            private bool EstDocumentAvoir
            {
                // This reads Document, so SetDocument must be called before any line is added or
                // the body is built.
                get { return Document.TypeDocument == DocumentCst.TypeDocumentEnum.Avoir; }
            }
            #endregion

            #endregion

            #region Méthodes traduisant un DocumentBase en un FatturaElettronicaBodyType

            #region Balise 2.1.1.4.2.3 DatiRitenuta

            internal static DatiRitenutaType CreerElementDatiRitenuta(DocItalieWriter.TaxeRitenuta taxe)
            {
                return new DatiRitenutaType
                {
                    AliquotaRitenuta = SetDecimal(taxe.DocumentTaxeRitenuta.Taux, nombreDecimalesParDefaut, false),
                    CausalePagamento = DocItalieWriter.ConvertirCausalePagamento(taxe.ParamTaxeRitenuta.TypeCodeRIT.Value),
                    ImportoRitenuta = SetDecimal(taxe.DocumentTaxeRitenuta.Montant, nombreDecimalesParDefaut, false),
                    TipoRitenuta = DocItalieWriter.ConvertirTipoRitenuta(taxe.ParamTaxeRitenuta.TypeTaxe.Value)
                };
            }
            #endregion

            #region Balise 2.1.1.4.2.6 DatiBollo

            internal DatiBolloType CreerElementDatiBollo()
            {
                var datiBollo = new DatiBolloType
                {
                    BolloVirtuale = BolloVirtualeType.SI,
                };

                // On renseigne la balise 2.1.1.4.2.6.3 ImportoBollo seulement si le montant du bollo est renseigné à un montant différent de zéro.
                if (this.MontantBollo.Value > decimal.Zero)
                {
                    datiBollo.ImportoBolloSpecified = true;
                    datiBollo.ImportoBollo = SetDecimal(this.MontantBollo.Value, nombreDecimalesParDefaut, false);
                }

                return datiBollo;
            }

            #endregion

            #region Balise 2.1.1.4.2.1 DatiCassaPrevidenziale

            /// <summary>
            /// Créé l'élément <see cref="DatiCassaPrevidenzialeType"/>.
            /// </summary>
            /// <param name="taxe">Taxe de type 'cassa professionale' utilisée pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="DatiCassaPrevidenzialeType"/>, ou null si le paramétrage de TVA obligatoire est absent.</returns>
            internal DatiCassaPrevidenzialeType CreerElementDatiCassaPrevidenziale(DocItalieWriter.TaxeCassaProfessionnale taxe)
            {
                // Natura is required exactly when the VAT rate on the contribution is zero. Rates
                // and amounts are written as positive values with 2 decimals.
                var datiCassa = new DatiCassaPrevidenzialeType
                {
                    AlCassa = SetDecimal(taxe.TaxeCassaProfessionale.Taux, nombreDecimalesParDefaut, false),
                    AliquotaIVA = SetDecimal(taxe.TaxeCassaProfessionale.TauxTVA, nombreDecimalesParDefaut, false),
                    ImportoContributoCassa = SetDecimal(taxe.TaxeCassaProfessionale.Montant, nombreDecimalesParDefaut, false),
                    TipoCassa = DocItalieWriter.ConvertirTipoCassa(taxe.ParamTaxeCassaProfessionale.TypeCodeCPR.Value),
                    NaturaSpecified = taxe.TaxeCassaProfessionale.TauxTVA == decimal.Zero
                };

                // La nature de TVA est obligatoire lorsque le taux de TVA est nul.
                if (datiCassa.NaturaSpecified)
                {
                    // When the rate is zero and no VAT settings were given, an error is recorded
                    // if a result object exists and null is returned instead of an element.
                    if (taxe.ParamTvaCassaProfessionale == null)
                    {
                        if (this._parent._businessResult != null)
                        {
                            this._parent._businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.CassaPrevidenzialeTvaObligatoire);
                        }

                        return null;
                    }

                    datiCassa.Natura = DocItalieWriter.ConvertirNatura(taxe.ParamTvaCassaProfessionale.TypeNatureTVA.Value);
                }

                return datiCassa;
            }
            #endregion

            #region Balise ScontoMaggiorazione

            /// <summary>
            /// Créé l'élément <see cref="ScontoMaggiorazioneType"/> de type remise.
            /// </summary>
            /// <param name="montant">Montant de la remise, non renseigné si null.</param>
            /// <param name="taux">Taux de la remise, non renseigné si null.</param>
            /// <returns>Retourne un <see cref="ScontoMaggiorazioneType"/>.</returns>
            internal static ScontoMaggiorazioneType CreerElementScontoMaggiorazione(decimal? montant, decimal? taux)
            {
                var scontoMaggiorazione = new ScontoMaggiorazioneType
                {
                    Tipo = TipoScontoMaggiorazioneType.SC,
                };

                if (montant != null)
                {
                    scontoMaggiorazione.ImportoSpecified = true;
                    scontoMaggiorazione.Importo = SetDecimal(montant.Value, nombreDecimalesParDefaut, false);
                }

                if (taux != null)
                {
                    scontoMaggiorazione.PercentualeSpecified = true;
                    scontoMaggiorazione.Percentuale = SetDecimal(taux.Value, nombreDecimalesParDefaut, false);
                }

                return scontoMaggiorazione;
            }
            #endregion

            #region Balise CodiceArticolo

            /// <summary>
            /// Créé l'élément <see cref="CodiceArticoloType"/>.
            /// </summary>
            /// <param name="article">Article dont le code est utilisé pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="CodiceArticoloType"/>.</returns>
            internal CodiceArticoloType CreerElementCodiceArticolo(Produit article)
            {
                return new CodiceArticoloType
                {
                    CodiceTipo = this.ParamClient.BaliseArticles,
                    CodiceValore = article.Code,
                };
            }
            #endregion

            #region Balise  2.1.1.6.6 DatiOrdineAcquisto

            /// <summary>
            /// Créé l'élément <see cref="DatiDocumentiCorrelatiType"/>.
            /// </summary>
            /// <param name="commentaireCIG">Document commentaire utile pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="DatiDocumentiCorrelatiType"/> pour la balise <see cref="DatiGeneraliType"/>.</returns>
            internal DatiDocumentiCorrelatiType CreerElementDatiOrdineAcquisto(DocItalieWriter.DocumentCommentaire commentaireCIG)
            {
                // Exemple d'utilisation : Lorsque l'expéditeur le souhaite, on référence le "Bon de commande" associé à la facture avec l'utilisation du code CIG.
                // 2.1.1.6.6 DatiOrdineAcquisto
                // - 2.1.1.6.6.1 IdDocumento
                // - 2.1.1.6.6.3 CodiceCIG
                return new DatiDocumentiCorrelatiType
                {
                    IdDocumento = this.Document.NrDocument,
                    CodiceCIG = commentaireCIG.Designation,
                };
            }

            #region Balise EDI

            /// <summary>
            /// Créé l'élément <see cref="DatiDocumentiCorrelatiType"/> pour le "EDI".
            /// </summary>
            /// <returns>Retourne un <see cref="DatiDocumentiCorrelatiType"/> pour la balise <see cref="DatiGeneraliType"/>.</returns>
            internal DatiDocumentiCorrelatiType CreerElementDatiOrdineAcquistoEDI()
            {
                return new DatiDocumentiCorrelatiType
                {
                    // Exemple d'utilisation : Lorsque l'expéditeur le souhaite, on référence le "Bon de commande" associé à la facture avec la PO du Client = transaction EDI (en tant qu’EDI fournisseur)
                    // 2.1.1.6.6.1 IdDocumento
                    // - 2.1.1.6.6.2 Data
                    IdDocumento = this.Document.DocumentInformationEDI.RefClient,
                    Data = this.Document.DocumentInformationEDI.DtCmdClient.Value,
                    DataSpecified = true
                };
            }
            #endregion

            #endregion

            #region Balise DatiFattureCollegate

            /// <summary>
            /// Créé l'élément <see cref="DatiDocumentiCorrelatiType"/> pour les "fatture collegate".
            /// </summary>
            /// <param name="commentaireFattureCollegate">Commentaire dont la désignation est au format IdDocumento-dd/MM/yyyy.</param>
            /// <returns>Retourne un <see cref="DatiDocumentiCorrelatiType"/>, ou null si la désignation est invalide.</returns>
            internal DatiDocumentiCorrelatiType CreerElementDatiFattureCollegate(DocItalieWriter.DocumentCommentaire commentaireFattureCollegate)
            {
                // The designation must be an identifier made of word characters only, a hyphen,
                // then a date written as dd/MM/yyyy. An identifier containing a hyphen or a slash
                // does not match.
                var regex = new Regex("^(?<IdDocumento>\\w+)-(?<Data>\\d{2}/\\d{2}/\\d{4})$");
                Match correspondance = regex.Match(commentaireFattureCollegate.Designation);

                DateTime data;
                // The date must also be a real calendar date. A day such as 31/02 matches the
                // pattern but fails here and leads to the error below.
                if (correspondance.Success && DateTime.TryParseExact(correspondance.Groups["Data"].Value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                {
                    string idDocumento = correspondance.Groups["IdDocumento"].Value;
                    return new DatiDocumentiCorrelatiType
                    {
                        IdDocumento = idDocumento,
                        Data = data,
                        DataSpecified = true
                    };
                }

                // On an invalid designation, the comment code and designation are put in the error
                // message and null is returned.
                if (this._parent._businessResult != null)
                {
                    this._parent._businessResult.AddError(BusinessErrorKindsCommon.ErreurGenerique, BusinessErrorResGestionCom.ParamDocItalie.FormatCommentaireInvalide, commentaireFattureCollegate.Code, commentaireFattureCollegate.Designation);
                }

                return null;
            }
            #endregion

            #region Balise  2.1.1.6.7 DatiDDT

            /// <summary>
            /// Créé l'élément <see cref="DatiDocumentiCorrelatiType"/> pour le "DDT".
            /// </summary>
            /// <remarks>Concernant Numero DDT et RiferimentoNumeroLinea, le format est obligatoire, mais la valeur ne sera jamais vérifiée.</remarks>
            /// <param name="documentLivraison">Livraison d'origine utilisée pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="DatiDDTType"/> pour la balise <see cref="DatiGeneraliType"/>.</returns>
            internal static DatiDDTType CreerElementDatiDDT(DocItalieWriter.DocumentLivraisonOrigine documentLivraison)
            {
                // The line numbers are passed as given, without checking them against the lines
                // sent.
                return new DatiDDTType
                {
                    // Exemple d'utilisation : Lorsque l'expéditeur le souhaite, on référence le "Document de transport" avec l'utilisation de DDT (numéro de la livraison d'origine et sa date)
                    // 2.1.1.6.7 DatiDDT
                    // - 2.1.1.6.7.1 DataDDT
                    // - 2.1.1.6.7.2 NumeroDDT
                    // - 2.1.1.6.7.3 RiferimentoNumeroLinea
                    DataDDT = documentLivraison.Dt,
                    NumeroDDT = documentLivraison.Nr,
                    RiferimentoNumeroLinea = documentLivraison.NumerosLignesConcernees,
                };
            }

            #endregion

            #region Balise  2.1.1.6.8 DatiRicezione

            /// <summary>
            /// Créé l'élément <see cref="DatiDocumentiCorrelatiType"/> pour le "DatiRicezione".
            /// </summary>
            /// <param name="documentGln">Document GLN utilisé pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="DatiDocumentiCorrelatiType"/> pour la balise <see cref="DatiGeneraliType"/>.</returns>
            internal DatiDocumentiCorrelatiType CreerElementDatiRicezione(DocItalieWriter.DocumentGln documentGln)
            {
                // Exemple d'utilisation : Lorsque l'expéditeur le souhaite, on référence le GLN de la société ou du lieu de livraison du client.
                // 2.1.1.6.8 DatiRicezione
                // - 2.1.1.6.8.1 IdDocumento
                // - 2.1.1.6.8.2 NumItem 
                var datiRicezione = new DatiDocumentiCorrelatiType();
                // A company GLN takes precedence over a delivery GLN in the same entry. An entry
                // with neither leaves IdDocumento and NumItem unset, but it is still added to the
                // array.
                if (!documentGln.GlnSociete.IsNullOrEmptyWithTrim())
                {
                    // The company GLN is labelled with the client's supplier tag; the delivery GLN
                    // below is labelled with the delivery-place tag.
                    datiRicezione.IdDocumento = this.ParamClient.BaliseFournisseur; // Coordinates
                    datiRicezione.NumItem = documentGln.GlnSociete; // GLN société
                }
                else if (!documentGln.GlnLivraisonClient.IsNullOrEmptyWithTrim())
                {
                    datiRicezione.IdDocumento = this.ParamClient.BaliseLieuLivraison; // Destination
                    datiRicezione.NumItem = documentGln.GlnLivraisonClient; // GLN client
                }

                return datiRicezione;
            }
            #endregion

            #region Balise  2.1.1.6.12 DatiTrasporto

            internal DatiAnagraficiVettoreType CreerElementDatiAnagraficiVettore()
            {
                // The carrier must have an export party. Its identification number goes into
                // CodiceFiscale, while the tax ID uses the intra-community VAT number and the
                // head-office country.
                return new DatiAnagraficiVettoreType
                {
                    IdFiscaleIVA = DocItalieWriter.CreerElementIdFiscale(this.Transporteur.Entreprise.Description.AdresseSiegeSocial.Pays, this.Transporteur.Entreprise.NrTvaIntracommunautaire),
                    CodiceFiscale = this.Transporteur.Entreprise.TiersExport.NrIdentification,
                    Anagrafica = DocItalieWriter.CreerElementAnagrafica(DonnerAnagraficaType(Transporteur.Entreprise.Description)),
                };
            }

            internal DatiTrasportoType CreerElementDatiTrasporto()
            {
                // Gross and net weights are always written, even when zero, as positive values
                // with 2 decimals.
                var datiTrasport = new DatiTrasportoType
                {
                    DatiAnagraficiVettore = CreerElementDatiAnagraficiVettore(),
                    PesoLordoSpecified = true,
                    PesoLordo = SetDecimal(this.Document.DocumentSynthese.PoidsBrut, nombreDecimalesParDefaut, false),
                    PesoNettoSpecified = true,
                    PesoNetto = SetDecimal(this.Document.DocumentSynthese.PoidsNet, nombreDecimalesParDefaut, false)
                };

                // A parcel count of zero leaves NumeroColli out. A negative count is written as
                // positive.
                if (this.Document.DocumentSynthese.NbColis != 0)
                {
                    datiTrasport.NumeroColli = Math.Abs(this.Document.DocumentSynthese.NbColis).ToString(CultureInfo.CurrentCulture);
                }

                return datiTrasport;
            }
            #endregion

            #region Balise 2.1.1.4 DatiGenerali

            internal DatiGeneraliDocumentoType CreerElementDatiGeneraliDocumento()
            {
                // Concernant le mandataire, le numéro de document est suffixé par le numéro de section.
                string nrDocument;
                if (this._parent.ParamMandataire != null)
                {
                    // With a mandataire, the section number is appended to the document number
                    // after a slash. Example: document "F0042" and section 3 give "F0042/3".
                    nrDocument = string.Format(this._parent.DocumentFormatProvider, "{0}/{1}", Document.NrDocument, this._parent.ParamMandataire.NrSection);
                }
                else
                {
                    nrDocument = Document.NrDocument;
                }

                var datiGenDoc = new DatiGeneraliDocumentoType
                {
                    Data = Document.Dt,
                    Divisa = "EUR",
                    Numero = nrDocument,
                    TipoDocumento = DocItalieWriter.ConvertirTipoDocumento(ParamDocument.TypeDocAGenerer.Value),
                };

                // Every queue in this body writer is emptied with Dequeue while the body is built.
                // Building a body twice from the same writer would give empty sections the second
                // time, which is why EnregistrerDocument switches to a fresh body writer after
                // each call.
                if (!ListeTaxeRitenuta.IsEmpty())
                {
                    var listeDatiRitenutaType = new List<DatiRitenutaType>();

                    while (!ListeTaxeRitenuta.IsEmpty())
                    {
                        // Withholding taxes are written in the order they were added.
                        listeDatiRitenutaType.Add(CreerElementDatiRitenuta(ListeTaxeRitenuta.Dequeue()));
                    }

                    datiGenDoc.DatiRitenuta = listeDatiRitenutaType.ToArray();
                }

                if (!ListeTaxeCassaProfessionale.IsEmpty())
                {
                    var listeDatiCassaPrevidenzialeType = new List<DatiCassaPrevidenzialeType>();

                    while (!ListeTaxeCassaProfessionale.IsEmpty())
                    {
                        // Contributions are written in the order they were added.
                        listeDatiCassaPrevidenzialeType.Add(CreerElementDatiCassaPrevidenziale(ListeTaxeCassaProfessionale.Dequeue()));
                    }

                    datiGenDoc.DatiCassaPrevidenziale = listeDatiCassaPrevidenzialeType.ToArray();
                }

                // A header-level discount is sent only when it is not zero. It is sent as an
                // amount with no percentage and always as positive.
                if (Document.DocumentSynthese.MontantRemiseHT != decimal.Zero)
                {
                    datiGenDoc.ScontoMaggiorazione = new[]
                    {
                        CreerElementScontoMaggiorazione(Document.DocumentSynthese.MontantRemiseHT, default(decimal?))
                    };
                }

                if (!ListeCommentaireAutre.IsNullOrEmpty())
                {
                    int index = 0;
                    // The array is sized from the queue count before the queue is emptied, so
                    // every slot is filled exactly once.
                    datiGenDoc.Causale = new string[ListeCommentaireAutre.Count];

                    while (!ListeCommentaireAutre.IsNullOrEmpty())
                    {
                        datiGenDoc.Causale[index] = ListeCommentaireAutre.Dequeue();
                        ++index;
                    }
                }

                // DatiBollo is created for any non-null amount, including zero. ImportoBollo is
                // added only for a positive amount.
                if (MontantBollo != null)
                {
                    datiGenDoc.DatiBollo =
                        CreerElementDatiBollo();
                }


                // The sign of the total is kept, except on a credit note (Avoir), where the
                // absolute value is written. Article line prices follow the same rule.
                datiGenDoc.ImportoTotaleDocumento = SetDecimal(Document.DocumentSynthese.MontantTTC, nombreDecimalesParDefaut, !EstDocumentAvoir);
                datiGenDoc.ImportoTotaleDocumentoSpecified = true;

                return datiGenDoc;
            }

            internal DatiGeneraliType CreerElementDatiGenerali()
            {
                var datiGenerali = new DatiGeneraliType
                {
                    DatiGeneraliDocumento = CreerElementDatiGeneraliDocumento(),
                };

                List<DatiDocumentiCorrelatiType> datiDocumentiCorrelatiType = new List<DatiDocumentiCorrelatiType>();

                #region 2.1.1.6.6 DatiOrdineAcquisto

                // 2.1.1.6.6.1 - "Commentaire type CIG"
                if (!ListeCommentaireCIG.IsEmpty())
                {
                
                    List<DatiDocumentiCorrelatiType> listeDatiCorrelatis = new List<DatiDocumentiCorrelatiType>();

                    while (!ListeCommentaireCIG.IsEmpty())
                    {
                        // Each CIG entry repeats this document's own number as IdDocumento, and
                        // its designation goes into CodiceCIG.
                        listeDatiCorrelatis.Add(CreerElementDatiOrdineAcquisto(ListeCommentaireCIG.Dequeue()));
                    }
                    datiDocumentiCorrelatiType.AddRange(listeDatiCorrelatis);
                }

                #region Balise EDI

                // 2.1.1.6.6.1 - "référence PO du client"
                if (this.Document.DocumentInformationEDI != null)
                {
                    // The EDI order reference is added only when both the order date and the
                    // client reference are present. CreerElementDatiOrdineAcquistoEDI reads
                    // DtCmdClient.Value without checking it.
                    if (this.Document.DocumentInformationEDI.DtCmdClient.HasValue && this.Document.DocumentInformationEDI.RefClient != null)
                    {
                        datiDocumentiCorrelatiType.Add(CreerElementDatiOrdineAcquistoEDI());
                    }
                }
                #endregion

                // DatiOrdineAcquisto always receives an array, which is empty when there is
                // neither a CIG comment nor an EDI reference.
                datiGenerali.DatiOrdineAcquisto = datiDocumentiCorrelatiType.ToArray();
                #endregion

                #region 2.1.1.6.8 DatiRicezione

                // Coordinates : Extension de GLN Fournisseur
                if (!ListeGlnDatiRicezione.IsEmpty() && !this.ParamClient.BaliseLieuLivraison.IsNullOrEmptyWithTrim())
                {
                    var listeDocumentGln = new List<DatiDocumentiCorrelatiType>();

                    while (!ListeGlnDatiRicezione.IsEmpty())
                    {
                        listeDocumentGln.Add(CreerElementDatiRicezione(ListeGlnDatiRicezione.Dequeue()));
                    }

                    datiGenerali.DatiRicezione = listeDocumentGln.ToArray();
                }

                // DeliverTo : Extention de GLN client
                if (!ListeGlnDatiRicezione.IsEmpty())
                {
                    var listeDocumentGln = new List<DatiDocumentiCorrelatiType>();

                    while (!ListeGlnDatiRicezione.IsEmpty())
                    {
                        listeDocumentGln.Add(CreerElementDatiRicezione(ListeGlnDatiRicezione.Dequeue()));
                    }

                    datiGenerali.DatiRicezione = listeDocumentGln.ToArray();
                }

                #endregion

                #region 2.1.1.6.6 DatiFattureCollegate

                if (!ListeCommentaireFattureCollegate.IsEmpty())
                {
                    var listeDatiFattureCollegate = new List<DatiDocumentiCorrelatiType>();

                    while (!ListeCommentaireFattureCollegate.IsEmpty())
                    {
                        listeDatiFattureCollegate.Add(this.CreerElementDatiFattureCollegate(ListeCommentaireFattureCollegate.Dequeue()));
                    }

                    datiGenerali.DatiFattureCollegate = listeDatiFattureCollegate.ToArray();
                }
                #endregion

                #region 2.1.1.6.7 DatiDDT

                if (!ListeLivraisonOrigine.IsEmpty())
                {
                    var listeDocumentLivraison = new List<DatiDDTType>();

                    while (!ListeLivraisonOrigine.IsEmpty())
                    {
                        listeDocumentLivraison.Add(CreerElementDatiDDT(ListeLivraisonOrigine.Dequeue()));
                    }

                    datiGenerali.DatiDDT = listeDocumentLivraison.ToArray();
                }
                #endregion

                if (Transporteur != null)
                {
                    datiGenerali.DatiTrasporto = CreerElementDatiTrasporto();
                }

                return datiGenerali;
            }
            #endregion

            #region Balise 2.1.1.6.9 AltriDatiGestionali

            internal static AltriDatiGestionaliType CreerElementAltriDatiGestionali(DocItalieWriter.DocumentCommentaire commentaire)
            {
                return new AltriDatiGestionaliType
                {
                    TipoDato = commentaire.Code,
                    RiferimentoTesto = commentaire.Designation
                };
            }

            /// <summary>
            /// Créé l'élément <see cref="AltriDatiGestionaliType"/>.
            /// </summary>
            /// <param name="entite">DocumentDetailAutre représentant l'entité à analyser et utiliser pour la génération du format italien.</param>
            /// <param name="tiersLiv">Tiers Livraison utilisé pour la génération du format italien.</param>
            /// <returns>Retourne un <see cref="AltriDatiGestionaliType"/> pour la balise <see cref="CedentePrestatoreType"/>.</returns>
            internal IEnumerable<AltriDatiGestionaliType> CreerElementsAltriDatiGestionali(DocumentDetailAutre entite, GestionCom.Tiers.Tiers tiersLiv)
            {
                // The entries follow the declaration order of AltriDatiGestionaliEnum, so
                // reordering that enum reorders the XML. TipoDato is the resource text found
                // through the enum's description attribute.
                foreach (var champ in (AltriDatiGestionaliEnum[])Enum.GetValues(typeof(AltriDatiGestionaliEnum)))
                {
                    string valeur = DonnerValeurAltriDatiGestionali(champ, entite);
                    // Fields with no value (null or empty) produce no entry.
                    if (!string.IsNullOrEmpty(valeur))
                    {
                        yield return new AltriDatiGestionaliType
                        {
                            TipoDato = EnumHelper.GetResourceString(champ),
                            RiferimentoTesto = valeur,
                        };
                    }
                }

                // Point de vente
                if (ParamClient != null && !ParamClient.BalisePointVente.IsNullOrEmptyWithTrim() && tiersLiv != null && !string.IsNullOrEmpty(tiersLiv.Code))
                {
                    // The point-of-sale entry always comes after the enum fields. It needs both a
                    // non-blank tag in the client settings and a delivery party with a code.
                    yield return new AltriDatiGestionaliType
                    {
                        TipoDato = ParamClient.BalisePointVente,
                        RiferimentoTesto = tiersLiv.Code,
                    };
                }
            }

            /// <summary>
            /// Retourne la valeur d'un champ dans l'enum interne
            /// </summary>
            /// <param name="champ">Element du champ custom</param>
            /// <param name="entite">Element du document detail</param>
            /// <returns>Retourne la valeur d'un champ dans l'enum interne, peut être null</returns>
            private string DonnerValeurAltriDatiGestionali(AltriDatiGestionaliEnum champ, DocumentDetailAutre entite)
            {
                switch (champ)
                {
                    case AltriDatiGestionaliEnum.NbColis:
                        // A zero or negative count gives null, so no entry is made. Weights and
                        // tare below follow the same rule.
                        if (entite.NbColis > 0)
                        {
                            // The format provider has "." as its decimal separator. Example: 3
                            // parcels give "3.00".
                            return entite.NbColis.ToString("F2", this._parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.Emballage:
                        return entite.DesignationEmballage;
                    case AltriDatiGestionaliEnum.Conditionnement:
                        return entite.DesignationConditionnement;
                    case AltriDatiGestionaliEnum.Lot:
                        return entite.CodeLot;
                    case AltriDatiGestionaliEnum.PoidsBrut:
                        if (entite.PoidsBrut > 0)
                        {
                            // Weights use 3 decimals with "." as the separator. Example: 2.5 gives
                            // "2.500".
                            return entite.PoidsBrut.ToString("F3", this._parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.PoidsNet:
                        if (entite.PoidsNet > 0)
                        {
                            return entite.PoidsNet.ToString("F3", this._parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.Tare:
                        if (entite.Tare > 0)
                        {
                            return entite.Tare.ToString("F3", this._parent.DocumentFormatProvider);
                        }
                        break;
                    default:
                        // A new enum member without a case here makes every line with
                        // AltriDatiGestionali throw.
                        throw new ArgumentOutOfRangeException("champ");
                }

                return null;
            }
           
            #endregion

            #region Balise 2.1.1.7 DatiRiepilogo

            private DettaglioLineeType CreerElementDettaglioLineeInternal(DocumentDetailBase ligne, TaxeValeurAjoutee tva)
            {
                // On stocke le numéro de la dernière ligne utilisé (pour la ligne de frais de transport)
                if (ligne.NrLigne > this.dernierNumeroLigne)
                {
                    this.dernierNumeroLigne = ligne.NrLigne;
                }

                var itemLineDetail = new DettaglioLineeType
                {
                    NumeroLinea = ligne.NrLigne.ToString(this._parent.DocumentFormatProvider),
                    Descrizione = ligne.DocumentDetailInformation.DesignationLongueLigne,
                    PrezzoTotale = SetDecimal(ligne.DocumentDetailSynthese.MontantHT, DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailSynthese.MontantHT), !EstDocumentAvoir),
                    PrezzoUnitario = SetDecimal(ligne.DocumentDetailInformation.PrixUnitaireHT, DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailInformation.PrixUnitaireHT), !EstDocumentAvoir),
                };

                if (tva != null)
                {
                    if (tva.Identification != null)
                    {
                        if (!tva.Identification.ListeValeurTauxTVA.IsNullOrEmpty())
                        {
                            // Only the first rate of the VAT code is used, even if the code lists
                            // several.
                            ValeurTauxTVA valeurTauxRapide = tva.Identification.ListeValeurTauxTVA.FirstOrDefault();

                            if (valeurTauxRapide != null)
                            {
                                // The rate is written as positive with 2 decimals. Example: 22
                                // gives 22.00.
                                itemLineDetail.AliquotaIVA = SetDecimal(Convert.ToDecimal(valeurTauxRapide.Taux, CultureInfo.CurrentCulture), nombreDecimalesParDefaut, false);
                            }
                        }
                    }
                }

                return itemLineDetail;
            }

            internal DettaglioLineeType CreerElementDettaglioLineeFraisTransport(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva)
            {
                // Unlike article lines, the sign is dropped here whatever the document type. The
                // same rounded amount is used as both total and unit price, because the quantity
                // is fixed at 1.
                decimal montantLigneFraisTransport = SetDecimal(ligne.DocumentDetailSynthese.MontantHT, DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailSynthese.MontantHT), false);

                var itemLineDetail = new DettaglioLineeType
                {
                    NumeroLinea = (this.dernierNumeroLigne + 1).ToString(this._parent.DocumentFormatProvider),
                    Descrizione = ligne.DocumentDetailInformation.DesignationLongueLigne,
                    PrezzoTotale = montantLigneFraisTransport,
                    PrezzoUnitario = montantLigneFraisTransport,
                    UnitaMisura = StockCst.UniteStockCode.Quantite,
                    Quantita = SetDecimal(1, nombreDecimalesParDefaut, false),
                    QuantitaSpecified = true,
                };

                if (tva != null)
                {
                    if (tva.Identification != null)
                    {
                        if (!tva.Identification.ListeValeurTauxTVA.IsNullOrEmpty())
                        {
                            ValeurTauxTVA valeurTauxRapide = tva.Identification.ListeValeurTauxTVA.FirstOrDefault();

                            if (valeurTauxRapide != null)
                            {
                                itemLineDetail.AliquotaIVA = SetDecimal(Convert.ToDecimal(valeurTauxRapide.Taux, CultureInfo.CurrentCulture), nombreDecimalesParDefaut, false);
                            }
                        }
                    }
                }

                // Natura is set whenever the VAT settings carry a nature, whatever the rate.
                if (paramTva.TypeNatureTVA != null)
                {
                    itemLineDetail.NaturaSpecified = true;
                    itemLineDetail.Natura = DocItalieWriter.ConvertirNatura(paramTva.TypeNatureTVA.Value);
                }

                return itemLineDetail;
            }

            internal DettaglioLineeType CreerElementDettaglioLinee(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva, Produit article, DocumentDetailAutre detailAutre, GestionCom.Tiers.Tiers tiersLiv)
            {
                // The line element is built when the line is added, not when the body is built.
                // The line's sign handling reads Document, Ritenuta reads TaxeRitenuta, and the
                // article code reads ParamClient. SetDocument, SetTaxeRitenuta and SetParamClient
                // must therefore be called before lines are added.
                var itemLineDetail = this.CreerElementDettaglioLineeInternal(ligne, tva);

                decimal quantite = Convert.ToDecimal(ligne.DocumentDetailInformation.QuantiteUnitaire);

                // CodiceArticolo is sent only when the client settings name a code type. The
                // article's code is the value.
                if (this.ParamClient != null && !this.ParamClient.BaliseArticles.IsNullOrEmptyWithTrim())
                {
                    itemLineDetail.CodiceArticolo = new[]
                    {
                        CreerElementCodiceArticolo(article)
                    };
                }

                // The quantity is always positive, rounded to its own precision with at least 2
                // decimals. Example: 3 gives 3.00.
                itemLineDetail.Quantita = SetDecimal(quantite, DonnerNombreDecimalesPourFormattage(quantite), false);
                itemLineDetail.QuantitaSpecified = true;
                itemLineDetail.UnitaMisura = ligne.DocumentDetailInformation.UniteVenteCode;

                if (paramTva.TypeNatureTVA != null)
                {
                    itemLineDetail.NaturaSpecified = true;
                    itemLineDetail.Natura = DocItalieWriter.ConvertirNatura(paramTva.TypeNatureTVA.Value);
                }

                // A line discount is sent as a percentage with no amount, rounded to 2 decimals.
                if (ligne.DocumentDetailSynthese.PourcentageRemise != 0d)
                {
                    itemLineDetail.ScontoMaggiorazione = new[]
                    {
                        CreerElementScontoMaggiorazione(null, SetDecimal(Convert.ToDecimal(ligne.DocumentDetailSynthese.PourcentageRemise), nombreDecimalesParDefaut, false))
                    };
                }

                if (this.EstRitenuta)
                {
                    itemLineDetail.Ritenuta = RitenutaType.SI;
                    itemLineDetail.RitenutaSpecified = true;
                }

                TipoCessionePrestazioneType tipoCessionePrestazioneType;
                // The line type comes from the article's own code, compared without regard to
                // case. Only the codes SCONTO, ABBUONO, SPESAACC and PREMIO set
                // TipoCessionePrestazione.
                if (DocItalieWriter.TryConvertirTipoCessionePrestazione(article.Code, out tipoCessionePrestazioneType))
                {
                    itemLineDetail.TipoCessionePrestazione = tipoCessionePrestazioneType;
                    itemLineDetail.TipoCessionePrestazioneSpecified = true;
                }

                itemLineDetail.AltriDatiGestionali = CreerElementsAltriDatiGestionali(detailAutre, tiersLiv).ToArray();

                return itemLineDetail;
            }

            internal static DatiRiepilogoType CreerElementDatiRiepilogo(DocumentTVA tva, ParamDocItalieTVA paramTva)
            {
                // Rate, taxable amount and tax are all written as positive with 2 decimals,
                // including on credit notes.
                var datiRiepilogoTva = new DatiRiepilogoType
                {
                    AliquotaIVA = SetDecimal(tva.Taux, nombreDecimalesParDefaut, false),
                    ImponibileImporto = SetDecimal(tva.MtHT, nombreDecimalesParDefaut, false),
                    Imposta = SetDecimal(tva.MtTVA, nombreDecimalesParDefaut, false),
                    RiferimentoNormativo = paramTva.RefNorme
                };

                // EsigibilitaIVA is written whenever the settings give it, whatever the rate.
                if (paramTva.TypeEligibiliteTVA != null)
                {
                    datiRiepilogoTva.EsigibilitaIVASpecified = true;
                    datiRiepilogoTva.EsigibilitaIVA = DocItalieWriter.ConvertirEsigibilitaIVA(paramTva.TypeEligibiliteTVA.Value);
                }

                // In the summary, Natura is written only for a zero rate, even when the settings
                // carry a nature for other rates.
                if (tva.Taux == decimal.Zero)
                {
                    if (paramTva.TypeNatureTVA != null)
                    {
                        datiRiepilogoTva.NaturaSpecified = true;
                        datiRiepilogoTva.Natura = DocItalieWriter.ConvertirNatura(paramTva.TypeNatureTVA.Value);
                    }
                }

                return datiRiepilogoTva;
            }

            internal DatiBeniServiziType CreerElementDatiBeniServizi()
            {
                var datiBienServiceType = new DatiBeniServiziType();

                // 2.1.1.7.1 DettaglioLinee
                if (!ListeDettaglioLinee.IsEmpty())
                {
                    var listeItemLineDetail = new List<DettaglioLineeType>(ListeDettaglioLinee.Count);

                    while (!ListeDettaglioLinee.IsEmpty())
                    {
                        // Lines are written in the order they were added, not sorted by line
                        // number.
                        listeItemLineDetail.Add(ListeDettaglioLinee.Dequeue());
                    }

                    datiBienServiceType.DettaglioLinee = listeItemLineDetail.ToArray();
                }

                // 2.1.1.7.2 DatiRiepilogo
                if (!ListeDatiRiepilogo.IsEmpty())
                {
                    var listeDrTvas = new List<DatiRiepilogoType>(ListeDatiRiepilogo.Count);
                    while (!ListeDatiRiepilogo.IsEmpty())
                    {
                        // Summaries are written in the order they were added.
                        listeDrTvas.Add(ListeDatiRiepilogo.Dequeue());
                    }

                    datiBienServiceType.DatiRiepilogo = listeDrTvas.ToArray();
                }

                return datiBienServiceType;
            }
            #endregion

            #region Balise 2.1.2 DatiPagamento
            /// <summary>
            /// Créé la balise <see cref="DatiPagamentoType.DettaglioPagamento"/>
            /// </summary>
            /// <param name="montant">Le montant à l'échéance utilisé pour la génération du format italien.</param>
            /// <returns>Retourne la balise <see cref="DatiPagamentoType.DettaglioPagamento"/></returns>
            internal DettaglioPagamentoType CreerElementDettaglioPagamento(ReglementEcheance montant)
            {
                DettaglioPagamentoType dettaglioPagamentoType = new DettaglioPagamentoType
                {
                    ModalitaPagamento = DocItalieWriter.ConvertirModalitaPagamento(this.ParamReglement.ModalitePaiement.Value),
                };

                // The flag is always true, so the due date of each instalment is always written.
                dettaglioPagamentoType.DataScadenzaPagamentoSpecified = true;

                // On utilise BIC et IBAN renseignés
                dettaglioPagamentoType.IBAN = this.IBAN;
                dettaglioPagamentoType.BIC = this.BIC;

                if (this._parent.EstDocumentSplitPaiement)
                {
                    // In split-payment mode each instalment is reported as its share of the
                    // pre-VAT total rather than as the instalment amount. The share is the
                    // instalment divided by the document total including VAT. Example: an
                    // instalment of 610 on a total of 1220 gives a ratio of 0.5, so with a pre-VAT
                    // total of 1000 the reported amount is 500.00.
                    decimal tauxRepartition = montant.Montant / this.Document.DocumentSynthese.MontantTTC;
                    // The ratio is applied without rounding, and SetDecimal rounds the product to
                    // 2 decimals. Several instalments can therefore add up to a few cents more or
                    // less than the pre-VAT total.
                    decimal montantHtCalcule = this.Document.DocumentSynthese.MontantHT * tauxRepartition;

                    // Dans le cas d'un split paiement, on utilise le montant HT au prorata de l'échéance.
                    dettaglioPagamentoType.ImportoPagamento = SetDecimal(montantHtCalcule, nombreDecimalesParDefaut, false);
                }
                else
                {
                    // Sinon, on utilise le montant de l'échéance normalement.
                    dettaglioPagamentoType.ImportoPagamento = SetDecimal(montant.Montant, nombreDecimalesParDefaut, false);
                }

                if (dettaglioPagamentoType.DataScadenzaPagamentoSpecified)
                {
                    dettaglioPagamentoType.DataScadenzaPagamento = montant.DateEcheance;
                }

                return dettaglioPagamentoType;
            }

            /// <summary>
            /// Créé la balise <see cref="DatiPagamentoType"/> 
            /// </summary>
            /// <param name="montantsEcheances">La liste des montants à l'échéance utilisés pour la génération du format italien.</param>
            /// <returns>Retourne la balise <see cref="DatiPagamentoType"/></returns>
            internal DatiPagamentoType CreerElementDatiPagamento(IList<ReglementEcheance> montantsEcheances)
            {
                return new DatiPagamentoType
                {
                    // Repérage du nombre d'échéance
                    // On check le nombre pour déterminer s'il est un ou plusieurs éléments afin d'utiliser la balise "CondizioniPagamento"
                    CondizioniPagamento = ConvertirCondizioniPagamento(montantsEcheances.Count > 1),
                    DettaglioPagamento = montantsEcheances.Select(d => CreerElementDettaglioPagamento(d)).ToArray()
                };
            }
            #endregion

            #region Balise 2 Body

            /// <summary>
            /// Créé l'élément <see cref="FatturaElettronicaBodyType"/> à l'aide des données associées dans DocItalieWriter.
            /// </summary>
            /// <returns>Retourne un <see cref="FatturaElettronicaBodyType"/></returns>
            internal FatturaElettronicaBodyType CreerElementFatturaElettronicaBody()
            {
                var ritaBody = new FatturaElettronicaBodyType
                {
                    DatiGenerali = this.CreerElementDatiGenerali(),
                    DatiBeniServizi = this.CreerElementDatiBeniServizi()
                };

                // La balise 2.2 DatiPagamento n'est générée que si on dispose de la liste des montants de réglement.
                if (!ListeMontantReglement.IsNullOrEmpty())
                {
                    ritaBody.DatiPagamento = new[] { CreerElementDatiPagamento(ListeMontantReglement) };
                }

                return ritaBody;
            }
            #endregion

            #endregion

        }
    }
}
