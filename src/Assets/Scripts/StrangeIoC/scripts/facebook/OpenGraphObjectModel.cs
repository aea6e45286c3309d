/*
 * Holds the Open Graph object list and finds an entry by name and number with a linear scan,
 * returning the first match or null. The list starts empty and can only be replaced as a whole.
 */
using System.Collections.Generic;

public class OpenGraphObjectModel : IOpenGraphObjectModel {

	List<OpenGraphObjectVO> graphObjects = new List<OpenGraphObjectVO>();

	public List<OpenGraphObjectVO> GraphObjects {
		set { graphObjects = value; }
	}

	public OpenGraphObjectVO GetGraphObject ( string name, int number )
	{
		foreach (OpenGraphObjectVO graphObject in graphObjects)
		{
			if (graphObject.Name == name && graphObject.Number == number)
			{
				return graphObject;
			}
		}
		return null;
	}
}
