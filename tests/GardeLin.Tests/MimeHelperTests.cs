/*
 * Checks two MIME helpers as the program uses them. One parses mailbox lists into normalised
 * mailbox strings. The other is a parameter collection bound to a ParametizedHeaderField, and each
 * Add, set, Remove and Clear on it rewrites the field's Value.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace GardeLin.Tests
{
    /// <summary>
    /// The MIME helper classes of MimeHeaderFields.cs used as the program would use them.
    /// </summary>
    public class MimeHelperTests
    {
        [Fact]
        public void MailboxListWithQuotedCommaParsesToTwoMailboxes()
        {
            var mailboxes = new MailboxAddressCollection();
            // The comma inside the quoted display name does not split the list. The bare address
            // comes back wrapped in angle brackets.
            mailboxes.Parse("\"Doe, Jane\" <jane@x.org>, bob@y.org");

            Assert.Equal(2, mailboxes.Count);
            Assert.Equal("\"Doe, Jane\" <jane@x.org>", mailboxes[0].MailboxString);
            Assert.Equal("<bob@y.org>", mailboxes[1].MailboxString);
        }

        /// <summary>
        /// Whitespace around the text is trimmed and an unquoted display name gets quoted. Parsing
        /// the result again gives the same string.
        /// </summary>
        [Theory]
        [InlineData("  \"Jane Doe\" <jane@x.org> ", "\"Jane Doe\" <jane@x.org>")]
        [InlineData("Jane Doe <jane@x.org>", "\"Jane Doe\" <jane@x.org>")]
        [InlineData(" <jane@x.org>", "<jane@x.org>")]
        [InlineData("jane@x.org ", "<jane@x.org>")]
        public void MailboxFormsParseAndReparseToTheSameMailbox(string text, string expected)
        {
            var first = new MailboxAddressCollection();
            first.Parse(text);
            var again = new MailboxAddressCollection();
            again.Parse(first[0].MailboxString);

            Assert.Equal(expected, first[0].MailboxString);
            Assert.Equal(expected, again[0].MailboxString);
        }

        [Fact]
        public void ParametersAddedChangedAndRemovedRewriteTheFieldValue()
        {
            var field = new ParametizedHeaderField("Content-Type", "text/plain");
            var parameters = new HeaderFieldParameterCollection(field);

            // The name is written in lower case and the value in quotes, so "Charset", "utf-8"
            // becomes charset="utf-8".
            parameters.Add("Charset", "utf-8");
            Assert.Equal("text/plain; charset=\"utf-8\"", field.Value);

            // Lookup by name ignores case, so "CHARSET" replaces the value of the existing
            // charset.
            parameters["CHARSET"] = "us-ascii";
            Assert.Equal("text/plain; charset=\"us-ascii\"", field.Value);

            // The quoted value keeps its semicolon, so it still reads back whole and the count
            // stays at two.
            parameters.Add("name", "a; b.txt");
            Assert.Equal(2, parameters.Count);
            Assert.Equal("a; b.txt", parameters["name"]);

            parameters.Remove("charset");
            Assert.Equal("text/plain; name=\"a; b.txt\"", field.Value);

            // Clear leaves only the media type, with no trailing separator.
            parameters.Clear();
            Assert.Equal("text/plain", field.Value);
        }

        [Fact]
        public void ParametersOfAnExistingValueAreListed()
        {
            // Spaces around "=" and ";" are accepted. Names are read in lower case and values
            // without their quotes.
            var field = new ParametizedHeaderField("Content-Type", "text/plain; Charset = \"utf-8\" ;format=flowed");
            var parameters = new HeaderFieldParameterCollection(field);

            var listed = new List<string>();
            foreach (HeaderFieldParameter parameter in parameters)
            {
                listed.Add(parameter.Name + "=" + parameter.Value);
            }

            // The list is sorted before comparing, so enumeration order is not part of the test.
            Assert.Equal(new[] { "charset=utf-8", "format=flowed" }, listed.OrderBy(s => s));
            Assert.True(parameters.Contains("FORMAT"));
            Assert.False(parameters.Contains("name"));
        }

        [Fact]
        public void AddingADuplicateParameterThrows()
        {
            var field = new ParametizedHeaderField("Content-Type", "text/plain; charset=utf-8");
            var parameters = new HeaderFieldParameterCollection(field);

            // A name that matches an existing one in any case throws, and the field keeps its
            // original unquoted text.
            Assert.ThrowsAny<System.Exception>(() => parameters.Add("CharSet", "us-ascii"));
            Assert.Equal("text/plain; charset=utf-8", field.Value);
        }
    }
}
