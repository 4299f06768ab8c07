namespace Monetization
{
    /// <summary>
    /// One entry of PlayerManagment.moreList.
    /// </summary>
    public class MoreGameDetails
    {
    }
}
