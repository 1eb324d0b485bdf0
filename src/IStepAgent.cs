public interface IStepAgent
{
	void Step(System.Action pOnComplete);
}
