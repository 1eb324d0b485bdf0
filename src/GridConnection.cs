/// <summary>
/// Plain pair of two grid nodes with no behaviour of its own.
/// </summary>
public class GridConnection
{
	public GridNode nodeA;
	public GridNode nodeB;
}
