/*
 * Holds redirection data: a URL, a page Type, and whether skipping is allowed, which is false by
 * default.
 */
using System;
using Xamarin.Forms;

namespace Core.Base
{
    public class AdhocEventModel
    {
        public string RedirectionUrl { get; set; }

        public bool IsSkippable { get; set; } = false;

        public Type RedirectionPageType { get; set; }
    }
}
