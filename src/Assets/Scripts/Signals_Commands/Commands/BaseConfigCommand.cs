namespace com.elroria.puzzlerone.common.startup.commands
{
	public abstract class BaseConfigCommand : BaseStartupCommand
	{
		public override void Execute()
		{
			base.Execute();

			MapInjectorBindings();
			MapCommandBindings();
		}

		protected virtual void MapInjectorBindings()
		{
		}

		protected virtual void MapCommandBindings()
		{
		}
	}
}
