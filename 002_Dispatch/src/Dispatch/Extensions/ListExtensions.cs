namespace Dispatch.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Whether an event for these locations concerns the other locations: they share at least one.
        /// </summary>
        public static bool IsContainedIn(this List<int> locations, List<int> otherLocations)
        {
            return locations != null && otherLocations != null && locations.Intersect(otherLocations).Any();
        }
    }
}
