/*
 * Exercises the TData types in order. It fills a stored-procedure result with two dynamic rows and
 * prints them as JSON along with the out parameter, then prints an insert result and an output
 * parameter. It also reads each Customer property's column map by reflection, and throws and
 * catches the library exception.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Reflection;
using TData;

var result = new ExecuteStoredProcedureResult { ReturnedOutParameter = 2 };
dynamic first = new ExpandoObject();
first.Id = 1;
first.Pic = new byte[] { 1, 171 };
dynamic second = new ExpandoObject();
second.Id = 2;
second.Pic = null;
// Going by the tests, the first row serializes with Pic as "0x01AB", and the second row's null Pic
// becomes an empty string.
result.DynamicListResult.Add(first);
result.DynamicListResult.Add(second);
Console.WriteLine($"{result.DynamicListResult.ToJson()}\nOut parameter: {result.ReturnedOutParameter}");

var insert = new ExecuteInsertResult { RowsAffected = 1, NewIdentity = 42 };
Console.WriteLine($"Inserted {insert.RowsAffected} row, new id {insert.NewIdentity}");
var parameter = new TDbParameter("@Count", DbType.Int32, null, ParameterDirection.Output, 4);
Console.WriteLine($"{parameter.ParameterName} {parameter.DbType} {parameter.Direction} {parameter.Size}");
foreach (var property in typeof(Customer).GetProperties())
{
    var map = property.GetCustomAttribute<TColumnMapAttribute>();
    // Name sets no Ordinal, so it prints the default Int32.MinValue that the tests expect.
    Console.WriteLine($"{property.Name} -> {map.Name}, ordinal {map.Ordinal}");
}
try
{
    throw new TDataBaseException("Connection failed");
}
catch (TDataBaseException e)
{
    Console.WriteLine($"Caught: {e.Message}");
}

class Customer
{
    [TColumnMap(Name = "customer_id", Ordinal = 0, IsIdentity = true)] public long Id { get; set; }
    [TColumnMap(Name = "customer_name")] public string Name { get; set; }
}
