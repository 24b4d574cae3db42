namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Exception categories. Explicit members start at NOT_DEFINED = 0 and the rest follow in
    /// declaration order, so reordering them changes their numeric values.
    /// </summary>
    public enum ExceptionCategories {

        /// <summary>
        /// For debug builds only!  Better categories should be added for final production code.
        /// </summary>
        NOT_DEFINED = 0,

        /// <summary>
        /// Security method invokation problems
        /// </summary>
        SECURITY_EXCEPTION,

        /// <summary>
        /// Database CRUD problems
        /// </summary>
        DATABASE_EXCEPTION,

        /// <summary>
        /// Device interface (non-USB) problems
        /// </summary>
        DEVICE_EXCEPTION,

        /// <summary>
        /// General programming
        /// </summary>
        METHOD_EXCEPTION,
    }
}
