namespace Hello.Validation
{
	public interface IValidatable
	{
	}
}
