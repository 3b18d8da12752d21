// Stand-in for the parts of the Visifire chart (Visifire.Charts) that the GC's information sheets set in XAML:
// axes with their labels and grids, data series with their data mappings. Plain elements holding the values set.
using System.Collections.ObjectModel;
using System.Windows;

namespace Visifire.Charts
{
    public enum RenderAs { Column = 0, Bar = 1, Line = 2, Pie = 3 }

    public class AxisLabels : FrameworkElement
    {
        public double Angle { get; set; }
        public double FontSize { get; set; }
    }

    public class ChartGrid : FrameworkElement
    {
        public double Interval { get; set; }
    }

    public class Axis : FrameworkElement
    {
        private readonly Collection<ChartGrid> grids = new Collection<ChartGrid>();
        public AxisLabels AxisLabels { get; set; }
        public object AxisMinimum { get; set; }
        public Collection<ChartGrid> Grids { get { return grids; } }
    }

    public class DataMapping : FrameworkElement
    {
        public string MemberName { get; set; }
    }

    public class DataSeries : FrameworkElement
    {
        private readonly Collection<DataMapping> dataMappings = new Collection<DataMapping>();
        public bool ShowInLegend { get; set; }
        public RenderAs RenderAs { get; set; }
        public double LabelFontSize { get; set; }
        public bool LabelEnabled { get; set; }
        public Collection<DataMapping> DataMappings { get { return dataMappings; } }
    }

    public partial class Chart
    {
        private readonly Collection<Axis> axesX = new Collection<Axis>();
        private readonly Collection<Axis> axesY = new Collection<Axis>();
        private readonly Collection<DataSeries> series = new Collection<DataSeries>();
        public Collection<Axis> AxesX { get { return axesX; } }
        public Collection<Axis> AxesY { get { return axesY; } }
        public Collection<DataSeries> Series { get { return series; } }
    }
}
