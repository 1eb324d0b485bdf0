namespace RenvaTra.ProgrammableValidation
{
	public interface IProgrammableValidatable
	{
	}
}
