namespace TData
{
    /// <summary>
    /// Represents the generic results of a stored procedure execution
    /// </summary>
    public class ExecuteStoredProcedureResult
    {
        private DynamicList _dynamicListResult = null;

        public object ReturnedOutParameter { get; set; }

        /// <summary>
        /// Created on first read, so this never returns null.
        /// </summary>
        public DynamicList DynamicListResult
        {
            get
            {
                if (_dynamicListResult == null)
                {
                    _dynamicListResult = new DynamicList();
                }
                return _dynamicListResult;
            }

        }
    }
}
