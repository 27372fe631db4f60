using System;
using System.Xml.Serialization;

/// <summary>
/// Class for Serialization for Unity Trigger Points
/// </summary>
[Serializable]
public class TSConnectorOtherPoints
{
	/// <summary>
	/// XmlElement names set the element name used for each field in XML.
	/// </summary>
	[XmlElement("lane")]
	public int lane;

	[XmlElement("connector")]
	public int connector;

	[XmlElement("pointIndex")]
	public int pointIndex;
}
