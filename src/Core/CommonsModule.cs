/*
 * Declares the version Modularity logs on initialization: 2.7.1, compatibility BAMBI.
 */
namespace Core
{
    public class CommonsModule
    {
        public static readonly ModuleVersion Version = new ModuleVersion
        {
                Major = 2,
                Minor = 7,
                Bugfix = 1,
                Compatibility = ModuleCompatibility.BAMBI
        };
    }
}
