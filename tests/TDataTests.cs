/*
 * Unit tests pin the observable behaviour of the TData types: DynamicList JSON output, the
 * stored-procedure result's list, TDbParameter overload defaults, TColumnMapAttribute defaults,
 * and TDataBaseException surviving a DataContractSerializer round trip. The Row helper builds
 * ExpandoObject rows so that ToJson reads their members at run time.
 */
using System;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.CSharp.RuntimeBinder;
using Xunit;

namespace TData
{
    public class TDataTests
    {
        private class Model
        {
            [TColumnMap(Name = "model_id", IsIdentity = true)]
            public int Id { get; set; }
        }

        /// <summary>
        /// Members are added in a fixed order, and the expected JSON keys follow that insertion
        /// order.
        /// </summary>
        private static dynamic Row(int id, string name, byte[] pic, string note)
        {
            dynamic row = new ExpandoObject();
            row.Id = id;
            row.Name = name;
            row.Pic = pic;
            row.Note = note;
            return row;
        }

        [Fact]
        public void ToJsonWritesEveryValueAsString()
        {
            var list = new DynamicList { Row(1, "Ann", new byte[] { 1, 171 }, null), Row(2, "Bob", new byte[0], "x") };

            // Every value is quoted as a string: bytes {1,171} become 0x01AB, an empty array
            // becomes a bare 0x, and a null string becomes empty.
            Assert.Equal("[{\"Id\":\"1\",\"Name\":\"Ann\",\"Pic\":\"0x01AB\",\"Note\":\"\"},"
                + "{\"Id\":\"2\",\"Name\":\"Bob\",\"Pic\":\"0x\",\"Note\":\"x\"}]", list.ToJson());
            Assert.Equal("[{\"Id\":\"3\",\"Name\":\"a\\\"b\\\\c\\u000ad\",\"Pic\":\"\",\"Note\":\"\"}]",
                new DynamicList { Row(3, "a\"b\\c\nd", null, null) }.ToJson());
            // An empty list yields an empty string, not [].
            Assert.Equal("", new DynamicList().ToJson());
            // An item that is not an ExpandoObject row makes ToJson throw rather than skip it.
            Assert.Throws<RuntimeBinderException>(() => new DynamicList { new { Id = 1 } }.ToJson());
        }

        [Fact]
        public void StoredProcedureResultKeepsOneList()
        {
            var result = new ExecuteStoredProcedureResult();
            result.DynamicListResult.Add(Row(1, "Ann", null, null));

            // The property returns one instance each time, so rows added through it are kept.
            Assert.Same(result.DynamicListResult, result.DynamicListResult);
            Assert.Equal("[{\"Id\":\"1\",\"Name\":\"Ann\",\"Pic\":\"\",\"Note\":\"\"}]", result.DynamicListResult.ToJson());
        }

        [Fact]
        public void ParameterOverloadsChain()
        {
            var full = new TDbParameter("@Id", DbType.Int64, 5L, ParameterDirection.InputOutput, 8);
            var shortest = new TDbParameter("@Name", DbType.String, "Ann");

            Assert.Equal(("@Id", DbType.Int64, (object)5L, ParameterDirection.InputOutput, 8),
                (full.ParameterName, full.DbType, full.Value, full.Direction, full.Size));
            // With the shorter overload, Size and Direction stay at their type defaults.
            Assert.Equal(0, shortest.Size);
            Assert.Equal(default(ParameterDirection), shortest.Direction);
        }

        [Fact]
        public void ColumnMapOrdinalDefaultsToMinValue()
        {
            var map = typeof(Model).GetProperty("Id").GetCustomAttribute<TColumnMapAttribute>();

            // Unset ModelOnly stays false and unset Ordinal is Int32.MinValue.
            Assert.Equal(("model_id", true, false, Int32.MinValue), (map.Name, map.IsIdentity, map.ModelOnly, map.Ordinal));
        }

        [Fact]
        public void ExceptionSurvivesSerialization()
        {
            var serializer = new DataContractSerializer(typeof(TDataBaseException));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new TDataBaseException("lost connection"));
                // WriteObject leaves the position at the end, so the stream is rewound before
                // reading.
                stream.Position = 0;

                Assert.Equal("lost connection", ((TDataBaseException)serializer.ReadObject(stream)).Message);
            }
        }
    }
}
