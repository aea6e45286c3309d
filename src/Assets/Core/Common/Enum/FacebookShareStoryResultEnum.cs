/*
 * Outcomes passed to the ShareStory callback of IFacebookGraphApiService.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public enum FacebookShareStoryResultEnum
	{
		Success,
		PermissionsMissing,
		UnhandledError,
		UnkownError
	}
}
