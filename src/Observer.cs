using System.Collections.Generic;

public class Observer
{
	private static Observer _main;

	public static Observer main
	{
		get { return _main ?? (_main = new Observer()); }
	}

	private HashSet<PointOfInterest> _observed = new HashSet<PointOfInterest>();

	public IReadOnlySet<PointOfInterest> observed
	{
		get { return _observed; }
	}

	public void Observe(PointOfInterest pPoint)
	{
		_observed.Add(pPoint);
	}

	public void Ignore(PointOfInterest pPoint)
	{
		_observed.Remove(pPoint);
	}
}
