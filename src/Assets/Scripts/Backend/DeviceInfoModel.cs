/*
 * Holds one device's hardware, screen, graphics, system and locale details as settable properties,
 * and renders them as a multi-line text report. Values go in through the setters and come back
 * unchanged; IsApple is the one computed member.
 */
using System.Text;
using UnityEngine;

public class DeviceInfoModel : IDeviceInfoModel, IDeviceInfoModelSetter
{
	public string UniqueId { get; set; }

	public string ProductModel { get; set; }

	public string ProductBrand { get; set; }

	public string ProductName { get; set; }

	public string ProductManufacturer { get; set; }

	public DeviceCategory DeviceCategory { get; set; }

	public string CPUArchitecture { get; set; }

	public int CPUProcessorCount { get; set; }

	public int CPUMemorySize { get; set; }

	public bool Is64Bit { get; set; }

	public Point Resolution { get; set; }

	public Vector2 DPIVector { get; set; }

	public float DPI { get; set; }

	public Vector2 ScreenSizeCm { get; set; }

	public float ScreenDiagonalInches { get; set; }

	public float FallbackDPI { get; set; }

	public Point FallbackResolution { get; set; }

	public string GPUName { get; set; }

	public string GPUVendor { get; set; }

	public string GPUVersion { get; set; }

	public int GPUMemorySize { get; set; }

	public bool IsMultiThreadedRendering { get; set; }

	public int ShaderLevel { get; set; }

	public int SupportedRenderTargetCount { get; set; }

	public string OS { get; set; }

	public string OSVersion { get; set; }

	public string ConnectionType { get; set; }

	public string Language { get; set; }

	public int PerformanceScore { get; set; }

	public string AdvertisingId { get; set; }

	/// <summary>
	/// True only for the iPad, iPhone and iPod categories; any other DeviceCategory value gives
	/// false.
	/// </summary>
	public bool IsApple
	{
		get
		{
			return DeviceCategory == DeviceCategory.IPad || DeviceCategory == DeviceCategory.IPhone || DeviceCategory == DeviceCategory.IPod;
		}
	}

	/// <summary>
	/// Builds the report as labelled entries, one per line, in an order that differs from the
	/// property order. DeviceCategory, Is64Bit, FallbackDPI, FallbackResolution,
	/// SupportedRenderTargetCount, OS, ConnectionType and IsApple never appear in it.
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// No line break comes before the second entry, so UniqueId and ProductModel share the
		// first line.
		stringBuilder.AppendFormat("UniqueId: {0}.", UniqueId);
		stringBuilder.AppendFormat("ProductModel: {0}.", ProductModel);
		stringBuilder.AppendLine().AppendFormat("ProductBrand: {0}.", ProductBrand);
		stringBuilder.AppendLine().AppendFormat("ProductName: {0}.", ProductName);
		stringBuilder.AppendLine().AppendFormat("ProductManufacturer: {0}.", ProductManufacturer);
		stringBuilder.AppendLine().AppendFormat("OSVersion: {0}.", OSVersion);
		stringBuilder.AppendLine().AppendFormat("CPUArchitecture: {0}.", CPUArchitecture);
		stringBuilder.AppendLine().AppendFormat("CPUProcessorCount: {0}.", CPUProcessorCount);
		stringBuilder.AppendLine().AppendFormat("CPUMemorySize: {0}.", CPUMemorySize);
		stringBuilder.AppendLine().AppendFormat("Screen Size: {0}x{1} Pixels", Resolution.X, Resolution.Y);
		stringBuilder.AppendLine().AppendFormat("DPIVector: {0:F3}x{1:F3} PPI", DPIVector.x, DPIVector.y);
		stringBuilder.AppendLine().AppendFormat("DPI: {0:F3}", DPI);
		// The diagonal is printed in inches and again in centimetres, for example 6 inches times
		// 2.54 gives 15.24 cm.
		stringBuilder.AppendLine().AppendFormat("Screen Diagonal (physical): {0:F2}\", {1:F2} cm", ScreenDiagonalInches, ScreenDiagonalInches * 2.54f);
		stringBuilder.AppendLine().AppendFormat("Screen Size (physical): {0:F2}x{1:F2} cm", ScreenSizeCm.x, ScreenSizeCm.y);
		stringBuilder.AppendLine().AppendFormat("GPUName: {0}.", GPUName);
		stringBuilder.AppendLine().AppendFormat("GPUVendor: {0}.", GPUVendor);
		stringBuilder.AppendLine().AppendFormat("GPUVersion: {0}.", GPUVersion);
		stringBuilder.AppendLine().AppendFormat("GPUMemorySize: {0}.", GPUMemorySize);
		stringBuilder.AppendLine().AppendFormat("IsGPUMultiThreaded: {0}.", IsMultiThreadedRendering);
		stringBuilder.AppendLine().AppendFormat("ShaderLevel: {0}.", ShaderLevel);
		stringBuilder.AppendLine().AppendFormat("Language: {0}.", Language);
		// The score is joined into the format string itself and an empty argument array is passed,
		// so this entry has no closing period.
		stringBuilder.AppendLine().AppendFormat("PerformanceScore: " + PerformanceScore, new object[0]);
		stringBuilder.AppendLine().AppendFormat("AdvertisingIdentifier: {0}.", AdvertisingId);
		return stringBuilder.ToString();
	}
}
