// Stands in for the maker's search plugin (Lanlavik.Windows.Controls.SearchPlugin): what a query control searches, the
// columns (their Path read on each item), the operator, and whether it searches as the text is typed (AutoCompletion).
using System.Collections.Generic;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;

namespace Lanlavik.Windows.Controls
{
    public partial class SearchPlugin
    {
        private readonly List<QueryColumnDescription> _columns = new List<QueryColumnDescription>();

        /// <summary>How a column's value is compared with the text searched.</summary>
        public OperatorType DefaultOperator { get; set; }

        /// <summary>True: the search runs at each keystroke; false: when Enter is pressed.</summary>
        public bool AutoCompletion { get; set; }

        public SearchOrientation Orientation { get; set; }

        /// <summary>The columns searched.</summary>
        public IList<QueryColumnDescription> ColumnDescriptions { get { return _columns; } }
    }
}
