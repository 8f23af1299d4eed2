/*
 * Loads an XML file once at construction and answers two XPath lookups against it, with query
 * templates and attribute names taken from StringTable. GetReferencedIds gathers integer IDs from
 * matching nodes, and TryGetNodeValues reads a pair of integers from one node. If loading throws,
 * the error is swallowed and later queries match nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace AnimationConversion
{
    internal class XmlSourceReader
    {
        private XmlDocument document;

        public XmlSourceReader(string filePath)
        {
            try
            {
                document = new XmlDocument();
                document.Load(filePath);
            }
            catch
            {
            }
        }

        public int[] GetReferencedIds(int modificationId)
        {
            // A set, so an ID found in several nodes or in both attributes is returned once; nodes
            // holding (3,5) and (5,7) yield 3, 5 and 7, in no guaranteed order.
            var ids = new HashSet<int>();

            if (document != null)
            {
                var xpath = string.Format(StringTable.ReadEncodedString(99389), modificationId);
                var nodes = document.SelectNodes(xpath);

                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        var firstAttribute = node.Attributes.GetNamedItem(StringTable.ReadEncodedString(99444));
                        if (firstAttribute != null)
                        {
                            // A missing or non-integer attribute is skipped, not added as zero.
                            if (int.TryParse(firstAttribute.Value, out int firstId))
                            {
                                ids.Add(firstId);
                            }
                        }

                        var secondAttribute = node.Attributes.GetNamedItem(StringTable.ReadEncodedString(6093));
                        if (secondAttribute != null)
                        {
                            if (int.TryParse(secondAttribute.Value, out int secondId))
                            {
                                ids.Add(secondId);
                            }
                        }
                    }
                }
            }

            return ids.ToArray();
        }

        public bool TryGetNodeValues(int nodeIndex,
            string nodeName, ref int firstValue, ref int secondValue)
        {
            if (document == null)
            {
                return false;
            }

            var xpath = string.Format(StringTable.ReadEncodedString(99455), nodeIndex, nodeName);

            var node = document.SelectSingleNode(xpath);

            if (node != null)
            {
                var firstAttribute = node.Attributes.GetNamedItem(StringTable.ReadEncodedString(99444));
                var secondAttribute = node.Attributes.GetNamedItem(StringTable.ReadEncodedString(99532));

                // Values are written only when both attributes exist; otherwise the caller's
                // incoming values stay and decide the result. A non-numeric attribute parses to 0,
                // so "4" with "x" returns false.
                if (firstAttribute != null && secondAttribute != null)
                {
                    int.TryParse(firstAttribute.Value, out firstValue);
                    int.TryParse(secondAttribute.Value, out secondValue);
                }
            }

            return firstValue > 0 && secondValue > 0;
        }
    }
}
