/// <summary>
/// Swipe outcomes: none, or a horizontal direction, left or right.
/// </summary>
public enum SwipeDirection
{
    None,
    Left,
    Right
}
