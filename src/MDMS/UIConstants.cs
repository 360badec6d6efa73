using System.Drawing;

namespace MDMS
{
    /// <summary>
    /// Row and cell colours shared by the billing grids and explained by FormLegend.
    /// </summary>
    public static class UIConstants
    {
        // A reading that gives negative usage, or an upload row that could not be matched
        public static readonly Color ColorError = Color.LightCoral;
        // A reading filled in by the Estimator
        public static readonly Color ColorEstimated = Color.LightSkyBlue;
        // A physical reading far from its predicted usage
        public static readonly Color ColorInaccurate = Color.Khaki;
        // A reading or usage changed by hand
        public static readonly Color ColorModified = Color.PaleGreen;
        // A meter of the route with no reading yet
        public static readonly Color ColorUnread = Color.Plum;
        // Zero usage, or a meter of an inactive account
        public static readonly Color ColorZero = Color.LightGray;
    }
}
