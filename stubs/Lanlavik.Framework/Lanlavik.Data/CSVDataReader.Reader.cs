// Stands in for the framework's Lanlavik.Data.CSVDataReader: reads a delimited text one record at a
// time; the field separator is the culture's list separator, double quotes (or the TextFieldDelimitor set) enclose a field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.Data
{
    public partial class CSVDataReader : IDisposable
    {
        private readonly TextReader _reader;
        private string _separateur;

        public CSVDataReader(TextReader reader, CultureInfo culture)
        {
            _reader = reader;
            _separateur = culture.TextInfo.ListSeparator;
        }

        /// <summary>The fields of the record last read.</summary>
        public string[] Fields { get; private set; }

        /// <summary>Reads the next record; false at the end of the text.</summary>
        public bool Read()
        {
            string ligne = _reader.ReadLine();
            if (ligne == null)
            {
                Fields = null;
                return false;
            }
            List<string> champs = new List<string>();
            StringBuilder champ = new StringBuilder();
            bool entreGuillemets = false;
            for (int i = 0; i < ligne.Length; i++)
            {
                char c = ligne[i];
                if (c == TextFieldDelimitor)
                {
                    if (entreGuillemets && i + 1 < ligne.Length && ligne[i + 1] == TextFieldDelimitor) { champ.Append(TextFieldDelimitor); i++; }
                    else entreGuillemets = !entreGuillemets;
                }
                else if (!entreGuillemets && string.CompareOrdinal(ligne, i, _separateur, 0, _separateur.Length) == 0)
                {
                    champs.Add(champ.ToString());
                    champ.Clear();
                    i += _separateur.Length - 1;
                }
                else champ.Append(c);
            }
            champs.Add(champ.ToString());
            Fields = champs.ToArray();
            return true;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
