using System;
using System.Globalization;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Règles de gestion des SSCC pour les EDI.
    /// </summary>
    public static class SSCCRules
    {
        /// <summary>
        /// Renvoyer le GTIN (Global Trade Item Number) du produit
        /// ou des chaines vides si au moins un code nécéssaire au calcul est null ou vide.
        /// </summary>
        /// <param name="codeCNUF">Code CNUF du client.</param>
        /// <param name="prefixPays">Préfixe pays de la société.</param>
        /// <param name="codeCIP">codes CIP de l'article (specifique industrie pharmaceutique).</param>
        /// <returns>La chaine de caractères du GTIN.</returns>
        public static string CalculGTIN(string codeCNUF, string prefixPays, string codeCIP)
        {
            string GTIN = string.Empty;
            // Any missing code yields an empty GTIN instead of an incomplete one.
            if (!string.IsNullOrEmpty(codeCNUF) && !string.IsNullOrEmpty(prefixPays) && !string.IsNullOrEmpty(codeCIP))
            {
                GTIN = prefixPays + codeCNUF + codeCIP;
                // The concatenation must be exactly 12 digits; otherwise an empty string is
                // returned rather than a wrong-length code.
                if (GTIN.Length == 12 && VerifierEstGenCode(GTIN, 12))
                {
                    // The 12 digits plus the computed check digit make 13.
                    GTIN += DonnerCaractereControlGenCode(GTIN, 13);
                }
                else
                {
                    GTIN = string.Empty;
                }
            }
            return GTIN;
        }

        /// <summary>
        /// Calculer la somme de contrôle selon l'algorythme de la clé MOD(10).
        /// </summary>
        /// <param name="codeBarre">code à contrôler</param>
        /// <param name="longueur">longueur du code à contrôler</param>
        /// <param name="indexCaratereCtrl">index du caractère de contrôle</param>
        /// <returns>la somme de contrôle calculé</returns>
        private static int CalculerSommeControle(string codeBarre, int longueur, int indexCaratereCtrl)
        {
            int sommePair = 0;

            if (!string.IsNullOrEmpty(codeBarre))
            {
                // Walks back from the rightmost digit, taking every second one; offset 1 starts at
                // the last digit of the data, offset 2 at the one before.
                for (int i = longueur - indexCaratereCtrl - 1; i >= 0; i -= 2)
                {
                    sommePair += Convert.ToInt32(char.GetNumericValue(codeBarre[i]));
                }
            }

            return sommePair;
        } 

        /// <summary>
        /// Renvoyer un boolean indiquant si le code est un EAN generique.
        /// </summary>
        /// <param name="codeBarre">code EAN</param>
        /// <param name="taille">taille du code</param>
        /// <returns>True si c'est un EAN generique</returns>
        public static bool VerifierEstGenCode(string codeBarre, int taille)
        {
            bool estGenCode = false;
            if (!string.IsNullOrEmpty(codeBarre) && codeBarre.Length == taille)
            {
                string code = codeBarre;
                for (int i = 0; i < code.Length; i++)
                {
                    // One non-digit makes the whole code fail; an empty or wrong-length code is
                    // never generic.
                    estGenCode = char.IsDigit(code[i]);
                    if (!estGenCode)
                        break;
                }
            }
            return estGenCode;
        }

        /// <summary>
        /// Renvoyer la valeur du caractère de contrôle d'un EAN generique.
        /// </summary>
        /// <param name="codeBarre">code EAN</param>
        /// <param name="tailleCodeBarre">la taille du code barre (avant prise en compte du caractère de contrôle).</param>
        /// <returns>Valeur du caractère de contrôle.</returns>
        public static string DonnerCaractereControlGenCode(string codeBarre, int tailleCodeBarre)
        {
            int sommePair = 0;
            int sommeImpair = CalculerSommeControle(codeBarre, tailleCodeBarre, 1);
            sommePair = CalculerSommeControle(codeBarre, tailleCodeBarre, 2);

            // Digits in odd positions from the right weigh 3, others 1; e.g. weighted sum 57 gives
            // 10 - 7 = 3.
            int rep = 10 - ((3 * sommeImpair + sommePair) % 10);
            // A sum already a multiple of 10 would give 10, which is folded to the single digit 0.
            if (rep == 10)
                rep = 0;

            return rep.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Calculer la taille max du SSCC et du CIP en fonction du CNUF du client.
        /// </summary>
        /// <param name="tailleCNUF"> Taille du code CNUF </param>
        /// <param name="tailleSSCC"> Taille max du SSCC </param>
        /// <param name="tailleCIP"> Taille max du code CIP </param>
        public static void CalculerTailleMaxSSCCEtCIP(int tailleCNUF, out int tailleSSCC, out int tailleCIP)
        {
            // From five characters of CNUF the fields shrink as it grows, e.g. CNUF of 7 gives
            // SSCC part 8 and CIP 4; shorter CNUFs keep 10 and 6.
            if (tailleCNUF >= 5)
            {
                tailleSSCC = 15 - tailleCNUF;
                tailleCIP = 11 - tailleCNUF;
            }
            else
            {
                tailleSSCC = 10;
                tailleCIP = 6;
            }
        }

        /// <summary>
        /// Donner le numéro SSCC.
        /// </summary>
        /// <param name="pEdi">Paramètre EDI Société.</param>
        /// <param name="nSeq">N° de séquence.</param>
        /// <returns>SSCC trouvé.</returns>
        public static string DonnerNrSSCC(ParamEDISociete pEdi, string nSeq)
        {
            Requires.NotNull(pEdi, "pEdi");

            return DonnerNrSSCC(pEdi.CaracExtension, pEdi.PrefixePays, pEdi.CNUF, nSeq);
        }

        /// <summary>
        /// Donner le numéro SSCC.
        /// </summary>
        /// <param name="caracExtension">Caractère d'extension.</param>
        /// <param name="prefixePays">Préfixe de pays.</param>
        /// <param name="codeCNUF">Code CNUF.</param>
        /// <param name="nSeq">N° de séquence.</param>
        /// <returns>SSCC trouvé.</returns>
        public static string DonnerNrSSCC(string caracExtension, string prefixePays, string codeCNUF, string nSeq)
        {
            // The CNUF length drives the sequence padding, so it cannot be null.
            Requires.NotNull(codeCNUF, "codeCNUF");

            string seqZero = NSeqZeroSignificatif(nSeq, codeCNUF.Length);

            string sSCC = caracExtension + prefixePays + codeCNUF + seqZero;
            // Below 16 characters no SSCC is produced and an empty string is returned.
            if (sSCC.Length >= 16)
            {
                // The check digit is computed over the assembled code, then appended.
                string calc = DonnerCaractereControlGenCode(sSCC, sSCC.Length + 1);
                return sSCC + calc;
            }
            return string.Empty;
        }

        /// <summary>
        /// Donner le numéro de séquence, complété d'un 0 significatif si besoin.
        /// </summary>
        /// <param name="nSeq">N° de séquence.</param>
        /// <param name="codeCNUFLength">Longueur du code CNUF.</param>
        /// <returns>Numéro de séquence complété.</returns>
        public static string NSeqZeroSignificatif(string nSeq, int codeCNUFLength)
        {
            int tailleSSCC, tailleCIP;
            int nSeqLength;
            string seqZero = string.Empty;

            CalculerTailleMaxSSCCEtCIP(codeCNUFLength, out tailleSSCC, out tailleCIP);

            nSeqLength = nSeq.Length;
            // Left-pads with zeros up to the maximum size; a longer sequence is kept whole, not
            // truncated.
            for (int i = nSeqLength; i < tailleSSCC; i++)
            {
                seqZero += "0";
            }
            seqZero += nSeq;
            return seqZero;
        }

        /// <summary>
        /// Indiquer si un colisIdentité est vide.
        /// </summary>
        /// <param name="colisIdent">Le colisIdentité à tester.</param>
        /// <returns>Vrai si vide, false sinon.</returns>
        public static bool EstColisIdentiteVide(ColisIdentite colisIdent)
        {
            Requires.NotNull(colisIdent, "colisIdent");

            // All four markers must match the empty values built by DonnerColisIdentiteVide, with
            // Nr -1 meaning no number.
            return string.IsNullOrEmpty(colisIdent.SSCC) && GuidHelper.IsNullOrEmpty(colisIdent.ColisageId) &&
                   GuidHelper.IsNullOrEmpty(colisIdent.Id) && colisIdent.Nr == -1;
        }

        /// <summary>
        /// Donner un ColisIdentité vide.
        /// </summary>
        /// <returns>Un ColisIdentité vide.</returns>
        public static ColisIdentite DonnerColisIdentiteVide()
        {
            return new ColisIdentite
                       {
                           ColisageId = Guid.Empty,
                           Id = Guid.Empty,
                           Nr = -1,
                           SSCC = string.Empty
                       };
        }

        /// <summary>
        /// Déterminer si le client est soumis au SSCC.
        /// </summary>
        /// <param name="doc">Le document.</param>
        /// <param name="client">Le client.</param>
        /// <returns>Vrai si client SSCC, false sinon.</returns>
        public static bool EstClientSSCC(DocumentBase doc, ClientBase client)
        {
            Requires.NotNull(doc, "doc");
            Requires.NotNull(client, "client");

            // Invoices and credit notes need a billing GLN, delivery notes a delivery GLN; &&
            // binds before ||, giving the two separate cases.
            if (!string.IsNullOrEmpty(client.EDI.GLNFacturation) &&
                (doc.TypeDocument == DocumentCst.TypeDocumentEnum.Facture ||
                 doc.TypeDocument == DocumentCst.TypeDocumentEnum.Avoir) ||
                (!string.IsNullOrEmpty(client.EDI.GLNLivraison) &&
                 doc.TypeDocument == DocumentCst.TypeDocumentEnum.Livraison))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Initialiser la structure des paramètres EDI avec des valeurs par défaut.
        /// </summary>
        /// <param name="paramEDI">paramètres EDI</param>
        public static void InitialiserParamEDISociete(ParamEDISociete paramEDI)
        {
            Requires.NotNull(paramEDI, "paramEDI");

            paramEDI.Id = Guid.NewGuid();
            // New EDI settings start in test mode.
            paramEDI.EnTest = true;
        }
    }
}
