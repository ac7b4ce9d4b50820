/*
 * Carries an insert's affected row count and its new identity value.
 */
namespace TData
{
    public class ExecuteInsertResult
    {
        public int RowsAffected { get; set; }

        public long NewIdentity { get; set; }
    }
}
