public enum RouteDirection
{
    Left = -1,
    Right = 1,
    Unknown = 0,
};
