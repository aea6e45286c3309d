/*
 * Defines a fixed set of Open Graph story kinds as a class-based enumeration. Each static instance
 * pairs a Graph action path with the name of the object the action is on. The constructor is
 * private, so the seven static fields are the only values in use. FBShareStoryRequestCommand
 * passes Path and ObjectName to the Graph API service and copies them into its tracking event.
 */
namespace Casual.GameServices.Facebook.Commands
{
	/// <summary>
	/// Some out of box Fb Custom Event Paths
	/// </summary>
    public class OpenGraphFacebookStoryEnum
    {
        public static readonly OpenGraphFacebookStoryEnum UNLOCK_CREATURE = new OpenGraphFacebookStoryEnum(
            "me/a_little_lost:unlock", "creature");

        public static readonly OpenGraphFacebookStoryEnum COMPLETE_EPISODE = new OpenGraphFacebookStoryEnum(
            "me/sunnysmash_dt:complete", "episode");

        public static readonly OpenGraphFacebookStoryEnum COMPLETE_LEVEL = new OpenGraphFacebookStoryEnum(
            "me/sunnysmash:complete", "level");

        /// <summary>
        /// BEAT_A_FRIEND and PASS_A_FRIEND carry a null object name. That null reaches ShareStory
        /// and the tracking event unchanged.
        /// </summary>
        public static readonly OpenGraphFacebookStoryEnum BEAT_A_FRIEND = new OpenGraphFacebookStoryEnum(
            "me/a_little_lost:beat", null);

        public static readonly OpenGraphFacebookStoryEnum EVOLVE_CREATURE = new OpenGraphFacebookStoryEnum(
            "me/a_little_lost:evolve", "creature");

        public static readonly OpenGraphFacebookStoryEnum START_EPISODE = new OpenGraphFacebookStoryEnum(
            "me/a_little_lost:start", "episode");

        public static readonly OpenGraphFacebookStoryEnum PASS_A_FRIEND = new OpenGraphFacebookStoryEnum(
            "me/games.passes", null);

        /// <summary>
        /// The fields are only assigned here, so each instance does not change after static
        /// initialisation.
        /// </summary>
        private OpenGraphFacebookStoryEnum(string path, string objectName)
        {
            this.objectName = objectName;
            this.path = path;
        }

        public string ObjectName
        {
            get
            {
                return this.objectName;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
        }

        private string objectName;
        private string path;
    }
}
