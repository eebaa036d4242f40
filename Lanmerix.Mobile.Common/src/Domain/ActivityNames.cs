namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Names used in MI activities (Activity.Action, Category, Screen, Component), read with nameof.
    /// </summary>
    public enum EventActionType
    {
        Show,
        Click
    }

    public enum ActivityCategoryType
    {
        ReferAFriend
    }

    public enum ActivityScreenType
    {
        Transactions
    }

    public enum ActivityComponentType
    {
        Banner
    }
}
