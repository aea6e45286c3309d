/*
 * Holds the Resources subfolder name and its asset path, "Assets/Resources/Core".
 */
namespace Core.Commons
{
    public static class CoreSettings
    {
        public static readonly string RESOURCES_PATH = "Core";
        public static readonly string FULL_PATH = "Assets/Resources/" + RESOURCES_PATH;
    }
}
