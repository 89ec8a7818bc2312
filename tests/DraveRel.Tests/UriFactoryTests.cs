/*
 * Checks the addresses UriFactory builds through its static GetUri and GetUris methods, comparing
 * each result with an exact expected string. Each test first sets the static
 * UriFactory.languageId, and the expected strings end with that value. Because that value is
 * shared by all tests, parallel runs are turned off so one test's setting cannot change another
 * test's assertion.
 */
using System;
using System.Collections.Generic;
using DraveRel.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraveRel.Tests
{
    // UriFactory builds service addresses: the caller's query pairs in order, then languageId,
    // then each {placeholder} filled in turn with a URL-encoded value.
    public class UriFactoryTests
    {
        [Fact]
        public void QueryPairsComeFirstAndLanguageIdLast()
        {
            UriFactory.languageId = 2;
            var queries = new List<Tuple<string, string>> { Tuple.Create("a", "1"), Tuple.Create("b", "2") };

            // The caller's pairs keep their list order (a, then b), and languageId=2 is appended
            // after them.
            Assert.Equal("http://127.0.0.1/profile/Roles?a=1&b=2&languageId=2",
                UriFactory.GetUri("http://127.0.0.1/profile/Roles", queries).ToString());
            Assert.Equal("http://127.0.0.1/profile/Countries?languageId=2",
                UriFactory.GetUris("http://127.0.0.1/profile/Countries").ToString());
            // With a null query list, a null value list and false as the last argument, the result
            // has no query string at all, not even languageId.
            Assert.Equal("http://127.0.0.1/chat/Send",
                UriFactory.GetUri("http://127.0.0.1/chat/Send", null, null, false).ToString());
        }

        [Fact]
        public void PlaceholdersAreFilledInOrderAndEncoded()
        {
            UriFactory.languageId = 1;
            var uri = UriFactory.GetUri("http://127.0.0.1/job/{candidateId}/offers/{name}", null, new List<string> { "42", "a b&c" });

            // OriginalString compares the exact built text. {candidateId} takes "42", and {name}
            // takes "a b&c", encoded as "a+b%26c".
            Assert.Equal("http://127.0.0.1/job/42/offers/a+b%26c?languageId=1", uri.OriginalString);
        }

        [Fact]
        public void UnfilledPlaceholderFails()
        {
            // A null value list leaves {candidateId} unreplaced, and the call throws
            // FormatException instead of returning a Uri.
            Assert.Throws<FormatException>(() => UriFactory.GetUri("http://127.0.0.1/job/{candidateId}", null, null));
        }
    }
}
