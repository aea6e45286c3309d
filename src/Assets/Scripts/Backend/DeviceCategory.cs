public enum DeviceCategory
{
	IPhone,
	IPad,
	IPod
}
