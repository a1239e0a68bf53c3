namespace GooglePlayGames.BasicApi
{
    public class CommonTypesUtil
    {
        /// <summary>
        /// Returns whether the status represents a successful response.
        /// </summary>
        /// <returns><c>true</c>, if the operation was successful,
        /// <c>false</c> otherwise.</returns>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Only positive status values count as success. Zero and negative values are failures.
            return (int) status > 0;
        }
    }
}
