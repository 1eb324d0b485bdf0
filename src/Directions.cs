public enum Directions
{
	NONE, WEST, NORTH, EAST, SOUTH,
}
