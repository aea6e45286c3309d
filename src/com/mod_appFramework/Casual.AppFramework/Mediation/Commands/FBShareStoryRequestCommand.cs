/*
 * Posts an Open Graph story to Facebook and records a tracking event when the post succeeds.
 * Execute checks that a story is present, retains the command, and either shares at once or first
 * requests publish permissions. The permission response arrives through GetPublishPermissionSignal
 * and either continues to ShareStory or ends the command. The ShareStory callback tracks a
 * success, asks for permissions again when they are reported missing, and otherwise gives up. The
 * command stays retained across these asynchronous steps and is released on the success,
 * refused-permission and unknown-error paths.
 */
using System.Reflection;
using com.elroria.ggLog;
using Facebook.Unity;
using Core.Tracking;
using strange.extensions.command.impl;

namespace Casual.GameServices.Facebook.Commands
{
	/// <summary>
	/// Command processes custom facebook event posting request
	/// </summary>
    public class FBShareStoryRequestCommand : Command
    {
        [Inject]
        public FBShareStoryRequestVO FbShareStoryRequestVo { get; set; }

        [Inject]
        public TrackOpenGraphStorySignal TrackOpenGraphStorySignal { get; set; }

        [Inject]
        public TrackingGameDataModel TrackingGameDataModel { get; set; }

        [Inject]
        public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

        [Inject] 
		public IFacebookGraphApiService FacebookGraphApiService { get; set; }

		[Inject] 
		public IFacebookLoginService FacebookLoginService { get; set; }

		[Inject] 
		public GetPublishPermissionSignal GetPublishPermissionSignal { get; set; }

		public override void Execute()
		{
			// Returning before Retain lets the command finish as soon as Execute returns.
			if (this.FbShareStoryRequestVo.OpenGraphStory == null)
			{
				GGLog.LogWarning("FBShareStoryRequestCommand: We didn't find the graph object for sharing!", LogMessageType.FACEBOOK);
				return;
			}

			// Retain keeps the command alive after Execute returns, so the callbacks below can
			// still use its injected values. Every ending path has to call Release.
			this.Retain();
			if (!this.FacebookGraphApiService.HasPublishPermissions())
			{
				this.RequestPermissions();
			}
			else
			{
				this.ShareStory();
				// The null-conditional accesses let this log line run even when no object VO was
				// supplied.
				GGLog.Log("App " + FacebookSettings.AppId + " share story " + this.FbShareStoryRequestVo.OpenGraphObjectVo?.FacebookId + " " + this.FbShareStoryRequestVo.OpenGraphObjectVo?.Name + " " + this.FbShareStoryRequestVo.OpenGraphObjectVo?.Number + " ",LogMessageType.FACEBOOK);
			}  
		}
		
		private void RequestPermissions()
		{
			GGLog.LogWarning("FBShareStoryRequestCommand: Player doesn't have publish permissions. Requesting...", LogMessageType.FACEBOOK);
			// The listener is added before the login call, so a response dispatched while that
			// call runs still reaches it.
			this.GetPublishPermissionSignal.AddListener(this.OnFacebookPublishPermissionsResponseSignal);
			this.FacebookLoginService.LoginWithPublishPermissions();
		}

		private void OnFacebookPublishPermissionsResponseSignal(bool result)
		{
			GGLog.Log("FBShareStoryRequestCommand: OnFacebookPublishPermissionsResponseSignal", LogMessageType.FACEBOOK);
			// Removing the listener first makes it one-shot, so later permission responses do not
			// re-enter this command.
			this.GetPublishPermissionSignal.RemoveListener(this.OnFacebookPublishPermissionsResponseSignal);
			if (result)
			{
				GGLog.Log("FBShareStoryRequestCommand: Permissions Retrieved. Sharing story...", LogMessageType.FACEBOOK);
				this.ShareStory();
			}
			else
			{
				GGLog.LogWarning("FBShareStoryRequestCommand: Unable to Retrieve permissions.", LogMessageType.FACEBOOK);
				this.Release();
			}
            
		}

		private void ShareStory()
		{
            this.FacebookGraphApiService.ShareStory(
				this.FbShareStoryRequestVo.OpenGraphStory.Path, 
                this.FbShareStoryRequestVo.OpenGraphStory.ObjectName, 
                this.FbShareStoryRequestVo.OpenGraphObjectVo, 
                this.FbShareStoryRequestVo.ExplicitSharing,
                this.FbShareStoryRequestVo.Params, 
                result =>
				{
                    // On success, a tracking VO is built from the story's path and object name,
                    // the player's level and the external user id. It is dispatched, and then the
                    // command is released.
                    if (result == FacebookShareStoryResultEnum.Success)
                    {
                        var vo = new TrackOpenGraphStoryVO();
                        vo.StateId = 1;
                        vo.ActionName = this.FbShareStoryRequestVo.OpenGraphStory.Path;
                        vo.ObjectName = this.FbShareStoryRequestVo.OpenGraphStory.ObjectName;
                        vo.GameLevel = this.TrackingGameDataModel.PlayerLevel;
                        vo.FacebookId = this.TrackingSharedDataModel.UserExternalUserId;

                        this.TrackOpenGraphStorySignal.Dispatch(vo);
                        this.Release();
                    }                   
                    else if (result == FacebookShareStoryResultEnum.PermissionsMissing)
                    {
                        GGLog.Log("FBShareStoryRequestCommand: Permissions Missing.", LogMessageType.FACEBOOK);
                        // Goes back through the permission request without releasing. The command
                        // stays retained until a later response succeeds or is refused, and each
                        // further PermissionsMissing result repeats this cycle.
                        this.RequestPermissions();                    
                    }
                    else
                    {
                        GGLog.Log("FBShareStoryRequestCommand: Unknown Error occured", LogMessageType.FACEBOOK);
                        this.Release();
                    }
                });
        }       
    }
}
