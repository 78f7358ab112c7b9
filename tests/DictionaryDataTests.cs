/*
 * Tests DictionaryData.GetWhereClauseByString, which turns a filter string of comma-separated
 * entries shaped Field[operator]Value into WhereClause objects. The tests cover both operator
 * words and symbols, entries that are dropped, and clauses fed to IDatabase.GetData against the
 * seeded SDATATYPE rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Data.Access;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class DictionaryDataTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void FilterStringGivesWhereClauses()
        {
            // Two entries split at the comma, each giving a field name, an operator from the
            // bracketed text and the value that follows it.
            var clauses = DictionaryData.Instance.GetWhereClauseByString("TableName[=]SDATATYPE,Sequence[>=]2");

            Assert.Equal(2, clauses.Count);
            Assert.Equal("TableName", clauses[0].FieldName);
            Assert.Equal(WhereClauseOperator.Equal, clauses[0].Operator);
            Assert.Equal("SDATATYPE", clauses[0].TargetValue);
            Assert.Equal(WhereClauseOperator.GreaterThanEqual, clauses[1].Operator);
        }

        /// <summary>
        /// Word forms are expected to match in any letter case ("LessThan", "lessthanequal"), and
        /// an unknown word is expected to fall back to Equal rather than being rejected.
        /// </summary>
        [Theory]
        [InlineData("notequal", WhereClauseOperator.NotEqual)]
        [InlineData("<>", WhereClauseOperator.NotEqual)]
        [InlineData("LessThan", WhereClauseOperator.LessThan)]
        [InlineData("<", WhereClauseOperator.LessThan)]
        [InlineData("lessthanequal", WhereClauseOperator.LessThanEqual)]
        [InlineData("<=", WhereClauseOperator.LessThanEqual)]
        [InlineData("greaterthan", WhereClauseOperator.GreaterThan)]
        [InlineData(">", WhereClauseOperator.GreaterThan)]
        [InlineData("GreaterThanEqual", WhereClauseOperator.GreaterThanEqual)]
        [InlineData("like", WhereClauseOperator.Like)]
        [InlineData("unknown", WhereClauseOperator.Equal)]
        public void OperatorWordsAndSymbols(String word, WhereClauseOperator expected)
        {
            var clause = DictionaryData.Instance.GetWhereClauseByString("Field[" + word + "]1").Single();

            Assert.Equal(expected, clause.Operator);
        }

        [Fact]
        public void EntryWithoutValueOrWithRepeatedOperatorIsSkipped()
        {
            // "Field[=]" has no value and "A[=]1[=]2" has a second operator, so both entries are
            // expected to be dropped. "Field=1" has no bracketed operator and yields no clause.
            Assert.Empty(DictionaryData.Instance.GetWhereClauseByString("Field[=],A[=]1[=]2"));
            Assert.Empty(DictionaryData.Instance.GetWhereClauseByString("Field=1"));
        }

        [Fact]
        public void FilterOperatorsSelectRows()
        {
            IDatabase db = DatabaseFactory.Create();

            // Both clauses must hold. The only seeded row whose Name matches %tring% is expected
            // to have Id 10, so adding Id<>10 leaves nothing, while the like clause alone gives
            // one row.
            var rows = db.GetData("SDATATYPE", DictionaryData.Instance.GetWhereClauseByString("Id[<>]10,Name[like]%tring%"));

            Assert.Empty(rows);
            Assert.Single(db.GetData("SDATATYPE", DictionaryData.Instance.GetWhereClauseByString("Name[like]%tring%")));
        }
    }
}
