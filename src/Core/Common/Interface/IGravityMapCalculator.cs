/*
 * Computes a board gravity map and a gravity pull.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IGravityMapCalculator
	{
		BoardGravityMapVO CalculateGravityMap();

		void CalculateGravityPull();
	}
}
