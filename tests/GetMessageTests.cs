/*
 * Checks that a message code resolves to the text stored for the user's language, with the
 * numbered placeholders in that text filled from a single parameter string.
 */
using System;
using System.Collections.Generic;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Core;
using Xunit;

namespace SoldeVex.PriveBex.Data.Element.Tests
{
    public class GetMessageTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void TextOfTheCodeInTheUsersLanguageWithItsParameters()
        {
            DatabaseFixture.Insert("SMESSAGE", new Dictionary<String, Object> { { "MessageId", "TSTMSG" }, { "LangId", "EN" }, { "MessageText", "Field {0} exceeds {1}" }, { "MessageType", "Error" } });
            DatabaseFixture.Insert("SMESSAGE", new Dictionary<String, Object> { { "MessageId", "TSTMSG" }, { "LangId", "ID" }, { "MessageText", "Kolom {0} melebihi {1}" }, { "MessageType", "Error" } });
            // The user logs in with language ID, so the ID row of TSTMSG is expected to be used
            // rather than the EN row.
            UserData user = UserData.GetByToken(DatabaseFixture.Login("msguser", "ID"));

            // The assertion below shows "Amount$10" split on '$': Amount fills {0} and 10 fills
            // {1}.
            SolreraMessage message = GetMessage.GetMessageWithParam("TSTMSG", user.LangId, "Amount$10");

            Assert.Equal("Kolom Amount melebihi 10", message.text);
            Assert.Equal(MessageType.Error, message.type);
        }
    }
}
