// Stand-in for the Fizzler.Systems.HtmlAgilityPack package, which no registry here serves: only the
// member that TrailBlazer calls, for selectors of class and tag names joined by spaces, such as
// ".indexTable td". It hands the selection on to HtmlAgilityPack's XPath.
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace Fizzler.Systems.HtmlAgilityPack
{
    public static class HtmlNodeSelection
    {
        /// <summary>
        /// The descendants of node that match the selector, in document order. Each part is a tag
        /// name or a .class; a space between parts means "a descendant of".
        /// </summary>
        public static IEnumerable<HtmlNode> QuerySelectorAll(this HtmlNode node, string selector)
        {
            string xpath = ".";
            foreach (string part in selector.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.StartsWith("."))
                    xpath += "//*[contains(concat(' ', normalize-space(@class), ' '), ' " + part.Substring(1) + " ')]";
                else
                    xpath += "//" + part;
            }
            HtmlNodeCollection nodes = node.SelectNodes(xpath);
            return nodes == null ? Enumerable.Empty<HtmlNode>() : nodes;
        }
    }
}
