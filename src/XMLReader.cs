using System.Xml;

/// <summary>
/// Base of the table readers: Load walks the RECORD rows of a table's XML text and hands each to
/// ParseNode, which fills the reader's rows.
/// </summary>
public abstract class XMLReader
{
    /// <summary>
    /// The first RECORD with no children ends the load, as in the readers with their own Load.
    /// </summary>
    public void Load(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // External DTDs and entities are not resolved.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlText);
        XmlNodeList nodeList = xmlDoc.GetElementsByTagName("RECORD");
        foreach (XmlNode node in nodeList)
        {
            if (!node.HasChildNodes)
                return;
            ParseNode(node);
        }
    }

    public abstract void ParseNode(XmlNode node);
}
