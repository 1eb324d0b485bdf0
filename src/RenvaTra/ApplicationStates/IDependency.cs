namespace RenvaTra.ApplicationStates
{
	public interface IDependency
	{
		bool isLoaded { get; }

		void Load();

		void Update();
	}
}
