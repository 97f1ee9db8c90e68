using System;
using System.Collections.Generic;
using System.Xml;

namespace MovieFinder.Tools {
    public static class XmlHelper {
        /// <summary>
        /// The value of the node's attribute, or null when it has none.
        /// </summary>
        public static string GetAttributeSafe(XmlNode node, string name) {
            if (node.Attributes == null) return null;
            XmlAttribute attribute = node.Attributes[name];
            return attribute != null ? attribute.Value : null;
        }

        /// <summary>
        /// The distinct texts of the elements named tagName below the node, in document order.
        /// </summary>
        public static string[] GetContentDistinct(XmlNode node, string tagName) {
            List<string> contents = new List<string>();
            foreach (XmlNode element in GetNodes(node, delegate(XmlNode n) { return n.Name == tagName; })) {
                if (!contents.Contains(element.InnerText))
                    contents.Add(element.InnerText);
            }
            return contents.ToArray();
        }

        /// <summary>
        /// The nodes below the node that match the predicate, in document order.
        /// </summary>
        public static List<XmlNode> GetNodes(XmlNode node, Predicate<XmlNode> predicate) {
            List<XmlNode> nodes = new List<XmlNode>();
            foreach (XmlNode child in node.ChildNodes) {
                if (predicate(child)) nodes.Add(child);
                nodes.AddRange(GetNodes(child, predicate));
            }
            return nodes;
        }
    }
}
