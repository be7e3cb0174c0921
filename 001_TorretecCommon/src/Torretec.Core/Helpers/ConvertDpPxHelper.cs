/*
 * Converts between dp and px by multiplying or dividing by density: 10 dp at density 2.5 gives 25
 * px.
 */
namespace Torretec.Common.Helpers
{
    public static class ConvertDpPxHelper
    {
        public static double PxFromDp(double dp, double density)
        {
            return dp * density;
        }

        public static double DpFromPx(double px, double density)
        {
            return px / density;
        }
    }
}
