/*
 * Holds the name, DbType, value, direction and size of a database parameter as settable
 * properties. The constructors chain, so each longer overload runs the shorter one first and then
 * sets its one extra property.
 */
using System.Data;

namespace TData
{
    public class TDbParameter
    {
        /// <summary>
        /// Leaves every property at its type default: null name and value, zero size.
        /// </summary>
        public TDbParameter(){ }
        /// <summary>
        /// Direction and Size keep their defaults here; only the longer overloads set them.
        /// </summary>
        public TDbParameter(string parameterName, DbType dbType, object value)
        {
            this.ParameterName = parameterName;
            this.DbType = dbType;
            this.Value = value;
        }
        public TDbParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
            : this(parameterName, dbType, value)
        {
            this.Direction = direction;
        }
        public TDbParameter(string parameterName, DbType dbType, object value, ParameterDirection direction, int size)
            : this(parameterName, dbType, value, direction)
        {
            this.Size = size;
        }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        public string ParameterName { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }
}
