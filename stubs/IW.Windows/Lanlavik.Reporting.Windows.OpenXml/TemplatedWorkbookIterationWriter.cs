// Stands in for the maker's xlsx template writer (Lanlavik.Reporting.Windows.OpenXml): copies an Excel
// template (xltx/xlsx) into the output as a workbook and fills it. How the maker's templates mark their
// cells is shown by no file; chosen: a workbook defined name (the binding key, e.g. "Reg.EnTete.NIF",
// "It.MP.Ordre") on each cell. Names starting with "It." mark the cells of the one repeated row: that
// row is written once per item of the iteration (the rows below move down); the other names get one value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Lanlavik.Reporting.Windows.OpenXml
{
    public enum DataTypeEnum { Text, String, Number, Decimal, Int, Date, DateTime }

    public class NeedElementMappingEventArgs<T> : EventArgs
    {
        public NeedElementMappingEventArgs(string key, T source) { Key = key; Source = source; ValueType = DataTypeEnum.Text; }
        public string Key { get; private set; }
        public T Source { get; private set; }
        public object Value { get; set; }
        public DataTypeEnum ValueType { get; set; }
    }

    public class NeedIterationEventArgs<TRoot, TItem> : EventArgs
    {
        public NeedIterationEventArgs(TRoot source) { Source = source; }
        public TRoot Source { get; private set; }
        public IEnumerable<TItem> Iteration { get; set; }
    }

    public class TemplatedWorkbookIterationWriter<TRoot, TItem> : IDisposable
    {
        private static readonly XNamespace S = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string WorkbookType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        private readonly Package _package;

        public event EventHandler<NeedIterationEventArgs<TRoot, TItem>> NeedIteration;
        public event EventHandler<NeedElementMappingEventArgs<TRoot>> NeedRootElementMapping;
        public event EventHandler<NeedElementMappingEventArgs<TItem>> NeedIterationElementMapping;

        public TemplatedWorkbookIterationWriter(Stream output, Stream template)
        {
            if (template == null) throw new FileNotFoundException("The workbook template was not found.");
            template.CopyTo(output);
            output.Position = 0;
            _package = Package.Open(output, FileMode.Open, FileAccess.ReadWrite);
        }

        /// <summary>Fills the template with the root's values and one row per item of its iteration.</summary>
        public void Write(TRoot root)
        {
            PackagePart workbookPart = DonnerClasseurCommeWorkbook();
            XDocument workbook = Lire(workbookPart);
            var noms = workbook.Descendants(S + "definedName")
                .Select(n => new { Cle = (string)n.Attribute("name"), Ref = Regex.Match(n.Value, @"^'?(.+?)'?!\$?([A-Z]+)\$?(\d+)$") })
                .Where(n => n.Ref.Success).ToList();
            var iteration = new NeedIterationEventArgs<TRoot, TItem>(root);
            if (NeedIteration != null) NeedIteration(this, iteration);
            List<TItem> items = (iteration.Iteration ?? Enumerable.Empty<TItem>()).ToList();
            foreach (XElement feuille in workbook.Descendants(S + "sheet"))
            {
                PackagePart sheetPart = _package.GetPart(PackUriHelper.ResolvePartUri(workbookPart.Uri,
                    workbookPart.GetRelationship((string)feuille.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships"))).TargetUri));
                XDocument sheet = Lire(sheetPart);
                var cellules = noms.Where(n => n.Ref.Groups[1].Value == (string)feuille.Attribute("name"))
                    .Select(n => new { n.Cle, Colonne = n.Ref.Groups[2].Value, Ligne = int.Parse(n.Ref.Groups[3].Value) }).ToList();
                foreach (var c in cellules.Where(c => !c.Cle.StartsWith("It.")))
                {
                    var e = new NeedElementMappingEventArgs<TRoot>(c.Cle, root);
                    if (NeedRootElementMapping != null) NeedRootElementMapping(this, e);
                    Ecrire(Cellule(sheet, c.Colonne, c.Ligne), e.Value, e.ValueType);
                }
                var celluleIt = cellules.Where(c => c.Cle.StartsWith("It.")).ToList();
                if (celluleIt.Count > 0)
                {
                    RepeterLigne(sheet, celluleIt[0].Ligne, items, (ligne, item) =>
                    {
                        foreach (var c in celluleIt)
                        {
                            var e = new NeedElementMappingEventArgs<TItem>(c.Cle, item);
                            if (NeedIterationElementMapping != null) NeedIterationElementMapping(this, e);
                            Ecrire(Cellule(sheet, c.Colonne, ligne), e.Value, e.ValueType);
                        }
                    });
                }
                Sauver(sheetPart, sheet);
            }
        }

        public void Dispose()
        {
            _package.Close();
        }

        /// <summary>The workbook part, given the workbook (not template) content type.</summary>
        private PackagePart DonnerClasseurCommeWorkbook()
        {
            PackageRelationship relation = _package.GetRelationshipsByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument").First();
            PackagePart part = _package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relation.TargetUri));
            if (part.ContentType == WorkbookType) return part;
            byte[] donnees;
            using (var s = part.GetStream()) using (var m = new MemoryStream()) { s.CopyTo(m); donnees = m.ToArray(); }
            List<PackageRelationship> relations = part.GetRelationships().ToList();
            Uri uri = part.Uri;
            _package.DeletePart(uri);
            PackagePart nouvelle = _package.CreatePart(uri, WorkbookType, CompressionOption.Normal);
            using (var s = nouvelle.GetStream()) s.Write(donnees, 0, donnees.Length);
            foreach (PackageRelationship r in relations) nouvelle.CreateRelationship(r.TargetUri, r.TargetMode, r.RelationshipType, r.Id);
            return nouvelle;
        }

        /// <summary>Writes the template row once per item (none: the row is removed); the rows below move down.</summary>
        private static void RepeterLigne(XDocument sheet, int numero, List<TItem> items, Action<int, TItem> remplir)
        {
            XElement modele = Ligne(sheet, numero);
            int decalage = items.Count - 1;
            foreach (XElement suivante in sheet.Descendants(S + "row").Where(r => (int)r.Attribute("r") > numero).Reverse().ToList())
            {
                Renumeroter(suivante, (int)suivante.Attribute("r") + decalage);
            }
            XElement precedente = modele;
            for (int i = 1; i < items.Count; i++)
            {
                var copie = new XElement(modele);
                Renumeroter(copie, numero + i);
                precedente.AddAfterSelf(copie);
                precedente = copie;
            }
            if (items.Count == 0) modele.Remove();
            for (int i = 0; i < items.Count; i++) remplir(numero + i, items[i]);
        }

        private static void Renumeroter(XElement ligne, int numero)
        {
            ligne.SetAttributeValue("r", numero);
            foreach (XElement c in ligne.Elements(S + "c"))
            {
                c.SetAttributeValue("r", Regex.Replace((string)c.Attribute("r"), @"\d+$", numero.ToString(CultureInfo.InvariantCulture)));
            }
        }

        private static XElement Ligne(XDocument sheet, int numero)
        {
            XElement donnees = sheet.Root.Element(S + "sheetData");
            XElement ligne = donnees.Elements(S + "row").FirstOrDefault(r => (int)r.Attribute("r") == numero);
            if (ligne != null) return ligne;
            ligne = new XElement(S + "row", new XAttribute("r", numero));
            XElement apres = donnees.Elements(S + "row").LastOrDefault(r => (int)r.Attribute("r") < numero);
            if (apres == null) donnees.AddFirst(ligne); else apres.AddAfterSelf(ligne);
            return ligne;
        }

        private static XElement Cellule(XDocument sheet, string colonne, int numero)
        {
            XElement ligne = Ligne(sheet, numero);
            string reference = colonne + numero.ToString(CultureInfo.InvariantCulture);
            XElement cellule = ligne.Elements(S + "c").FirstOrDefault(c => (string)c.Attribute("r") == reference);
            if (cellule != null) return cellule;
            cellule = new XElement(S + "c", new XAttribute("r", reference));
            XElement apres = ligne.Elements(S + "c").LastOrDefault(c => RangColonne((string)c.Attribute("r")) < RangColonne(reference));
            if (apres == null) ligne.AddFirst(cellule); else apres.AddAfterSelf(cellule);
            return cellule;
        }

        private static int RangColonne(string reference)
        {
            return Regex.Match(reference, "^[A-Z]+").Value.Aggregate(0, (rang, lettre) => rang * 26 + lettre - 'A' + 1);
        }

        /// <summary>A value in its type: text inline, numbers and dates (serial days) as numbers; the cell keeps its style.</summary>
        private static void Ecrire(XElement cellule, object valeur, DataTypeEnum type)
        {
            cellule.Elements().Remove();
            cellule.SetAttributeValue("t", null);
            if (valeur == null) return;
            if (type == DataTypeEnum.Text || type == DataTypeEnum.String)
            {
                cellule.SetAttributeValue("t", "inlineStr");
                cellule.Add(new XElement(S + "is", new XElement(S + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), Convert.ToString(valeur, CultureInfo.CurrentCulture))));
                return;
            }
            double nombre = valeur is DateTime ? ((DateTime)valeur).ToOADate() : Convert.ToDouble(valeur, CultureInfo.InvariantCulture);
            if (type == DataTypeEnum.Date) nombre = Math.Floor(nombre);
            cellule.Add(new XElement(S + "v", nombre.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static XDocument Lire(PackagePart part)
        {
            using (Stream s = part.GetStream(FileMode.Open, FileAccess.Read)) return XDocument.Load(s);
        }

        private static void Sauver(PackagePart part, XDocument document)
        {
            using (Stream s = part.GetStream(FileMode.Create, FileAccess.Write)) document.Save(s);
        }
    }
}
