using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

/// <summary>
/// Reads typed attribute values from XML elements; an attribute that is missing gives the default.
/// </summary>
public static class XMLParseUtil
{
	public static T GetAttribute<T>(XElement element, string name, T defaultValue)
	{
		XAttribute attribute = element.Attribute(name);
		if (attribute == null)
		{
			return defaultValue;
		}
		return Parse<T>(attribute.Value);
	}

	/// <summary>
	/// The attribute's value, or the default value of T when it is missing.
	/// </summary>
	public static T GetAttribute<T>(this XElement element, string name)
	{
		return GetAttribute(element, name, default(T));
	}

	/// <summary>
	/// "true"/"false" in any case, or "1"/"0".
	/// </summary>
	public static bool GetBool(XElement element, string name, bool defaultValue)
	{
		XAttribute attribute = element.Attribute(name);
		if (attribute == null)
		{
			return defaultValue;
		}
		return ParseBool(attribute.Value);
	}

	public static E GetEnum<E>(XElement element, string name, E defaultValue) where E : struct
	{
		XAttribute attribute = element.Attribute(name);
		if (attribute == null)
		{
			return defaultValue;
		}
		return EnumFromString<E>(attribute.Value);
	}

	/// <summary>
	/// A comma separated list of enum names, e.g. group="RegularPiece,PowerPiece"; empty when the attribute is missing.
	/// </summary>
	public static List<E> GetEnumList<E>(XElement element, string name) where E : struct
	{
		List<E> list = new List<E>();
		XAttribute attribute = element.Attribute(name);
		if (attribute == null)
		{
			return list;
		}
		foreach (string value in attribute.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			list.Add(EnumFromString<E>(value));
		}
		return list;
	}

	/// <summary>
	/// The enum member of that name, in any case.
	/// </summary>
	public static E EnumFromString<E>(string value) where E : struct
	{
		return (E)Enum.Parse(typeof(E), value.Trim(), true);
	}

	private static T Parse<T>(string value)
	{
		if (typeof(T) == typeof(bool))
		{
			return (T)(object)ParseBool(value);
		}
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	private static bool ParseBool(string value)
	{
		value = value.Trim();
		return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
	}
}
