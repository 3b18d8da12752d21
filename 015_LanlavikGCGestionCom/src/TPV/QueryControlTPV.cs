// GC's own control (Lanlavik GC client): the quick catalogue's search field (CatalogueRapideForm.xQueryProduit), written
// from that form: the text typed is the search criterion (Criteria); each change raises QueryExecute, whose handler filters
// the products and may give back a completed value; InitialiserCritere puts a criterion in and places the caret.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class QueryControlTPV : TextBox
    {
        public static readonly DependencyProperty CriteriaProperty = DependencyProperty.Register(
            "Criteria", typeof(string), typeof(QueryControlTPV), new FrameworkPropertyMetadata(string.Empty, OnCriteriaChanged));

        private bool _miseAJourEnCours;

        /// <summary>Raised each time the criterion changes, for the owner to run the search.</summary>
        public event EventHandler<QueryControlTPVExecuteEventArgs> QueryExecute;

        /// <summary>The search criterion (the text typed).</summary>
        public string Criteria
        {
            get { return (string)GetValue(CriteriaProperty); }
            set { SetValue(CriteriaProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (!_miseAJourEnCours)
            {
                Criteria = Text;
            }
        }

        private static void OnCriteriaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QueryControlTPV)d;
            string criteria = (string)e.NewValue ?? string.Empty;
            if (control.Text != criteria)
            {
                control._miseAJourEnCours = true;
                try { control.Text = criteria; }
                finally { control._miseAJourEnCours = false; }
            }
            control.Executer();
        }

        /// <summary>Raises QueryExecute; a completed value given back by the handler replaces the text, its added part selected.</summary>
        private void Executer()
        {
            var handler = QueryExecute;
            if (handler == null) return;
            var args = new QueryControlTPVExecuteEventArgs(true);
            handler(this, args);
            if (!string.IsNullOrEmpty(args.CompletedValue) && args.CompletedValue.Length > Text.Length
                && args.CompletedValue.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase))
            {
                int typed = Text.Length;
                _miseAJourEnCours = true;
                try { Text = args.CompletedValue; }
                finally { _miseAJourEnCours = false; }
                Select(typed, Text.Length - typed);
            }
        }

        /// <summary>Puts a criterion in the field and places the caret as asked.</summary>
        public void InitialiserCritere(string critere, PositionnementCurseurEnum positionnement)
        {
            Criteria = critere ?? string.Empty;
            switch (positionnement)
            {
                case PositionnementCurseurEnum.DebutDeTexte:
                    Select(0, 0);
                    break;
                case PositionnementCurseurEnum.FinDeTexte:
                    Select(Text.Length, 0);
                    break;
                case PositionnementCurseurEnum.SelectionTexte:
                    SelectAll();
                    break;
            }
        }
    }
}
