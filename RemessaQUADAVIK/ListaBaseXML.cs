/*
 * List of Sacados that XmlSerializer maps to root element dadosXML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RemessaQUADAVIK
{
    [XmlRoot("dadosXML")]
    public class ListaBaseXML : List<Sacados> { }
}
