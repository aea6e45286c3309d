/*
 * Internal network data model with Init and Start steps.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	internal interface INetworkDataModel
	{
		void Init();

		void Start();
	}
}
