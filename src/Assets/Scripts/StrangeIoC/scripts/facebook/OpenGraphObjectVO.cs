/// <summary>
/// One Open Graph object, found by name and number in OpenGraphObjectModel.
/// </summary>
public class OpenGraphObjectVO {
	public string FacebookId { get; set; }
	public string Name { get; set; }
	public int Number { get; set; }
}
