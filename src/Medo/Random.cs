namespace Medo {
    /// <summary>
    /// Random numbers for the dice. One generator is shared, since new ones made in quick
    /// succession would start from the same seed and repeat each other's values.
    /// </summary>
    public static class Random {

        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// Returns a uniformly random number from minValue to maxValue, both included.
        /// </summary>
        public static int NextBetween(int minValue, int maxValue) {
            return _random.Next(minValue, maxValue + 1);
        }

    }
}
