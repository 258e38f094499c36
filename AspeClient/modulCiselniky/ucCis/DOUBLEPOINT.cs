namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>Bod křivky (CurvesControl, CURVE_DESCRIPTOR) v souřadnicích double: x, y.</summary>
    internal struct DOUBLEPOINT
    {
        public double x;
        public double y;

        public DOUBLEPOINT(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
