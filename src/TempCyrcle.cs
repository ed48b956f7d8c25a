namespace SmithChart
{
    /// <summary>
    /// Stores the meaning of the temporary circle, despite the name Exist. See the comment below
    /// for what each value stands for.
    /// </summary>
    internal static class TempCyrcle
    {
        //
        // ist der TemporärKreis von der Berechnung der MaximumGain oder vom Stabillity Circle
        //
        // BOOL FALSE ==> MaximumGain 
        // BOOL TRUE  ==> Stabillity Circle

        private static bool bExist;
    
        public static bool Exist
        {
            get
            {
                return bExist;
            }
            set
            {
                bExist = value;
            }
        }
    }

}
