namespace jalrara
{
    /// <summary>
    /// One line of a projection for one year: NO orders the lines, NOP is the NO of the line it
    /// belongs under (or -1), and Year is a column name from Utils.GetYearName.
    /// </summary>
    public class NOIBTCF
    {
        public int NO;
        public int NOP;
        public string IncomeName;
        public string Year;
        public double Value;
    }
}
