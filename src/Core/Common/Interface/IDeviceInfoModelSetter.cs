/*
 * Writable counterpart of IDeviceInfoModel with matching names and types, for code that fills in
 * device data.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IDeviceInfoModelSetter
	{
		string UniqueId { get; set; }

		string ProductModel { get; set; }

		string ProductBrand { get; set; }

		string ProductName { get; set; }

		string ProductManufacturer { get; set; }

		DeviceCategory DeviceCategory { get; set; }

		string CPUArchitecture { get; set; }

		int CPUProcessorCount { get; set; }

		int CPUMemorySize { get; set; }

		bool Is64Bit { get; set; }

		Point Resolution { get; set; }

		Vector2 DPIVector { get; set; }

		float DPI { get; set; }

		Vector2 ScreenSizeCm { get; set; }

		float ScreenDiagonalInches { get; set; }

		float FallbackDPI { get; set; }

		Point FallbackResolution { get; set; }

		string GPUName { get; set; }

		string GPUVendor { get; set; }

		string GPUVersion { get; set; }

		int GPUMemorySize { get; set; }

		bool IsMultiThreadedRendering { get; set; }

		int ShaderLevel { get; set; }

		int SupportedRenderTargetCount { get; set; }

		string OS { get; set; }

		/// <summary>
		/// Only member without a setter, so callers cannot assign it through this interface.
		/// </summary>
		bool IsApple { get; }

		string OSVersion { get; set; }

		string ConnectionType { get; set; }

		string Language { get; set; }

		int PerformanceScore { get; set; }

		string AdvertisingId { get; set; }
	}
}
