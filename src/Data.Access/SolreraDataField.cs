/*
 * One column's name, data type and value for InsertData or UpdateData.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class SolreraDataField
    {
        public String FieldName { get; set; }
        public DataType FieldDataType { get; set; }
        public Object DataValue { get; set; }
    }
}
