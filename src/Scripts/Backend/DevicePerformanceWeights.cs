/// <summary>
/// Holds static, writable weights, flat scores and a final multiplier for a device performance
/// score; this class does not combine them itself.
/// </summary>
public class DevicePerformanceWeights
{
	public static float GPUMemoryWeight = 0.3f;

	public static float CPUMemoryWeight = 0.3f;

	public static float CPUProcessorCountWeight = 50f;

	public static float ResolutionWeight = 5E-07f;

	public static float MultithreadedScore = 50f;

	public static float CPU64BitScore = 200f;

	public static float AppleWeight = 2f;

	public static float FinalMultiplier = 0.02f;
}
