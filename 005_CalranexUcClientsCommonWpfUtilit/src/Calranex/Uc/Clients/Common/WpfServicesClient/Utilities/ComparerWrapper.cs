namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Wraps a icomparer raw object and implements the genic icomparer interface
    /// </summary>
    /// <typeparam name="T">Generic type</typeparam>
    public class ComparerWrapper<T> : IComparer<T>
    {
        // The wrapped comparer
        private IComparer wrappedComparer;

        // The wrapped generic comparer
        private IComparer<object> wrappedGenericComparer;

        /// <summary>
        /// Initializes a new instance of the ComparerWrapper class.
        /// </summary>
        /// <param name="comparer">The comparer to wrap</param>
        public ComparerWrapper(IComparer comparer)
        {
            this.wrappedComparer = comparer;
        }

        /// <summary>
        /// Initializes a new instance of the ComparerWrapper class.
        /// </summary>
        /// <param name="comparer">The generic comparer to wrap</param>
        public ComparerWrapper(IComparer<object> comparer)
        {
            this.wrappedGenericComparer = comparer;
        }

        /// <summary>
        /// Gets the wrapped comparer.
        /// </summary>
        /// <value>Type of the wrapped comparer.</value>
        public Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ITypedComparer WrappedTypedComparer
        {
            get
            {
                // This exposes whichever wrapped comparer implements ITypedComparer, and returns
                // null if neither does.
                if (this.wrappedComparer != null && this.wrappedComparer is WpfUtilities.Utilities.ITypedComparer)
                {
                    return this.wrappedComparer as WpfUtilities.Utilities.ITypedComparer;
                }
                else if (this.wrappedGenericComparer != null && this.wrappedGenericComparer is WpfUtilities.Utilities.ITypedComparer)
                {
                    return this.wrappedGenericComparer as WpfUtilities.Utilities.ITypedComparer;
                }

                return null;
            }
        }

        #region IComparer Members

        /// <summary>
        /// Compare to objects
        /// </summary>
        /// <param name="x">first object to compare</param>
        /// <param name="y">Second object to compare</param>
        /// <returns>
        /// An integer that indicates the relative values of x and y, as shown in the following table.ValueMeaningLess than zerox is less than y.
        /// Zero x equals y.Greater than zero x is greater than y.
        /// </returns>
        public int Compare(T x, T y)
        {
            // Each constructor sets only one field. The generic comparer is used whenever it was
            // the one supplied.
            if (this.wrappedGenericComparer != null)
            {
                return this.wrappedGenericComparer.Compare(x, y);
            }
            else
            {
                // Both x and y are passed as object, so value-type arguments are boxed.
                return this.wrappedComparer.Compare(x, y);
            }
        }
        #endregion
    }
}
