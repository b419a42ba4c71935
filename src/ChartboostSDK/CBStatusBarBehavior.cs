namespace ChartboostSDK {
    // Status Bar Behavior Code
    public enum CBStatusBarBehavior {
        /// <summary>
        /// Implicit numbering: Ignore 0, RespectButtons 1, Respect 2, set by declaration order.
        /// </summary>
        Ignore,
        RespectButtons,
        Respect
    }
}
