// Stands in for the maker's rich text box (Lanlavik.Windows.Controls.ExtendedRichTextBox.FormatedText): the document as
// formatted text (RTF), bound two-way: a new value replaces the document, an edit of the document gives the new text.
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedRichTextBox
    {
        public static readonly DependencyProperty FormatedTextProperty = DependencyProperty.Register("FormatedText", typeof(string), typeof(ExtendedRichTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, FormatedText_Changed));

        private bool _miseAJourDocument;

        public string FormatedText
        {
            get { return (string)GetValue(FormatedTextProperty); }
            set { SetValue(FormatedTextProperty, value); }
        }

        private static void FormatedText_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var boite = (ExtendedRichTextBox)d;
            if (boite._miseAJourDocument)
            {
                return;
            }
            var contenu = new TextRange(boite.Document.ContentStart, boite.Document.ContentEnd);
            string texte = (string)e.NewValue ?? string.Empty;
            if (texte.StartsWith(@"{\rtf", System.StringComparison.Ordinal))
            {
                using (var flux = new MemoryStream(Encoding.UTF8.GetBytes(texte)))
                {
                    contenu.Load(flux, DataFormats.Rtf);
                }
            }
            else
            {
                contenu.Text = texte;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            using (var flux = new MemoryStream())
            {
                new TextRange(Document.ContentStart, Document.ContentEnd).Save(flux, DataFormats.Rtf);
                _miseAJourDocument = true;
                try
                {
                    FormatedText = Encoding.UTF8.GetString(flux.ToArray());
                }
                finally
                {
                    _miseAJourDocument = false;
                }
            }
        }
    }
}
