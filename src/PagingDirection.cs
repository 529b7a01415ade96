/// <summary>
/// Direction of a paging move.
/// </summary>
public enum PagingDirection
{
    RIGHT, LEFT, UP, DOWN
}
