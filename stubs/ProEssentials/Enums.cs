// Stand-in for the enums of Gigasoft.ProEssentials (commercial chart control): only the values
// RealTimeForm sets.
namespace Gigasoft.ProEssentials.Enums
{
    public enum AllowUserInterface { NoDialogs }
    public enum DataPrecision { OneDecimal }
    public enum DataShadows { None }
    public enum FontSize { Medium }
    public enum GraphPlottingMethod { SpecificPlotMode }
    public enum GridLineControl { Both }
    public enum LineType { MediumSolid, LineAreaFill, VertFiveQuartersBar, VertOneQuartersBar }
    public enum ManualScaleControl { None, MinMax }
    public enum PointsToGraphInit { Last }
    public enum QuickStyle { MediumInset }
    public enum ScaleControl { Normal, Log }
    public enum ShowAxis { All }
    public enum TextShadows { Light }
}
