using Core.Commons.Modularity;

namespace Core.Nanigans
{
    /// <summary>
    /// Installs the Nanigans facade (<see cref="INanigansService"/>).
    /// </summary>
    public class CoreNanigansModule : CoreModule
    {
        private NanigansService _service;

        public override void Initialize(IDependencyMapper mapper)
        {
            _service = new NanigansService();
            mapper.Map<INanigansService>(_service, Name);
        }

        public override void ResolveModuleDependencies(IDependencyProvider provider)
        {
        }

        public override void UnInitialize(IDependencyUnmapper unmapper)
        {
            unmapper.Unmap<INanigansService>(Name);
            _service.Dispose();
        }
    }
}
