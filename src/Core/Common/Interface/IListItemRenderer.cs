/*
 * List item renderer that holds its data as an untyped object, so users must cast it.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IListItemRenderer
	{
		object Data { get; set; }
	}
}
