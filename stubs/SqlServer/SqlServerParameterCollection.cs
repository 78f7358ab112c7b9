// Stand-in for SQL Server (SqlParameterCollection): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>The parameters of a stand-in command.</summary>
    public sealed class SqlServerParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        internal IEnumerable<DbParameter> Items => items;

        public override Int32 Count => items.Count;
        public override Object SyncRoot => ((ICollection)items).SyncRoot;

        public override Int32 Add(Object value)
        {
            // A null value is added as is, where SqlParameterCollection throws
            // ArgumentNullException; a parameter already held by another collection is not refused
            // either.
            items.Add((DbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (Object value in values)
                Add(value);
        }

        public override void Clear() => items.Clear();
        public override Boolean Contains(Object value) => items.Contains((DbParameter)value);
        public override Boolean Contains(String value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, Int32 index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override Int32 IndexOf(Object value) => items.IndexOf((DbParameter)value);
        public override void Insert(Int32 index, Object value) => items.Insert(index, (DbParameter)value);
        public override void Remove(Object value) => items.Remove((DbParameter)value);
        public override void RemoveAt(Int32 index) => items.RemoveAt(index);
        public override void RemoveAt(String parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(Int32 index) => items[index];
        protected override void SetParameter(Int32 index, DbParameter value) => items[index] = value;

        public override Int32 IndexOf(String parameterName)
        {
            String name = (parameterName ?? String.Empty).TrimStart('@');
            return items.FindIndex(p => String.Equals((p.ParameterName ?? String.Empty).TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
        }

        protected override DbParameter GetParameter(String parameterName) => items[IndexOf(parameterName)];

        protected override void SetParameter(String parameterName, DbParameter value)
        {
            Int32 index = IndexOf(parameterName);
            // A missing name appends the parameter, where SqlParameterCollection throws
            // IndexOutOfRangeException.
            if (index < 0)
                items.Add(value);
            else
                items[index] = value;
        }
    }
}
