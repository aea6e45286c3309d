/*
 * Reports mobile device information. Identity, language, connection type, operating system and
 * product fields come from the shared tracking model, while screen size and DPI are read from
 * Unity's Screen. A performance category is derived from the heap size value before the event is
 * tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;
using UnityEngine;

public class TrackMobileDeviceInformationCommand : Command
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }

	[Inject]
	public SessionType MobileDeviceInformationType { get; set; }

	public override void Execute()
	{
		var deviceInfoEvent = PuzzlerTrackingService.GetEvent<MobileDeviceInformation>();
		deviceInfoEvent.EventId = 70;
		deviceInfoEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		deviceInfoEvent.GameId = TrackingSharedDataModel.GameId;
		deviceInfoEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		deviceInfoEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		deviceInfoEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		deviceInfoEvent.Date = TrackingSharedDataModel.Date;
		deviceInfoEvent.Lang = TrackingSharedDataModel.Language;
		deviceInfoEvent.Type = MobileDeviceInformationType;
		deviceInfoEvent.AccountHash = TrackingSharedDataModel.AccountHash.ToString();
		// currentResolution is the display's current mode, read at the moment the command runs.
		deviceInfoEvent.ScreenResolutionX = Screen.currentResolution.width;
		deviceInfoEvent.ScreenResolutionY = Screen.currentResolution.height;
		deviceInfoEvent.DeviceId = TrackingSharedDataModel.DeviceType;
		deviceInfoEvent.DeviceType = TrackingSharedDataModel.DeviceType.ToString();
		// Both scale factors are fixed at 1 rather than measured.
		deviceInfoEvent.DeviceRealScaleFactor = 1;
		deviceInfoEvent.DeviceDpiScaleFactor = 1;
		deviceInfoEvent.DevicePerformanceCategory = GetDevicePerformanceCategory();
		// Screen.dpi is a float and the cast truncates, so 326.7 is sent as 326.
		deviceInfoEvent.ScreenDPI = (int)Screen.dpi;
		deviceInfoEvent.ConnectionType = TrackingSharedDataModel.ConnectionTypeId;
		deviceInfoEvent.OS_VERSION = TrackingSharedDataModel.OsVersion;
		deviceInfoEvent.DALVIK_HEAPSIZE = TrackingSharedDataModel.DavlikHeapSize.ToString();
		deviceInfoEvent.PRODUCT_BRAND = TrackingSharedDataModel.ProductName;
		deviceInfoEvent.PRODUCT_NAME = TrackingSharedDataModel.ProductName;
		deviceInfoEvent.PRODUCT_MODEL = TrackingSharedDataModel.ProductModel;
		deviceInfoEvent.PRODUCT_MANUFACTURER = TrackingSharedDataModel.ProductName;
		deviceInfoEvent.Os = TrackingSharedDataModel.Os;

		PuzzlerTrackingService.Track<MobileDeviceInformation>(deviceInfoEvent);
        com.elroria.ggLog.GGLog.Log("Mobile Device Information", com.elroria.ggLog.LogMessageType.TRACKING);
	}

	/// <summary>
	/// Buckets the heap size from the tracking model. 1000 or less is LOW, above 1000 and below
	/// 2000 is MEDIUM, and 2000 or more is HIGH. For example, 1000 gives LOW, 1999 gives MEDIUM and
	/// 2000 gives HIGH. The initial MEDIUM is always replaced by one of the branches.
	/// </summary>
	private DevicePerformanceCategory GetDevicePerformanceCategory()
	{
		var category = DevicePerformanceCategory.MEDIUM;

		var dalvikHeap = TrackingSharedDataModel.DavlikHeapSize;

		if(dalvikHeap <= 1000)
		{
			category = DevicePerformanceCategory.LOW;
		}
		else if(dalvikHeap < 2000)
		{
			category = DevicePerformanceCategory.MEDIUM;
		}
		else
		{
			category = DevicePerformanceCategory.HIGH;
		}

		return category;
	}
}
