/*
 * Tests CheckData.CheckCountExistRecord and DictionaryData.GetValuesKeys against the database that
 * DatabaseFixture builds for this class. Key and identity definitions are read from the database
 * itself, so the results depend on the seeded SDATATYPE rows and on the TESTIDENT table one test
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class CheckDataTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void CountsRecordsWithTheKeysOfTheRows()
        {
            IDatabase db = DatabaseFactory.Create();
            // The key list comes from the table's own key definition, so the lookup below matches
            // on whichever fields SDATATYPE declares as key.
            var keys = db.GetTableKey("SDATATYPE").ToList();

            // Each dictionary is one row of key values. The test expects one existing record for
            // Id "10" from the seeded data and none for "99".
            Assert.Equal(1, CheckData.Instance.CheckCountExistRecord(db, "SDATATYPE", keys, new[] { new Dictionary<String, Object> { { "Id", "10" } } }));
            Assert.Equal(0, CheckData.Instance.CheckCountExistRecord(db, "SDATATYPE", keys, new[] { new Dictionary<String, Object> { { "Id", "99" } } }));
        }

        [Fact]
        public void KeyValuesOfRowsWithoutIdentity()
        {
            IDatabase db = DatabaseFactory.Create();
            // The first row carries a key value as an int, and the second row has no key field at
            // all.
            var rows = new[] { new Dictionary<String, Object> { { "Id", 10 }, { "Name", "String" } }, new Dictionary<String, Object> { { "Name", "x" } } };

            // Expected: the int 10 comes back as the string "10", and the row without key fields
            // gives an empty dictionary rather than being skipped, so the result has one entry per
            // input row.
            var values = DictionaryData.Instance.GetValuesKeys(db, "SDATATYPE", false, db.GetTableIndentity("SDATATYPE").ToList(), db.GetTableKey("SDATATYPE").ToList(), rows).ToList();

            Assert.Equal("10", values[0]["Id"]);
            Assert.Empty(values[1]);
        }

        [Fact]
        public void IdentityValuesFromTheTableOrFromTheRows()
        {
            IDatabase db = DatabaseFactory.Create();
            // A fresh table with an identity primary key, so the two inserts below give it
            // identity values 1 and 2.
            db.CreateTableWithStructure("TESTIDENT", new List<TableStructure>
            {
                new TableStructure { FieldName = "Id", FieldDataType = DataType.NumberInt, IsIdentity = true, IsPrimaryKey = true },
                new TableStructure { FieldName = "Name", FieldDataType = DataType.String, Length = 20, AllowNull = true }
            });
            db.InsertData("TESTIDENT", new List<SolreraDataField> { new SolreraDataField { FieldName = "Name", FieldDataType = DataType.String, DataValue = "a" } });
            db.InsertData("TESTIDENT", new List<SolreraDataField> { new SolreraDataField { FieldName = "Name", FieldDataType = DataType.String, DataValue = "b" } });
            var identities = new List<TableIndentity> { new TableIndentity { Field = "Id" } };
            var rows = new[] { new Dictionary<String, Object> { { "Id", 7 } } };

            // With false the Id is expected to come from the table (2, the latest identity after
            // two inserts). With true it comes from the row (7, returned as text "7").
            var fromTable = DictionaryData.Instance.GetValuesKeys(db, "TESTIDENT", false, identities, new List<TableKey>(), rows).Single();
            var fromRows = DictionaryData.Instance.GetValuesKeys(db, "TESTIDENT", true, identities, new List<TableKey>(), rows).Single();

            Assert.Equal(2L, Convert.ToInt64(fromTable["Id"]));
            Assert.Equal("7", fromRows["Id"]);
        }
    }
}
