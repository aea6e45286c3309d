/*
 * Holds parsed Open Graph objects and looks one up by name and number.
 */
using System.Collections.Generic;

public interface IOpenGraphObjectModel
{
	List<OpenGraphObjectVO> GraphObjects { set; }
	OpenGraphObjectVO GetGraphObject(string name, int number);
}
