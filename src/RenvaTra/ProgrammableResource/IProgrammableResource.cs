namespace RenvaTra.ProgrammableResource
{
	public interface IProgrammableResource
	{
	}
}
