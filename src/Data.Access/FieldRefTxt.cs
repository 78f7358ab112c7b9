/*
 * Caption, short description and header title of one field in one language, as GetFieldRefTxt
 * returns them.
 */
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public class FieldRefTxt
    {
        public String FieldName { get; set; }
        public String LangId { get; set; }
        public String ScreenCaption { get; set; }
        public String ShortDescription { get; set; }
        public String HeaderTitle { get; set; }
    }
}
