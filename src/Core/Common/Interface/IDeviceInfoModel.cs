/*
 * Read-only description of the device: identity, CPU, screen, GPU, OS, connection, language, a
 * performance score and an advertising id. IDeviceInfoModelSetter declares the same members with
 * setters, except IsApple, which stays read-only in both interfaces.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IDeviceInfoModel
	{
		string UniqueId { get; }

		string ProductModel { get; }

		string ProductBrand { get; }

		string ProductName { get; }

		string ProductManufacturer { get; }

		DeviceCategory DeviceCategory { get; }

		string CPUArchitecture { get; }

		int CPUProcessorCount { get; }

		int CPUMemorySize { get; }

		bool Is64Bit { get; }

		/// <summary>
		/// Resolution and FallbackResolution are Point values, while DPIVector and ScreenSizeCm are
		/// Vector2 and DPI and FallbackDPI are single floats.
		/// </summary>
		Point Resolution { get; }

		Vector2 DPIVector { get; }

		float DPI { get; }

		Vector2 ScreenSizeCm { get; }

		float ScreenDiagonalInches { get; }

		float FallbackDPI { get; }

		Point FallbackResolution { get; }

		string GPUName { get; }

		string GPUVendor { get; }

		string GPUVersion { get; }

		int GPUMemorySize { get; }

		bool IsMultiThreadedRendering { get; }

		int ShaderLevel { get; }

		int SupportedRenderTargetCount { get; }

		string OS { get; }

		bool IsApple { get; }

		string OSVersion { get; }

		string ConnectionType { get; }

		string Language { get; }

		int PerformanceScore { get; }

		string AdvertisingId { get; }
	}
}
