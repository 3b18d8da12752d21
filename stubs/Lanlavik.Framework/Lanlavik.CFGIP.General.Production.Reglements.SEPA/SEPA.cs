// Stands in for the CFGIP direct-debit layer (Lanlavik.CFGIP.General.Production.Reglements.SEPA entities and
// Lanlavik.CFGIP.General.Rules.Production.Reglements.SEPA.PrelevementSEPARules): a direct-debit slip is written as an
// ISO 20022 pain.008.001.02 file (one payment block, core scheme) and checked against the schema file given. No file
// shows a Spanish variant: both countries get the same file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Lanlavik.Data;

namespace Lanlavik.CFGIP.General.Production.Reglements.SEPA
{
    public enum EtatSeq { Premier, Recurrent, Finale, ESofadecid }

    public enum TypeRum { Permanent, Transitoire }

    public enum PaysSEPA { France, Espagne }

    public class RUM
    {
        public string Nr { get; set; }
        public DateTime DtSignature { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public TypeRum TypeRum { get; set; }
        public EtatSeq EtatSeq { get; set; }
    }

    public class Reglement
    {
        public decimal MontantReglement { get; set; }
        public string Nom { get; set; }
        public string NumFactures { get; set; }
        public string ReferenceOperationDebiteur { get; set; }
        public RUM RumActuel { get; set; }
        public RUM RumPrecedent { get; set; }
    }

    public class BordereauPrelevement
    {
        public string BIC { get; set; }
        public DateTime Date { get; set; }
        public EtatSeq EtatSequence { get; set; }
        public string IBAN { get; set; }
        public string ICS { get; set; }
        public decimal Montant { get; set; }
        public string Reference { get; set; }
        public List<Reglement> Reglements { get; set; }
        public TypeRum TypeRUM { get; set; }
    }

    public class PrelevementSEPA
    {
        public string ReferenceFichier { get; set; }
        public string RaisonSociale { get; set; }
        public BordereauPrelevement Bordereau { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Rules.Production.Reglements.SEPA
{
    using Lanlavik.CFGIP.General.Production.Reglements.SEPA;

    public static class PrelevementSEPARules
    {
        // no file shows this value; chosen (next free id of the stand-ins' range)
        public static readonly int FichierSEPAInvalide = BusinessErrorKinds.GetNewId(990000, 17);

        private static readonly XNamespace Ns = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";

        public static void GenererFluxSEPAPrelevement(string cheminFichier, PrelevementSEPA prelevement, string cheminXSD, PaysSEPA pays, out BusinessResult br)
        {
            br = new BusinessResult();
            BordereauPrelevement bordereau = prelevement.Bordereau;
            List<Reglement> reglements = bordereau.Reglements ?? new List<Reglement>();
            string nombre = reglements.Count.ToString(CultureInfo.InvariantCulture);
            string total = Montant(reglements.Sum(r => r.MontantReglement));

            var paiement = new XElement(Ns + "PmtInf",
                new XElement(Ns + "PmtInfId", bordereau.Reference),
                new XElement(Ns + "PmtMtd", "DD"),
                new XElement(Ns + "NbOfTxs", nombre),
                new XElement(Ns + "CtrlSum", total),
                new XElement(Ns + "PmtTpInf",
                    new XElement(Ns + "SvcLvl", new XElement(Ns + "Cd", "SEPA")),
                    new XElement(Ns + "LclInstrm", new XElement(Ns + "Cd", "CORE")),
                    new XElement(Ns + "SeqTp", Sequence(bordereau.EtatSequence))),
                new XElement(Ns + "ReqdColltnDt", bordereau.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(Ns + "Cdtr", new XElement(Ns + "Nm", prelevement.RaisonSociale)),
                Compte("CdtrAcct", bordereau.IBAN),
                Agent("CdtrAgt", bordereau.BIC),
                new XElement(Ns + "ChrgBr", "SLEV"),
                new XElement(Ns + "CdtrSchmeId", new XElement(Ns + "Id", new XElement(Ns + "PrvtId", new XElement(Ns + "Othr",
                    new XElement(Ns + "Id", bordereau.ICS),
                    new XElement(Ns + "SchmeNm", new XElement(Ns + "Prtry", "SEPA")))))),
                reglements.Select(Transaction));

            var document = new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(Ns + "Document",
                    new XElement(Ns + "CstmrDrctDbtInitn",
                        new XElement(Ns + "GrpHdr",
                            new XElement(Ns + "MsgId", prelevement.ReferenceFichier),
                            new XElement(Ns + "CreDtTm", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
                            new XElement(Ns + "NbOfTxs", nombre),
                            new XElement(Ns + "CtrlSum", total),
                            new XElement(Ns + "InitgPty", new XElement(Ns + "Nm", prelevement.RaisonSociale))),
                        paiement)));

            if (!string.IsNullOrEmpty(cheminXSD))
            {
                var schemas = new XmlSchemaSet();
                schemas.Add(Ns.NamespaceName, cheminXSD);
                BusinessResult resultat = br;
                document.Validate(schemas, (s, e) => resultat.AddError(FichierSEPAInvalide, e.Message));
                if (!br.IsSuccess)
                {
                    return;
                }
            }
            document.Save(cheminFichier);
        }

        private static XElement Transaction(Reglement reglement)
        {
            RUM mandat = reglement.RumActuel;
            var mandatInfos = new XElement(Ns + "MndtRltdInf",
                new XElement(Ns + "MndtId", mandat.Nr),
                new XElement(Ns + "DtOfSgntr", mandat.DtSignature.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(Ns + "AmdmntInd", reglement.RumPrecedent != null ? "true" : "false"));
            if (reglement.RumPrecedent != null)
            {
                var details = new XElement(Ns + "AmdmntInfDtls");
                if (!string.Equals(reglement.RumPrecedent.Nr, mandat.Nr, StringComparison.Ordinal))
                {
                    details.Add(new XElement(Ns + "OrgnlMndtId", reglement.RumPrecedent.Nr));
                }
                if (!string.Equals(reglement.RumPrecedent.IBAN, mandat.IBAN, StringComparison.Ordinal))
                {
                    details.Add(Compte("OrgnlDbtrAcct", reglement.RumPrecedent.IBAN));
                }
                mandatInfos.Add(details);
            }
            return new XElement(Ns + "DrctDbtTxInf",
                new XElement(Ns + "PmtId", new XElement(Ns + "EndToEndId", reglement.ReferenceOperationDebiteur)),
                new XElement(Ns + "InstdAmt", new XAttribute("Ccy", "EUR"), Montant(reglement.MontantReglement)),
                new XElement(Ns + "DrctDbtTx", mandatInfos),
                Agent("DbtrAgt", mandat.BIC),
                new XElement(Ns + "Dbtr", new XElement(Ns + "Nm", reglement.Nom)),
                Compte("DbtrAcct", mandat.IBAN),
                new XElement(Ns + "RmtInf", new XElement(Ns + "Ustrd", reglement.NumFactures)));
        }

        private static XElement Compte(string nom, string iban)
        {
            return new XElement(Ns + nom, new XElement(Ns + "Id", new XElement(Ns + "IBAN", iban)));
        }

        private static XElement Agent(string nom, string bic)
        {
            return new XElement(Ns + nom, new XElement(Ns + "FinInstnId", new XElement(Ns + "BIC", bic)));
        }

        private static string Montant(decimal montant)
        {
            return montant.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string Sequence(EtatSeq etat)
        {
            switch (etat)
            {
                case EtatSeq.Premier: return "FRST";
                case EtatSeq.Recurrent: return "RCUR";
                case EtatSeq.Finale: return "FNAL";
                default: return "OOFF";
            }
        }
    }
}
